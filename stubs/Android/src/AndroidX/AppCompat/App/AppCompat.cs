// Stand-in for the Android platform (AndroidX.AppCompat.App: AppCompatActivity, AppCompatDialog, AlertDialog).
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public AppCompatActivity() { }
        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
        public AppCompatDialog(Context context, int theme) : base(context, theme) { }
        protected AppCompatDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class AlertDialog : AppCompatDialog
    {
        internal readonly Phone.AlertParts Parts;

        protected AlertDialog(Context context) : this(context, 0) { }
        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { Parts = new Phone.AlertParts(this); }
        protected AlertDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Parts.Install();
        }

        public override void SetTitle(string title) { base.SetTitle(title); Parts.SetTitle(title); }
        public void SetMessage(string message) => Parts.SetMessage(message);
        public void SetMessage(Java.Lang.ICharSequence message) => Parts.SetMessage(message?.ToString());
        public void SetView(View view) => Parts.SetView(view);
        public void SetIcon(int iconId) { }
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => Parts.SetButton(whichButton, text, handler, null);
        public void SetButton(int whichButton, string text, IDialogInterfaceOnClickListener listener) => Parts.SetButton(whichButton, text, null, listener);
        public Button GetButton(int whichButton) => Parts.GetButton(whichButton);
        public ListView ListView => Parts.List;

        public partial class Builder : Java.Lang.Object
        {
            readonly Phone.AlertParts.Spec m_spec;

            public Builder(Context context) : this(context, 0) { }
            public Builder(Context context, int themeResId) { m_spec = new Phone.AlertParts.Spec(context, themeResId); }

            public Context Context => m_spec.Context;

            public Builder SetTitle(string title) { m_spec.Title = title; return this; }
            public Builder SetTitle(int titleId) { m_spec.Title = m_spec.Context.GetString(titleId); return this; }
            public Builder SetTitle(Java.Lang.ICharSequence title) { m_spec.Title = title?.ToString(); return this; }
            public Builder SetMessage(string message) { m_spec.Message = message; return this; }
            public Builder SetMessage(int messageId) { m_spec.Message = m_spec.Context.GetString(messageId); return this; }
            public Builder SetMessage(Java.Lang.ICharSequence message) { m_spec.Message = message?.ToString(); return this; }
            public Builder SetIcon(int iconId) => this;
            public Builder SetIcon(Android.Graphics.Drawables.Drawable icon) => this;
            public Builder SetView(View view) { m_spec.View = view; return this; }
            public Builder SetView(int layoutResId) { m_spec.ViewLayout = layoutResId; return this; }
            public Builder SetCancelable(bool cancelable) { m_spec.Cancelable = cancelable; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { m_spec.Button(-1, text, handler, null); return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(m_spec.Context.GetString(textId), handler);
            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) { m_spec.Button(-1, text, null, listener); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { m_spec.Button(-2, text, handler, null); return this; }
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(m_spec.Context.GetString(textId), handler);
            public Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) { m_spec.Button(-2, text, null, listener); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { m_spec.Button(-3, text, handler, null); return this; }
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(m_spec.Context.GetString(textId), handler);
            public Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) { m_spec.Button(-3, text, null, listener); return this; }
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { m_spec.Items = items; m_spec.ItemHandler = handler; return this; }
            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { m_spec.OnDismiss = listener; return this; }
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { m_spec.OnCancel = listener; return this; }
            public Builder SetOnKeyListener(IDialogInterfaceOnKeyListener listener) { m_spec.OnKey = listener; return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(m_spec.Context, m_spec.ThemeResId);
                m_spec.ApplyTo(dialog, dialog.Parts);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
