/*
 * Shows a dialog with a spinning image and a message while a caller-supplied delegate runs on an
 * AsyncTask background thread, then calls the complete delegate with its result. Show creates a
 * BradaviaWaitingDialogTask, whose constructor builds the dialog. OnPreExecute shows it and starts
 * the animation, RunInBackground calls the execute delegate with UpdateProgressBar as reporter,
 * and OnPostExecute dismisses the dialog. The reporter changes only the message text, on the UI
 * thread, and the dialog can be closed early only through the optional cancel button.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using static Android.Widget.TextView;
using Bradavia.Core;
using Bradavia.Core.Droid.Utils;
using AndroidX.ViewPager.Widget;
using AndroidX.AppCompat.App;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Bradavia.Components.Dialogs
{
    /// <summary>
    /// Class to display dialogs with a message during a task. For this, an async task must be created
    /// </summary>
    public class BradaviaWaitingDialog
    {
        /// <summary>
        /// The single empty string passed to Execute reaches the execute delegate as its params.
        /// With showProgress false the task runs but the dialog is never shown.
        /// </summary>
        static public void Show(Context context, string title, string message, string cancelButtonText, bool cancelable, BradaviaProgressDialog_Execute execute, BradaviaProgressDialog_Complete complete, BradaviaProgressDialog_Cancel cancel, bool showProgress = true)
        {
            new BradaviaWaitingDialogTask(context, title, message, cancelButtonText, cancelable, showProgress, execute, complete, cancel).Execute("");
        }

        /// <summary>
        /// Same as the other overload, but passes the caller's array to the execute delegate.
        /// </summary>
        static public void Show(Context context, string title, string message, string cancelButtonText, bool cancelable, BradaviaProgressDialog_Execute execute, BradaviaProgressDialog_Complete complete, BradaviaProgressDialog_Cancel cancel, Java.Lang.String[] param, bool showProgress = true)
        {
            new BradaviaWaitingDialogTask(context, title, message, cancelButtonText, cancelable, showProgress, execute, complete, cancel).Execute(param);
        }

        internal class BradaviaWaitingDialogTask : AsyncTask<Java.Lang.String, int, Boolean>
        {
            protected Context m_context;
            protected BradaviaProgressDialog_Execute m_execute;
            protected BradaviaProgressDialog_Complete m_complete;
            protected BradaviaProgressDialog_Cancel m_cancel;
            protected Boolean m_bShowProgress;
            protected AlertDialog m_dialog;
            protected TextView m_dialogMessage;
            protected TextView m_textProgress;
            protected ImageView dialogImage;


            internal BradaviaWaitingDialogTask(Context context, string title, string message, string cancelButtonText, bool cancelable, bool showProgress, BradaviaProgressDialog_Execute execute, BradaviaProgressDialog_Complete complete, BradaviaProgressDialog_Cancel cancel)
            {
                m_context = context;
                m_execute = execute;
                m_complete = complete;
                m_cancel = cancel;
                m_bShowProgress = showProgress;

                AlertDialog.Builder builder = new AlertDialog.Builder(context, BradaviaDialogs.BradaviaDialogsStyle);
                // Back presses and outside taps cannot close the dialog.
                builder.SetCancelable(false);

                m_dialog = null;
                {
                    View view = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_dialog_progress, null);

                    BradaviaUtils.DisableMultiTouch(view);

                    TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.hxctdialog_title);
                    m_dialogMessage = view.FindViewById<TextView>(Resource.Id.hxctdialog_message);
                    dialogImage = view.FindViewById<ImageView>(Resource.Id.hxctdialog_Image);
                    RelativeLayout lytButtons = view.FindViewById<RelativeLayout>(Resource.Id.lytDialogBottom);
                    Button dialogButton1 = view.FindViewById<Button>(Resource.Id.hxctdialog_button1);
                    Button dialogButton2 = view.FindViewById<Button>(Resource.Id.hxctdialog_button2);
                    Button dialogButton3 = view.FindViewById<Button>(Resource.Id.hxctdialog_button3);
                    m_textProgress = view.FindViewById<TextView>(Resource.Id.hxctdialog_progress);

                    m_textProgress.Visibility = ViewStates.Gone;
                    dialogTitle.Text = title;
                    m_dialogMessage.Text = message;

                    dialogButton1.Visibility = ViewStates.Invisible;
                    dialogButton2.Visibility = ViewStates.Invisible;
                    dialogButton3.Visibility = ViewStates.Invisible;

                    dialogButton2.Text = cancelButtonText;

                    // A cancelable dialog shows only the cancel button; otherwise the whole bottom
                    // bar is removed, and the dialog closes only when the task finishes.
                    if (cancelable)
                    {
                        dialogButton2.Visibility = ViewStates.Visible;
                        dialogButton2.Click += (object s, EventArgs e) =>
                        {
                            if (m_cancel != null)
                                m_cancel();
                            // After Cancel(true) the AsyncTask calls OnCancelled instead of
                            // OnPostExecute, so the complete delegate is not invoked for a
                            // cancelled run.
                            Cancel(true);
                            if (m_dialog!=null)
                                m_dialog.Dismiss();
                        };
                    }
                    else
                    {
                        lytButtons.Visibility = ViewStates.Gone;
                    }

                    builder.SetView(view);
                    m_dialog = builder.Create();
                }
            }

            protected override void OnPreExecute()
            {
                // With an empty message this keeps the constructor's text; this reporter ignores
                // index and state.
                UpdateProgressBar(0, "",0, BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItemState.None);
                if (m_bShowProgress)
                    m_dialog.Show();

                // Pivots at half the image's own width and height, so the image spins around its
                // centre.
                RotateAnimation rotateAnim = new RotateAnimation(0.0f, 360.0f,
                    Dimension.RelativeToSelf, 0.5f,
                        Dimension.RelativeToSelf, 0.5f);

                //// 0.8 second rotation duration
                rotateAnim.Duration = 800;

                //// Again, after each animation, repeat these steps.
                rotateAnim.RepeatCount = Animation.Infinite;

                //// Set the animation on the image_view.
                dialogImage.StartAnimation(rotateAnim);

                
            }

            protected override Boolean RunInBackground(params Java.Lang.String[] @params)
            {
                // Background threads lack a Looper, so one is prepared here so the delegate can
                // use Looper-bound APIs; a second Prepare on the same thread would throw.
                if (Looper.MyLooper() == null)
                    Looper.Prepare();

                // Passes null where the multi-item dialog passes the caller's parameter; the
                // Boolean result goes to OnPostExecute.
                return m_execute(m_context, null, UpdateProgressBar, @params);
            }
            protected override void OnProgressUpdate(params int[] values)
            {
            }

            /// <summary>
            /// Only a non-empty message has an effect, and only when the context is an Activity; it
            /// is applied on the UI thread. iProgress, index and state are ignored.
            /// </summary>
            private void UpdateProgressBar(int iProgress, string message="", int index=0, BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItemState state= BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItemState.None)
            {
                if (m_context as Activity != null)
                {
                    (m_context as Activity).RunOnUiThread(() =>
                    {
                        if (message.Length > 0)
                            m_dialogMessage.Text = message;
                    });
                }
            }
            protected override void OnPostExecute(Boolean result)
            {
                // An exception from Dismiss (the activity was finished or recreated while the
                // task ran) is dropped, so the complete callback still runs.
                try
                {
                    // Dismisses unconditionally, including when showProgress left the dialog
                    // unshown.
                    m_dialog.Dismiss();
                }
                catch
                {

                }

                // Passes null as the external parameter, matching the null given to the execute
                // delegate.
                if (m_complete != null)
                    m_complete(m_context, result,null);
            }
        }
    }
}
