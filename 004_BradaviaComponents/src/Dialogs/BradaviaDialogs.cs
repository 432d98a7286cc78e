/*
 * Public overloads fill in default arguments and forward to a private builder, or build the dialog
 * themselves, and every builder follows the same order. It inflates the layout, finds its views,
 * attaches click lambdas, then sets the view, creates the dialog and shows it without waiting. The
 * lambdas capture the local dialog variable, which is still null when they are attached and is
 * assigned by Create just before Show, so a click sees the created dialog. Each handler first
 * dismisses the dialog and then reports a BradaviaDialogsButton value, plus an optional caller
 * object, to the callback. ReportMessages instead pages through a list of strings before
 * reporting, and SelectDate wraps the platform date picker.
 */
using System;
using System.Collections;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Bradavia.Core.Droid.Utils;

namespace Bradavia.Components.Dialogs
{
    /// <summary>
    /// Static helpers that each build one AlertDialog from the shared bradavia_lyt_dialog layout,
    /// show it at once and report the pressed button through an optional callback. The layout
    /// always holds a close button, a title, a message, an icon and three buttons; each helper
    /// decides which of these are visible.
    /// </summary>
    public class BradaviaDialogs
    {
        /// <summary>
        /// Theme resource id given to the AppCompat builder by InformationOK and ReportMessages;
        /// InformationYesNo takes its own style argument instead. With 0 the builder takes the
        /// alert dialog theme from the context's theme, and a value set here affects every later
        /// dialog built by those helpers.
        /// </summary>
        public static int BradaviaDialogsStyle = 0;
        /// <summary>
        /// Shortest form: the single button reads "OK", no callback is given, and the close button
        /// is shown.
        /// </summary>
        public static void InformationOK(Context context, BradaviaDialogsType type, string title, string message)
        {
            DoInformationOK(context, type, title, message, "OK", 0, null, true);
        }
        /// <summary>
        /// Same as the shortest form with a caller-chosen button label and close-button choice, but
        /// no callback, so a click only dismisses the dialog.
        /// </summary>
        public static void InformationOK(Context context, BradaviaDialogsType type, string title, string message, string buttonText, bool cancelable = true)
        {
            DoInformationOK(context, type, title, message, buttonText, 0, null, cancelable);
        }
        /// <summary>
        /// Full public form of the one-button dialog. The callback receives Yes for the main
        /// button, Cancel for the close button, and always a null parameter.
        /// </summary>
        public static void InformationOK(Context context, BradaviaDialogsType type, string title, string message, string buttonText, BradaviaDialogEventHandler_ButtonClick buttonClick, bool cancelable = true)
        {
            DoInformationOK(context, type, title, message, buttonText, 0, buttonClick, cancelable);
        }
        /// <summary>
        /// The image argument is always 0 from the public overloads, so the icon shown here comes
        /// from the type alone.
        /// </summary>
        private static void DoInformationOK(Context context, BradaviaDialogsType type, string title, string message, string buttonText, int image, BradaviaDialogEventHandler_ButtonClick buttonClick, bool cancelable)
        {
            AndroidX.AppCompat.App.AlertDialog.Builder builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, BradaviaDialogsStyle);
            // This only governs the back key and touches outside the dialog. No cancel listener is
            // registered, so closing the dialog that way calls no callback.
            builder.SetCancelable(cancelable);
            // Declared before the handlers so their closures capture the variable and see the
            // value assigned by Create below.
            AndroidX.AppCompat.App.AlertDialog dialog = null;

            // Inflated with a null parent because the builder, not a view group, becomes the owner
            // of this view through SetView.
            View view = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_dialog, null);
            BradaviaUtils.DisableMultiTouch(view);

