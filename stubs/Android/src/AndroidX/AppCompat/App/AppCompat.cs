// Stand-in for the Android platform (AndroidX.AppCompat.App: AppCompatActivity, AppCompatDialog, AlertDialog).
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public AppCompatActivity() { }
    }

    public partial class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context, int theme) : base(context, theme) { }
    }

    public partial class AlertDialog : AppCompatDialog
    {
        internal readonly Phone.AlertParts Parts;

        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { Parts = new Phone.AlertParts(this); }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Parts.Install();
        }

        public override void SetTitle(string title) { base.SetTitle(title); Parts.SetTitle(title); }
        public Button GetButton(int whichButton) => Parts.GetButton(whichButton);

        public partial class Builder : Java.Lang.Object
        {
            readonly Phone.AlertParts.Spec m_spec;

            public Builder(Context context, int themeResId) { m_spec = new Phone.AlertParts.Spec(context, themeResId); }

            public Builder SetView(View view) { m_spec.View = view; return this; }
            public Builder SetCancelable(bool cancelable) { m_spec.Cancelable = cancelable; return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(m_spec.Context, m_spec.ThemeResId);
                m_spec.ApplyTo(dialog, dialog.Parts);
                return dialog;
            }
        }
    }
}
