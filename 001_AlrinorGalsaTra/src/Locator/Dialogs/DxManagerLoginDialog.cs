/*
 * Shows a login dialog that cannot be cancelled, with email and password fields, a register button
 * that opens a web page in the browser, and a close button. Login first checks that both fields
 * are non-empty, then calls the IDxManagerService taken from IoC. On success it raises
 * LoginSuccessfulEvent, shows a toast and closes; on rejection or error it shows a toast and keeps
 * the dialog open for another try. Close dereferences dialog, so Show must have run first.
 */
using System;
using Android.App;
using Android.Content;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Input;
using Bradavia.Components.Toast;
using Bradavia.Components.Utils;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Unity;

namespace Alrinor.GalsaTra.Locator.Dialogs
{
    public class DxManagerLoginDialog
    {
        private readonly Context context;
        private readonly BradaviaEditText emailInput;
        private readonly BradaviaEditText passwordInput;

        private readonly AlertDialog.Builder builder;
        private readonly Button loginButton;
        private readonly Button registerButton;
        private readonly ImageButton closeButton;
        private AlertDialog dialog;

        /// <summary>
        /// Raised at most once, on a successful login; Close sets it to null, which drops all
        /// subscribers.
        /// </summary>
        public event Action LoginSuccessfulEvent;

        private readonly IDxManagerService dxManagerService = IoC.Get<IDxManagerService>();

        public DxManagerLoginDialog(Context context)
        {
            this.context = context;

            builder = new AlertDialog.Builder(context, Resource.Style.BradaviaDialog);
            builder.SetCancelable(false);

            View view = LayoutInflater.From(context).Inflate(Resource.Layout.dialog_dx_login, null);
            closeButton = view.FindViewById<ImageButton>(Resource.Id.button_close);
            loginButton = view.FindViewById<Button>(Resource.Id.button_login);
            registerButton = view.FindViewById<Button>(Resource.Id.button_register);
            emailInput = view.FindViewById<BradaviaEditText>(Resource.Id.input_email);
            passwordInput = view.FindViewById<BradaviaEditText>(Resource.Id.input_password);

            TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.title);

            // Asks for a keyboard laid out for email addresses.
            emailInput.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;
            emailInput.AllowShowKeyboardDialog = false;

            passwordInput.AllowShowKeyboardDialog = false;
            // Masks the typed password characters.
            passwordInput.TransformationMethod = new PasswordTransformationMethod();

            dialogTitle.Text = GalsaTraTextStrings.LoginToDxManager;

            closeButton.Click += CloseButtonOnClick;
            loginButton.Click += LoginButtonOnClick;
            registerButton.Click += RegisterButtonOnClick;

            builder.SetView(view);
        }

        public void Show()
        {
            dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Static because it uses no instance state; any exception from opening the browser is
        /// swallowed so the async void handler cannot crash the app.
        /// </summary>
        private static async void RegisterButtonOnClick(object sender, EventArgs e)
        {
            try
            {
                await Xamarin.Essentials.Browser.OpenAsync("https://registerdxmanagershield.example/Account/Register", Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
            }
            catch
            {
                // Ignore
            }
        }

        private async void LoginButtonOnClick(object sender, EventArgs e)
        {
            // Null text becomes empty, so the checks below catch both cases.
            string email = emailInput.Text ?? string.Empty;
            string password = passwordInput.Text ?? string.Empty;

            if (string.IsNullOrEmpty(email))
            {
                BradaviaToast.MakeText(context, GalsaTraTextStrings.EnterUserName, ToastLength.Short).Show();
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                BradaviaToast.MakeText(context, GalsaTraTextStrings.EnterPassword, ToastLength.Short).Show();
                return;
            }

            try
            {
                // True closes the dialog; false shows the failure toast and leaves the fields for
                // a retry.
                bool loginSuccessful = await dxManagerService.Login(email, password);

                if (loginSuccessful)
                {
                    // Raised before Close, because Close clears the event.
                    LoginSuccessfulEvent?.Invoke();
                    BradaviaToast.MakeText(context, GalsaTraTextStrings.DxManagerLoginSuccessful, ToastLength.Long).Show();
                    Close();
                }
                else
                {
                    BradaviaToast.MakeText(context, GalsaTraTextStrings.DxManagerLoginFailed, ToastLength.Long).Show();
                }
            }
            catch (System.Net.WebException)
            {
                // A WebException gets its own connection message; any other exception shows the
                // same text as a rejected login.
                BradaviaToast.MakeText(context, GalsaTraTextStrings.CannotConnectToDxManager, ToastLength.Long).Show();
            }
            catch (Exception)
            {
                BradaviaToast.MakeText(context, GalsaTraTextStrings.DxManagerLoginFailed, ToastLength.Long).Show();
            }
        }

        private void CloseButtonOnClick(object sender, EventArgs e)
        {
            if (!BradaviaClickHelper.CanClick())
            {
                return;
            }

            Close();
        }

        private void Close()
        {
            // Clearing subscribers and detaching handlers leaves nothing on this dialog that can
            // fire again after it closes.
            LoginSuccessfulEvent = null;
            closeButton.Click -= CloseButtonOnClick;
            loginButton.Click -= LoginButtonOnClick;
            registerButton.Click -= RegisterButtonOnClick;
            dialog.Dismiss();
        }
    }
}