            ImageButton buttonCancel = view.FindViewById<ImageButton>(Resource.Id.hxctdialog_buttonClose);
            TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.hxctdialog_title);
            TextView dialogMessage = view.FindViewById<TextView>(Resource.Id.hxctdialog_message);
            ImageView dialogImage = view.FindViewById<ImageView>(Resource.Id.hxctdialog_Image);
            Button dialogButton1 = view.FindViewById<Button>(Resource.Id.hxctdialog_button1);
            Button dialogButton2 = view.FindViewById<Button>(Resource.Id.hxctdialog_button2);
            Button dialogButton3 = view.FindViewById<Button>(Resource.Id.hxctdialog_button3);

            // When not cancelable the close button is Gone, so it takes no space in the layout,
            // while the Yes/No builder only makes it Invisible.
            if (cancelable)
            {
                buttonCancel.Visibility = ViewStates.Visible;
                // Dismisses first, then reports Cancel, so the callback runs with the dialog
                // already closing and may open another dialog.
                buttonCancel.Click += (s, e) =>
                {
                    if (dialog != null)
                    {
                        dialog.Dismiss();
                    }
                    if (buttonClick != null)
                        buttonClick(context, BradaviaDialogsButton.Cancel, null);
                };
            }
            else
            {
                buttonCancel.Visibility = ViewStates.Gone;
            }


            dialogTitle.Text = title;
            dialogMessage.Text = message;

            // A positive value is taken as a drawable resource id and overrides the type icon; the
            // view's visibility is then left as inflated.
            if (image > 0)
            {
                dialogImage.SetImageResource(image);
            }
            else
            {
                // Only None hides the icon. For example, Warning makes it visible and then selects
                // the warning drawable in the chain below.
                if (type == BradaviaDialogsType.None)
                {
                    dialogImage.Visibility = ViewStates.Gone;
                }
                else
                {
                    dialogImage.Visibility = ViewStates.Visible;
                }
                // Any type not matched here leaves the drawable the layout was inflated with.
                if (type == BradaviaDialogsType.Warning)
                {
                    dialogImage.SetImageResource(Resource.Drawable.bradavia_ic_dialog_info_warning);
                }
                else if (type == BradaviaDialogsType.Error)
                {
                    dialogImage.SetImageResource(Resource.Drawable.bradavia_ic_dialog_info_error);
                }
                else if (type == BradaviaDialogsType.Positive)
                {
                    dialogImage.SetImageResource(Resource.Drawable.bradavia_ic_dialog_info_ok);
                }

            }


            // The middle button carries the single action and reports Yes.
            dialogButton2.Text = buttonText;
            dialogButton2.Click += (s, e) =>
            {
                if (dialog != null)
                {
                    dialog.Dismiss();
                }
                if (buttonClick != null)
                    buttonClick(context, BradaviaDialogsButton.Yes, null);
            };

            // Invisible rather than Gone, so the two unused side buttons still take their space in
            // the layout.
            dialogButton1.Visibility = ViewStates.Invisible;
            dialogButton3.Visibility = ViewStates.Invisible;

            // The view must be attached before Create, because the created dialog takes its
            // content from the builder.
            builder.SetView(view);

            // From here the captured dialog variable is non-null, so any later click can dismiss
            // it.
            dialog = builder.Create();
            dialog.Show();

        }


        /// <summary>
        /// Two-button confirmation with no custom image; the default leaves the close button
        /// hidden.
        /// </summary>
        public static void InformationYesNo(Context context, int style, BradaviaDialogsType type, string title, string message, string buttonYes, string buttonNo, BradaviaDialogEventHandler_ButtonClick buttonClick, bool cancelable = false)
        {
            DoInformationYesNo(context, style, type, title, message, buttonYes, buttonNo, 0, buttonClick, cancelable);
        }

        /// <summary>
        /// Same as the previous overload, but a positive image resource id replaces the type icon.
        /// </summary>
        public static void InformationYesNo(Context context, int style, BradaviaDialogsType type, string title, string message, string buttonYes, string buttonNo, int image, BradaviaDialogEventHandler_ButtonClick buttonClick, bool cancelable = false)
        {
            DoInformationYesNo(context, style, type, title, message, buttonYes, buttonNo, image, buttonClick, cancelable);
        }

        /// <summary>
        /// Adds an object that is passed unchanged to the callback with each button, so one handler
        /// can tell apart several dialogs. The close button is shown by default.
        /// </summary>
        public static void InformationYesNo(Context context, int style, BradaviaDialogsType type, string title, string message, string buttonYes, string buttonNo, BradaviaDialogEventHandler_ButtonClick buttonClick, bool cancelable = true, object parameter = null)
        {
            DoInformationYesNo(context, style, type, title, message, buttonYes, buttonNo, 0, buttonClick, cancelable, parameter);
        }


        /// <summary>
        /// Uses the caller's style as the theme id instead of the shared BradaviaDialogsStyle, and
        /// passes the parameter on to every callback.
        /// </summary>
        private static void DoInformationYesNo(Context context, int style, BradaviaDialogsType type, string title, string message, string buttonYes, string buttonNo, int image, BradaviaDialogEventHandler_ButtonClick buttonClick, bool cancelable = true, object parameter = null)
        {
            AndroidX.AppCompat.App.AlertDialog.Builder builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, style);
            builder.SetCancelable(cancelable);
            AndroidX.AppCompat.App.AlertDialog dialog = null;

            View view = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_dialog, null);
            BradaviaUtils.DisableMultiTouch(view);

            ImageButton buttonCancel = view.FindViewById<ImageButton>(Resource.Id.hxctdialog_buttonClose);
            TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.hxctdialog_title);
            TextView dialogMessage = view.FindViewById<TextView>(Resource.Id.hxctdialog_message);
            ImageView dialogImage = view.FindViewById<ImageView>(Resource.Id.hxctdialog_Image);
            Button dialogButton1 = view.FindViewById<Button>(Resource.Id.hxctdialog_button1);
            Button dialogButton2 = view.FindViewById<Button>(Resource.Id.hxctdialog_button2);
            Button dialogButton3 = view.FindViewById<Button>(Resource.Id.hxctdialog_button3);

            if (cancelable)
            {
                buttonCancel.Visibility = ViewStates.Visible;
                buttonCancel.Click += (s, e) =>
                {
                    if (dialog != null)
                    {
                        dialog.Dismiss();
                    }
                    if (buttonClick != null)
                        buttonClick(context, BradaviaDialogsButton.Cancel, parameter);
                };
            }
            else
            {
                // Invisible keeps the close button's space, so the title row keeps its layout
                // whether or not the button is shown.
                buttonCancel.Visibility = ViewStates.Invisible;
            }

            dialogTitle.Text = title;
            dialogMessage.Text = message;

            if (image > 0)
            {
                dialogImage.SetImageResource(image);
            }
            else
            {
                if (type == BradaviaDialogsType.None)
                {
                    dialogImage.Visibility = ViewStates.Gone;
                }
                else
                {
                    dialogImage.Visibility = ViewStates.Visible;
                }
                if (type == BradaviaDialogsType.Warning)
                {
                    dialogImage.SetImageResource(Resource.Drawable.bradavia_ic_dialog_info_warning);
                }
                else if (type == BradaviaDialogsType.Error)
                {
                    dialogImage.SetImageResource(Resource.Drawable.bradavia_ic_dialog_info_error);
                }
                else if (type == BradaviaDialogsType.Positive)
                {
                    dialogImage.SetImageResource(Resource.Drawable.bradavia_ic_dialog_info_ok);
                }

            }

            // The left button carries the No text and reports No.
            dialogButton1.Text = buttonNo;
            dialogButton1.Click += (s, e) =>
            {
                if (dialog != null)
                {
                    dialog.Dismiss();
                }
                if (buttonClick != null)
                    buttonClick(context, BradaviaDialogsButton.No, parameter);
            };

            // The right button carries the Yes text and reports Yes, so the two answers sit on
            // either side of the unused middle button.
            dialogButton3.Text = buttonYes;
            dialogButton3.Click += (s, e) =>
            {
                if (dialog != null)
                {
                    dialog.Dismiss();
                }
                if (buttonClick != null)
                    buttonClick(context, BradaviaDialogsButton.Yes, parameter);
            };

            // Set explicitly, so the result does not depend on how the layout defines these three
            // buttons.
            dialogButton1.Visibility = ViewStates.Visible;
            dialogButton2.Visibility = ViewStates.Invisible;
            dialogButton3.Visibility = ViewStates.Visible;

            builder.SetView(view);

            dialog = builder.Create();
            dialog.Show();

        }



        /// <summary>
        /// Shows the messages one page at a time with Back and Next. Next turns into the close
        /// label on the last page, and only leaving from that page reports Yes. The image view
        /// takes its drawable from the type alone.
        /// </summary>
        public static void ReportMessages(Context context, BradaviaDialogsType type, string title, string message, string buttonBack, string buttonNext, string buttonClose, ArrayList messages, BradaviaDialogEventHandler_ButtonClick buttonClick, bool cancelable = true, object parameter = null)
        {
            AndroidX.AppCompat.App.AlertDialog.Builder builder = new AndroidX.AppCompat.App.AlertDialog.Builder(context, BradaviaDialogsStyle);
            builder.SetCancelable(cancelable);
            AndroidX.AppCompat.App.AlertDialog dialog = null;
            View view = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_dialog, null);
            BradaviaUtils.DisableMultiTouch(view);

            ImageButton buttonCancel = view.FindViewById<ImageButton>(Resource.Id.hxctdialog_buttonClose);
            TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.hxctdialog_title);
            TextView dialogMessage = view.FindViewById<TextView>(Resource.Id.hxctdialog_message);
            ImageView dialogImage = view.FindViewById<ImageView>(Resource.Id.hxctdialog_Image);
            Button dialogButton1 = view.FindViewById<Button>(Resource.Id.hxctdialog_button1);
            Button dialogButton2 = view.FindViewById<Button>(Resource.Id.hxctdialog_button2);
            Button dialogButton3 = view.FindViewById<Button>(Resource.Id.hxctdialog_button3);

            // messages must hold at least one element, and each element must be a string. An empty
            // list throws when page 0 is read below, and a non-string element throws at the cast.
            // Zero-based page index, shared by the Back and Next handlers through their closures.
            // It stays between 0 and Count - 1.
            int index = 0;

            if (cancelable)
            {
                buttonCancel.Visibility = ViewStates.Visible;
                buttonCancel.Click += (s, e) =>
                {
                    if (dialog != null)
                    {
                        dialog.Dismiss();
                    }
                    if (buttonClick != null)
                        buttonClick(context, BradaviaDialogsButton.Cancel, parameter);
                };
            }
            else
            {
                buttonCancel.Visibility = ViewStates.Invisible;
            }

            // The title carries a one-based page counter; for example, "Errors" with three
            // messages reads "Errors (1/3)" on the first page.
            dialogTitle.Text = title + " (" + (index + 1).ToString() + "/" + messages.Count.ToString() + ")";
            dialogMessage.Text = (string)messages[index];
            if (type == BradaviaDialogsType.None)
            {
                dialogImage.Visibility = ViewStates.Gone;
            }
            else
            {
                dialogImage.Visibility = ViewStates.Visible;
            }
            if (type == BradaviaDialogsType.Warning)
            {
                dialogImage.SetImageResource(Resource.Drawable.bradavia_ic_dialog_info_warning);
            }
            else if (type == BradaviaDialogsType.Error)
            {
                dialogImage.SetImageResource(Resource.Drawable.bradavia_ic_dialog_info_error);
            }
            else if (type == BradaviaDialogsType.Positive)
            {
                dialogImage.SetImageResource(Resource.Drawable.bradavia_ic_dialog_info_ok);
            }

            // Back starts disabled because paging always begins on the first message. In the
            // single-message branch the button is also Invisible.
            dialogButton1.Enabled = false;
            // With a single message there is nothing to page through, so the else branch shows
            // only the middle close button.
            if (messages.Count > 1)
            {
                dialogButton1.Visibility = ViewStates.Visible;
                dialogButton2.Visibility = ViewStates.Invisible;
                dialogButton3.Visibility = ViewStates.Visible;
                dialogButton1.Text = buttonBack;
                // On the first page this is the Next label whenever Count is above 1, because
                // index is 0 and Count - 1 is at least 1.
                dialogButton3.Text = (index == messages.Count - 1) ? buttonClose : buttonNext;

                // Back never closes the dialog or calls the callback; it only moves the page and
                // refreshes the title, message and both buttons.
                dialogButton1.Click += (s, e) =>
                {
                    // Guards the lower bound, although Back is disabled whenever index is 0.
                    if (index > 0)
                        index--;
                    dialogTitle.Text = title + " (" + (index + 1).ToString() + "/" + messages.Count.ToString() + ")";
                    dialogMessage.Text = (string)messages[index];
                    // Disables Back again on reaching the first page. For example, with three
                    // messages, going from page 2 to page 1 leaves index 0 and Back disabled.
                    dialogButton1.Enabled = (index > 0);
                    dialogButton3.Text = (index == messages.Count - 1) ? buttonClose : buttonNext;
                };

                // Next advances while pages remain. On the last page the same button, now labelled
                // with the close text, dismisses and reports Yes.
                dialogButton3.Click += (s, e) =>
                {
                    if (index < messages.Count - 1)
                    {
                        index++;
                        dialogTitle.Text = title + " (" + (index + 1).ToString() + "/" + messages.Count.ToString() + ")";
                        dialogMessage.Text = (string)messages[index];
                        dialogButton1.Enabled = (index > 0);
                        dialogButton3.Text = (index == messages.Count - 1) ? buttonClose : buttonNext;
                    }
                    else if (index == messages.Count - 1)
                    {
                        // Reached only on the last page. For example, with two messages, the first
                        // Next click moves to page 2 and the second one closes the dialog.
                        if (dialog != null)
                        {
                            dialog.Dismiss();
                        }
                        if (buttonClick != null)
                            buttonClick(context, BradaviaDialogsButton.Yes, parameter);
                    }
                };

            }
            else
            {
                // The single-message layout matches InformationOK: only the middle button,
                // labelled with the close text.
                dialogButton1.Visibility = ViewStates.Invisible;
                dialogButton2.Visibility = ViewStates.Visible;
                dialogButton3.Visibility = ViewStates.Invisible;

                // Clicking the close button reports Yes, as the last page does in the paged case.
                dialogButton2.Text = buttonClose;
                dialogButton2.Click += (s, e) =>
                {
                    if (dialog != null)
                    {
                        dialog.Dismiss();
                    }
                    if (buttonClick != null)
                        buttonClick(context, BradaviaDialogsButton.Yes, parameter);
                };

            }

            builder.SetView(view);
            dialog = builder.Create();
            dialog.Show();

        }

        /// <summary>
        /// Shows the platform date picker starting at the given date. The callback is called only
        /// when the user confirms a date, and dismissing the picker gives no call.
        /// </summary>
        public static void SelectDate(Context context, DateTime date, EventHandler<DatePickerDialog.DateSetEventArgs> callBack)
        {
            // Android date pickers count months from zero while DateTime counts from one, so for
            // example March (Month 3) is passed as 2.
            DatePickerDialog dialog = new DatePickerDialog(context, callBack, date.Year, date.Month - 1, date.Day);
            dialog.Show();
        }

    }
}
