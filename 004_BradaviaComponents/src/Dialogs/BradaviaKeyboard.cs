/*
 * Edits the value of a Bradavia input field in a modal dialog with the soft keyboard open. Show
 * inflates the layout, asks CreateInput for a fresh field of the same concrete type that carries
 * the source's limits, text and pattern, and wires the buttons to it. While the user types,
 * Input_AfterTextChanged shows an error hint for the first rule the text breaks. On accept or the
 * Done key, ValidInput and the source's CheckNewValue must both pass before SetValue writes the
 * result back to the source field. Every way out runs HideKeyboard, and the handlers reach the
 * dialog through a local that is assigned only after they are attached.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;

using Android.Content.PM;
using Android.Content.Res;

using Bradavia.Core.Droid.Utils;
using Bradavia.Core.Conversion;

using Bradavia.Components.Input;

using AndroidX.ViewPager.Widget;
using Android.Text.Style;
using Android.Graphics.Drawables;

using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Bradavia.Components.Dialogs
{
    public class BradaviaKeyboard
    {
        /// <summary>
        /// Builds and shows the dialog and returns at once, so the outcome reaches the caller only
        /// through ButtonClick: No for the back button, and Yes after a value was accepted and
        /// written. The close button, the Done key and dismissal by back or a tap outside raise no
        /// callback. inputSource must not be null, because CreateInput reads its type before
        /// anything else.
        /// </summary>
        public static void Show(Context context, string title, string inputCaption, string backButtonText, string acceptButtonText, BradaviaEditText inputSource, BradaviaDialogEventHandler_ButtonClick ButtonClick)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context, BradaviaDialogs.BradaviaDialogsStyle);

            builder.SetCancelable(true);
            // The click handlers below capture this local before it has a value; builder.Create
            // assigns it further down, and the null checks keep a handler from failing if it ever
            // ran before that.
            AlertDialog alertDialog = null;

            var view = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_dialog_keyboard, null);

            // Eliminar el multitouch cuando aparece el diálogo de mensaje
            BradaviaUtils.DisableMultiTouch(view);


            ImageButton buttonClose = view.FindViewById<ImageButton>(Resource.Id.hxctdialog_buttonClose);

            TextView messageTitle = view.FindViewById<TextView>(Resource.Id.hxctdialog_title);
            TextView messageText = view.FindViewById<TextView>(Resource.Id.hxctdialog_message);
            // Container that CreateInput adds the editing field to.
            LinearLayout inputlyt = view.FindViewById<LinearLayout>(Resource.Id.hxctlytInput);

            Button buttonNo = view.FindViewById<Button>(Resource.Id.hxctdialog_button1);
            Button buttonAccept = view.FindViewById<Button>(Resource.Id.hxctdialog_button3);


            messageTitle.Text = title;
            messageText.Text = inputCaption;


            buttonNo.Visibility = ViewStates.Visible;
            buttonAccept.Visibility = ViewStates.Visible;
            buttonNo.Text = backButtonText;
            buttonAccept.Text = acceptButtonText;

            // Null when the source field's type has no branch in CreateInput; the dialog then
            // shows no editor, accept does nothing, and only close and back leave it.
            BradaviaEditText input = CreateInput(context, inputSource, inputlyt);
            if (input != null)
            {
                input.SetPadding(8, 0, 0, 4);
                input.AllowClearText = true;
                // Keeps the input method from taking over the whole screen, so the dialog stays
                // visible while typing.
                input.ImeOptions = ImeAction.ImeFlagNoFullscreen;
                input.EditorAction += (s, e) => {
                    // The Done key runs the same checks as accept, but raises no ButtonClick
                    // callback.
                    if (e.ActionId == ImeAction.Done)
                    {
                        // Both checks must pass; if either fails the dialog stays open with the
                        // typed text still in the field.
                        if (ValidInput(input) && inputSource.CheckNewValue(input.Text))
                        {
                            SetValue(inputSource, input);
                            HideKeyboard(context, input);
                            if (alertDialog != null)
                                alertDialog.Dismiss();
                        }
                    }
                };
            }

            // Si le damos al botón de cerrar la ventana, nos salimos sin hacer nada
            buttonClose.Click += delegate {
                // input may be null here; HideKeyboard returns early in that case.
                HideKeyboard(context, input);
                if (alertDialog != null)
                    alertDialog.Dismiss();
            };


            // Si le damos al botón de volver, nos salimos sin cambiar el valor
            buttonNo.Click += delegate {
                HideKeyboard(context, input);
                if (alertDialog != null)
                    alertDialog.Dismiss();
                // Raised after Dismiss has been called, so the caller is told about the back
                // button with the dialog already closing.
                if (ButtonClick != null)
                    ButtonClick(context, BradaviaDialogsButton.No, null);
            };


            // Si le damos al botón de Sí, cambiamos el valor y nos salimos
            buttonAccept.Click += delegate {
                if (input != null)
                {
                    // The same two checks as the Done key; a failed check leaves the dialog open
                    // and raises no callback.
                    if (ValidInput(input) && inputSource.CheckNewValue(input.Text))
                    {
                        SetValue(inputSource, input);
                        HideKeyboard(context, input);
                        if (alertDialog != null)
                            alertDialog.Dismiss();
                        // Yes only follows a successful SetValue, so the caller can read the new
                        // value from inputSource.
                        if (ButtonClick != null)
                            ButtonClick(context, BradaviaDialogsButton.Yes, null);
                    }
                }
            };


            // Establecemos los datos en la ventana que lanzará el diálogo
            builder.SetView(view);


            // Creamos el diálogo
            alertDialog = builder.Create();

            // Antes de salirnos por cualquier tipo de circunstancia, si está visible el teclado lo ocultamos
            alertDialog.DismissEvent += delegate {
                // With SetCancelable(true) above, back or a tap outside also dismisses the dialog;
                // this handler hides the keyboard on those paths, which do not go through any
                // button handler.
                HideKeyboard(context, input);
            };

            // Set before Show so the soft keyboard opens together with the dialog.
            alertDialog.Window.SetSoftInputMode(SoftInput.StateAlwaysVisible);
            alertDialog.Show();
            // Applied after Show, so the fixed width and height taken from the dimension resources
            // act on the window that is already showing.
            alertDialog.Window.SetLayout(context.Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_dialog_width_large), context.Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_dialog_height_small));

            if (input != null)
            {
                input.RequestFocus();
                // Attached after CreateInput has set the initial text, so loading the current
                // value raises no hint.
                input.AfterTextChanged += Input_AfterTextChanged;
            }


        }

        
        /// <summary>
        /// Shows a single error hint for the first failed rule and then returns. Subclass branches
        /// come before the BradaviaEditText branch, so the regex check only runs for plain text,
        /// email, phone and similar fields.
        /// </summary>
        private static void Input_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            // The type tests match subclasses, so the order of these branches decides which one a
            // field takes; distance fields are tested before double fields.
            if (sender is BradaviaEditDistance)
            {
                BradaviaEditDistance edit = (BradaviaEditDistance)sender;
                if (edit.CheckMinValue || edit.CheckMaxValue)
                {
                    bool invalidData;
                    // invalidData is set when the text cannot be read as a distance in the field's
                    // unit; value is then not used.
                    double value = BradaviaStringConverter.StringToDistance(edit.Text, edit.DistanceType, out invalidData);

                    if (invalidData == true)
                    {
                        Drawable warning = ((BradaviaEditText)sender).Context.GetDrawable(Resource.Drawable.bradavia_ic_components_input_warning);
                        warning.SetBounds(0, 0, warning.IntrinsicWidth, warning.IntrinsicHeight);
                        ((BradaviaEditText)sender).SetError("Enter a valid value", warning);
                        return;
                    }
                    else if (edit.CheckMinValue && value < edit.MinValue && Bradavia.Core.Helper.BradaviaCoreHelper.SameValue(value, edit.MinValue, 0.001) == false)
                    {
                        Drawable warning = ((BradaviaEditText)sender).Context.GetDrawable(Resource.Drawable.bradavia_ic_components_input_warning);
                        warning.SetBounds(0, 0, warning.IntrinsicWidth, warning.IntrinsicHeight);
                        // The limit is written in the field's own distance unit with its
                        // DecDigits.
                        string valueString = BradaviaStringConverter.DistanceToString(edit.MinValue, edit.DistanceType, edit.DecDigits, true);
                        ((BradaviaEditText)sender).SetError("Min value: " + valueString, warning);
                        return;
                    }
                    else if (edit.CheckMaxValue && value > edit.MaxValue)
                    {
                        Drawable warning = ((BradaviaEditText)sender).Context.GetDrawable(Resource.Drawable.bradavia_ic_components_input_warning);
                        warning.SetBounds(0, 0, warning.IntrinsicWidth, warning.IntrinsicHeight);
                        string valueString = BradaviaStringConverter.DistanceToString(edit.MaxValue, edit.DistanceType, edit.DecDigits, true);
                        ((BradaviaEditText)sender).SetError("Max value: " + valueString, warning);
                        return;
                    }
                }
            }
            else if (sender is BradaviaEditDouble)
            {
                if (((BradaviaEditDouble)sender).CheckMinValue || ((BradaviaEditDouble)sender).CheckMaxValue)
                {
                    // No invalid flag here: whatever StringToDouble returns for unreadable text is
                    // compared against the limits.
                    double value = BradaviaStringConverter.StringToDouble(((BradaviaEditDouble)sender).Text);
                    // Menor que el mínimo
                    if (((BradaviaEditDouble)sender).CheckMinValue && value < ((BradaviaEditDouble)sender).MinValue)
                    {
                        Drawable warning = ((BradaviaEditText)sender).Context.GetDrawable(Resource.Drawable.bradavia_ic_components_input_warning);
                        warning.SetBounds(0, 0, warning.IntrinsicWidth, warning.IntrinsicHeight);
                        // Formats with a fixed-point pattern built from DecDigits and the
                        // converter's number format: DecDigits 2 gives "F2", and a MinValue of 1.5
                        // shows as "Min value: 1.50".
                        string valueString = ((BradaviaEditDouble)sender).MinValue.ToString("F" + Convert.ToString(((BradaviaEditDouble)sender).DecDigits), BradaviaStringConverter.nfs.nfi);
                        ((BradaviaEditText)sender).SetError("Min value: " + valueString, warning);
                        return;
                    }
                    // Mayor que el máximo
                    else if (((BradaviaEditDouble)sender).CheckMaxValue && value > ((BradaviaEditDouble)sender).MaxValue)
                    {
                        Drawable warning = ((BradaviaEditText)sender).Context.GetDrawable(Resource.Drawable.bradavia_ic_components_input_warning);
                        warning.SetBounds(0, 0, warning.IntrinsicWidth, warning.IntrinsicHeight);
                        string valueString = ((BradaviaEditDouble)sender).MaxValue.ToString("F" + Convert.ToString(((BradaviaEditDouble)sender).DecDigits), BradaviaStringConverter.nfs.nfi);
                        ((BradaviaEditText)sender).SetError("Max value: " + valueString, warning);
                        return;
                    }
                }
            }
            else if (sender is BradaviaEditInteger)
            {
                if (((BradaviaEditInteger)sender).CheckMinValue || ((BradaviaEditInteger)sender).CheckMaxValue)
                {
                    // Interval fields also come here, assuming they derive from BradaviaEditInteger,
                    // since the type test matches subclasses.
                    double value = BradaviaStringConverter.StringToInt(((BradaviaEditInteger)sender).Text);
                    // Menor que el mínimo
                    if (((BradaviaEditInteger)sender).CheckMinValue && value < ((BradaviaEditInteger)sender).MinValue)
                    {
                        Drawable warning = ((BradaviaEditText)sender).Context.GetDrawable(Resource.Drawable.bradavia_ic_components_input_warning);
                        warning.SetBounds(0, 0, warning.IntrinsicWidth, warning.IntrinsicHeight);
                        // Integer limits are shown with plain ToString, no decimal places.
                        string valueString = ((BradaviaEditInteger)sender).MinValue.ToString();
                        ((BradaviaEditText)sender).SetError("Min value: " + valueString, warning);
                        return;
                    }
                    // Mayor que el máximo
                    else if (((BradaviaEditInteger)sender).CheckMaxValue && value > ((BradaviaEditInteger)sender).MaxValue)
                    {
                        Drawable warning = ((BradaviaEditText)sender).Context.GetDrawable(Resource.Drawable.bradavia_ic_components_input_warning);
                        warning.SetBounds(0, 0, warning.IntrinsicWidth, warning.IntrinsicHeight);
                        string valueString = ((BradaviaEditInteger)sender).MaxValue.ToString();
                        ((BradaviaEditText)sender).SetError("Max value: " + valueString, warning);
                        return;
                    }
                }
            }
            // Tiene una expresión regular que no cumple
            else if (sender is BradaviaEditText)
            {
                // The pattern describes what is not allowed: a match anywhere in the text raises
                // the hint, and an empty RegexString skips the test.
                if (((BradaviaEditText)sender).RegexString.Length > 0)
                {
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(((BradaviaEditText)sender).RegexString);
                    if (regex.IsMatch(((BradaviaEditText)sender).Text))
                    {
                        Drawable warning = ((BradaviaEditText)sender).Context.GetDrawable(Resource.Drawable.bradavia_ic_components_input_warning);
                        warning.SetBounds(0, 0, warning.IntrinsicWidth, warning.IntrinsicHeight);
                        // Activamos el error
                        ((BradaviaEditText)sender).SetError("Invalid character", warning);
                    }
                }
            }
        }

        /// <summary>
        /// Tells accept and Done whether they may go on, using the same rules as the hints but
        /// returning false instead of showing one. Range checks run only when CheckMinValue or
        /// CheckMaxValue is set; otherwise the field passes.
        /// </summary>
        private static bool ValidInput(object sender)
        {
            if (sender is BradaviaEditDistance)
            {
                // Si hay que comprobar el mínimo
                if (((BradaviaEditDistance)sender).CheckMinValue || ((BradaviaEditDistance)sender).CheckMaxValue)
                {
                    bool invalidData;
                    double value = BradaviaStringConverter.StringToDistance(((BradaviaEditDistance)sender).Text, ((BradaviaEditDistance)sender).DistanceType, out invalidData);

                    // An unparsable distance leaves value with no meaning for the range tests.
                    if (invalidData)
                        return false;
                    // Menor que el mínimo
                    if (((BradaviaEditDistance)sender).CheckMinValue && value < ((BradaviaEditDistance)sender).MinValue && Bradavia.Core.Helper.BradaviaCoreHelper.SameValue(value, ((BradaviaEditDistance)sender).MinValue, 0.001) == false)
                        return false;
                    // Mayor que el máximo
                    if (((BradaviaEditDistance)sender).CheckMaxValue && value > ((BradaviaEditDistance)sender).MaxValue)
                        return false;

                    return true;
                }
                else
                    return true;
            }
            else if (sender is BradaviaEditDouble)
            {
                // Si hay que comprobar el mínimo
                if (((BradaviaEditDouble)sender).CheckMinValue || ((BradaviaEditDouble)sender).CheckMaxValue)
                {
                    // Like the hint code, a text that StringToDouble cannot read is still compared
                    // through the number it returns.
                    double value = BradaviaStringConverter.StringToDouble(((BradaviaEditDouble)sender).Text);

                    // Menor que el mínimo
                    if (((BradaviaEditDouble)sender).CheckMinValue && value < ((BradaviaEditDouble)sender).MinValue)
                        return false;
                    // Mayor que el máximo
                    if (((BradaviaEditDouble)sender).CheckMaxValue && value > ((BradaviaEditDouble)sender).MaxValue)
                        return false;

                    return true;
                }
                else
                    return true;
            }
            else if (sender is BradaviaEditText)
            {
                // Any other BradaviaEditText, integer and interval fields included, is judged here
                // by its pattern alone: an empty RegexString passes, and a match anywhere in the
                // text fails.
                if (((BradaviaEditText)sender).RegexString.Length > 0)
                {
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(((BradaviaEditText)sender).RegexString);
                    if (regex.IsMatch(((BradaviaEditText)sender).Text))
                        return false;
                }

                return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Clears the field's focus, then asks the input method manager to hide the keyboard bound
        /// to the field's window. A null field, as when CreateInput found no branch, does nothing.
        /// </summary>
        private static void HideKeyboard(Context context, BradaviaEditText input)
        {
            if (input == null)
                return;

            input.ClearFocus();
            InputMethodManager imm = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(input.WindowToken, HideSoftInputFlags.None);
        }

        /// <summary>
        /// Writes the edited value back to the source field. The exact type tests line up with
        /// CreateInput, which built input with inputSource's own concrete type, so each cast of
        /// inputSource matches. Typed fields pass their Value property; every other type passes
        /// Text.
        /// </summary>
        private static void SetValue(BradaviaEditText inputSource, BradaviaEditText input)
        {
            if (input != null)
            {
                // Entero
                if (input.GetType() == typeof(BradaviaEditInteger))
                    ((BradaviaEditInteger)inputSource).Value = ((BradaviaEditInteger)input).Value;
                // Intervalo
                else if (input.GetType() == typeof(BradaviaEditInterval))
                    ((BradaviaEditInterval)inputSource).Value = ((BradaviaEditInterval)input).Value;
                // Decimal o distacia
                else if (input.GetType() == typeof(BradaviaEditDouble) || input.GetType() == typeof(BradaviaEditDistance))
                    ((BradaviaEditDouble)inputSource).Value = ((BradaviaEditDouble)input).Value;
                // Si no es ninguno de los anteriores, el valor es el componente base
                else
                    inputSource.Text = input.Text;
            }
        }

        /// <summary>
        /// Builds the editing field for the dialog: a new instance matching inputSource's exact
        /// type, not its base types, with the limits that the hints and ValidInput read. Memo and
        /// location fields are edited as a plain BradaviaEditText. Any type without a branch yields
        /// null and adds nothing to the container.
        /// </summary>
        private static BradaviaEditText CreateInput(Context context, BradaviaEditText inputSource, LinearLayout container)
        {
            BradaviaEditText input = null;
            if (inputSource.GetType() == typeof(Input.BradaviaEditText) || inputSource.GetType() == typeof(Input.BradaviaEditMemo) || inputSource.GetType() == typeof(Input.BradaviaEditLocation))
            {
                // The source gives up focus before its copy is shown.
                inputSource.ClearFocus();
                input = new Input.BradaviaEditText(context);
                input.AllowShowKeyboardDialog = false;
            }
            else if (inputSource.GetType() == typeof(Input.BradaviaEditInterval))
            {
                inputSource.ClearFocus();
                input = new Input.BradaviaEditInterval(context);
                ((Input.BradaviaEditInterval)input).MinValue = ((Input.BradaviaEditInterval)inputSource).MinValue;
                ((Input.BradaviaEditInterval)input).MaxValue = ((Input.BradaviaEditInterval)inputSource).MaxValue;
                ((Input.BradaviaEditInterval)input).CheckMinValue = ((Input.BradaviaEditInterval)inputSource).CheckMinValue;
                ((Input.BradaviaEditInterval)input).CheckMaxValue = ((Input.BradaviaEditInterval)inputSource).CheckMaxValue;
                input.AllowShowKeyboardDialog = false;
            }
            else if (inputSource.GetType() == typeof(Input.BradaviaEditInteger))
            {
                inputSource.ClearFocus();
                input = new Input.BradaviaEditInteger(context);
                ((Input.BradaviaEditInteger)input).MinValue = ((Input.BradaviaEditInteger)inputSource).MinValue;
                ((Input.BradaviaEditInteger)input).MaxValue = ((Input.BradaviaEditInteger)inputSource).MaxValue;
                ((Input.BradaviaEditInteger)input).CheckMinValue = ((Input.BradaviaEditInteger)inputSource).CheckMinValue;
                ((Input.BradaviaEditInteger)input).CheckMaxValue = ((Input.BradaviaEditInteger)inputSource).CheckMaxValue;
                input.AllowShowKeyboardDialog = false;
            }
            else if (inputSource.GetType() == typeof(Input.BradaviaEditDouble))
            {
                input = new Input.BradaviaEditDouble(context);
                ((Input.BradaviaEditDouble)input).DecDigits = ((Input.BradaviaEditDouble)inputSource).DecDigits;
                ((Input.BradaviaEditDouble)input).MinValue = ((Input.BradaviaEditDouble)inputSource).MinValue;
                ((Input.BradaviaEditDouble)input).MaxValue = ((Input.BradaviaEditDouble)inputSource).MaxValue;
                ((Input.BradaviaEditDouble)input).CheckMinValue = ((Input.BradaviaEditDouble)inputSource).CheckMinValue;
                ((Input.BradaviaEditDouble)input).CheckMaxValue = ((Input.BradaviaEditDouble)inputSource).CheckMaxValue;
                input.AllowShowKeyboardDialog = false;
            }
            else if (inputSource.GetType() == typeof(Input.BradaviaEditDistance))
            {
                inputSource.ClearFocus();
                input = new Input.BradaviaEditDistance(context);
                ((Input.BradaviaEditDistance)input).DistanceType = ((Input.BradaviaEditDistance)inputSource).DistanceType;
                ((Input.BradaviaEditDistance)input).DecDigits = ((Input.BradaviaEditDistance)inputSource).DecDigits;
                ((Input.BradaviaEditDistance)input).MinValue = ((Input.BradaviaEditDistance)inputSource).MinValue;
                ((Input.BradaviaEditDistance)input).MaxValue = ((Input.BradaviaEditDistance)inputSource).MaxValue;
                ((Input.BradaviaEditDistance)input).CheckMinValue = ((Input.BradaviaEditDistance)inputSource).CheckMinValue;
                ((Input.BradaviaEditDistance)input).CheckMaxValue = ((Input.BradaviaEditDistance)inputSource).CheckMaxValue;
                ((Input.BradaviaEditDistance)input).Delta = ((Input.BradaviaEditDistance)inputSource).Delta;
                // For a fractional unit the field switches to a text keyboard with sentence
                // capitals, so characters other than digits can be typed.
                if (BradaviaStringConverter.IsUnitFractional(((Input.BradaviaEditDistance)input).DistanceType))
                    input.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapSentences;
                input.AllowShowKeyboardDialog = false;
            }
            else if (inputSource.GetType() == typeof(Input.BradaviaEditEmail))
            {
                inputSource.ClearFocus();
                input = new Input.BradaviaEditEmail(context);
                input.AllowShowKeyboardDialog = false;
            }
            else if (inputSource.GetType() == typeof(Input.BradaviaEditPhone))
            {
                inputSource.ClearFocus();
                input = new Input.BradaviaEditPhone(context);
                input.AllowShowKeyboardDialog = false;
            }

            if (input != null)
            {
                // Settings shared by every created field. Text is set before the AfterTextChanged
                // handler is attached in Show, and SelectAll selects the whole current value so
                // the first key typed replaces it.
                input.Lenght = inputSource.Lenght;
                input.Text = inputSource.Text;
                input.RegexString = inputSource.RegexString;
                input.SelectAll();
                // A width of 0 with weight 3 makes the container hand out horizontal space by
                // weight, so the field's share comes from its weight and not from its measured
                // width.
                LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(0, LinearLayout.LayoutParams.MatchParent);
                lp.Weight = 3;
                input.LayoutParameters = lp;
                container.AddView(input);
            }

            return input;
        }
    }
}
