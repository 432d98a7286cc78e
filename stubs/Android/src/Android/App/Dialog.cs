// Stand-in for the Android platform (Android.App: Dialog, AlertDialog, DatePickerDialog): shown dialogs are part of the screen.
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        bool m_created;
        IDialogInterfaceOnDismissListener m_onDismiss;
        IDialogInterfaceOnCancelListener m_onCancel;

        public Dialog(Context context) : this(context, 0) { }
        public Dialog(Context context, int themeResId)
        {
            Context = new ContextThemeWrapper(context, themeResId);
            Window = new Window(Context);
        }

        public Context Context { get; }
        public Window Window { get; }
        public bool IsShowing { get; private set; }
        internal bool Cancelable { get; private set; } = true;
        internal string Title { get; private set; }
        public Activity OwnerActivity { get; set; }

        public virtual void SetTitle(string title) => Title = title;

        public virtual void SetContentView(View view) => Window.SetContentView(view);

        public void SetCancelable(bool flag) => Cancelable = flag;

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnStop() { }

        public void Create()
        {
            if (m_created)
                return;
            m_created = true;
            OnCreate(null);
        }

        public virtual void Show()
        {
            if (IsShowing)
                return;
            Create();
            OnStart();
            IsShowing = true;
            Phone.Device.ShowDialog(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            Phone.Device.HideDialog(this);
            OnStop();
            // The dismiss listener and DismissEvent run at once, inside Dismiss, and Show and
            // Cancel raise their notifications the same synchronous way. Android instead posts the
            // show, cancel and dismiss notifications to the dialog's handler, so they run later.
            m_onDismiss?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            m_onCancel?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;
        public event EventHandler ShowEvent;
        public event EventHandler<DialogKeyEventArgs> KeyPress;

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => m_onDismiss = listener;
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => m_onCancel = listener;

        /// <summary>The KeyPress handlers first, then OnKeyDown/OnKeyUp (back on key up cancels a cancelable dialog).</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress != null)
            {
                var args = new DialogKeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                if (args.Handled)
                    return true;
            }
            var focused = Window.CurrentFocus;
            if (focused != null && focused.DispatchKeyEvent(e))
                return true;
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => keyCode == Keycode.Back;

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back)
                return false;
            OnBackPressed();
            return true;
        }

        public virtual void OnBackPressed()
        {
            if (Cancelable)
                Cancel();
        }
    }

    public partial class AlertDialog : Dialog
    {
        internal readonly Phone.AlertParts Parts;

        protected AlertDialog(Context context) : this(context, 0) { }
        protected AlertDialog(Context context, int themeResId) : base(context, themeResId) { Parts = new Phone.AlertParts(this); }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Parts.Install();
        }

        public override void SetTitle(string title) { base.SetTitle(title); Parts.SetTitle(title); }
        public void SetMessage(string message) => Parts.SetMessage(message);
        public void SetView(View view) => Parts.SetView(view);
        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => Parts.SetButton(whichButton, text, handler);
        public Button GetButton(int whichButton) => Parts.GetButton(whichButton);

        public partial class Builder : Java.Lang.Object
        {
            readonly Phone.AlertParts.Spec m_spec;

            public Builder(Context context) : this(context, 0) { }
            public Builder(Context context, int themeResId) { m_spec = new Phone.AlertParts.Spec(context, themeResId); }

            public Builder SetTitle(string title) { m_spec.Title = title; return this; }
            public Builder SetMessage(string message) { m_spec.Message = message; return this; }
            public Builder SetView(View view) { m_spec.View = view; return this; }
            public Builder SetCancelable(bool cancelable) { m_spec.Cancelable = cancelable; return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { m_spec.Button(-2, text, handler); return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(m_spec.Context, m_spec.ThemeResId);
                m_spec.ApplyTo(dialog, dialog.Parts);
                return dialog;
            }
        }
    }

    /// <summary>The open date picker; the phone's "date" command sets it and presses its positive button.</summary>
    public partial class DatePickerDialog : AlertDialog
    {
        readonly EventHandler<DateSetEventArgs> m_callBack;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            m_callBack = callBack;
            DatePicker = new DatePicker(Context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            SetView(DatePicker);
            SetButton((int)DialogButtonType.Positive, "OK", (s, e) =>
                m_callBack?.Invoke(this, new DateSetEventArgs(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth)));
            SetButton((int)DialogButtonType.Negative, "Cancel", (s, e) => Cancel());
        }

        public DatePicker DatePicker { get; }

        public void UpdateDate(DateTime date) => DatePicker.DateTime = date;

        public partial class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DatePicker view, int year, int monthOfYear, int dayOfMonth)
            {
                View = view;
                Year = year;
                MonthOfYear = monthOfYear;
                DayOfMonth = dayOfMonth;
            }

            public DatePicker View { get; }
            public int Year { get; }
            public int MonthOfYear { get; }
            public int DayOfMonth { get; }
            public DateTime Date => new DateTime(Year, MonthOfYear + 1, DayOfMonth);
        }
    }
}
