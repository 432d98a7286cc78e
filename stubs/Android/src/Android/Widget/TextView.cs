// Stand-in for the Android platform (Android.Widget: TextView, EditText, Button).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public partial class TextView : View
    {
        string m_text = "";
        readonly Drawable[] m_compound = new Drawable[4];
        readonly List<ITextWatcher> m_watchers = new List<ITextWatcher>();
        int m_textColor = unchecked((int)0xff000000);

        public TextView(Context context) : this(context, null, 0, 0) { }
        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            var a = new Phone.AttrReader(context, attrs, defStyleAttr, defStyleRes);
            if (!a.HasAny)
                return;
            m_text = a.Get("text") ?? "";
            Hint = a.Get("hint");
            if (Phone.Resources.TryParseColor(a.Get("textColor"), out int color))
                m_textColor = color;
            string inputType = a.Get("inputType");
            if (inputType != null)
                InputType = Phone.Views.InputTypeOf(inputType);
            if (a.Bool("singleLine", false))
                MaxLines = 1;
            if (a.Get("maxLines") is string maxLines)
                MaxLines = int.Parse(maxLines);
            m_compound[0] = a.Drawable("drawableLeft") ?? a.Drawable("drawableStart");
            m_compound[1] = a.Drawable("drawableTop");
            m_compound[2] = a.Drawable("drawableRight") ?? a.Drawable("drawableEnd");
            m_compound[3] = a.Drawable("drawableBottom");
        }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text
        {
            get => m_text;
            set => SetTextInternal(value ?? "");
        }

        internal void SetTextInternal(string value)
        {
            string old = m_text;
            var before = new Java.Lang.String(old);
            foreach (var w in m_watchers.ToArray())
                w.BeforeTextChanged(before, 0, old.Length, value.Length);
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, value.Length));
            m_text = value;
            var now = new SpannedString(value);
            foreach (var w in m_watchers.ToArray())
                w.OnTextChanged(now, 0, old.Length, value.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
            foreach (var w in m_watchers.ToArray())
                w.AfterTextChanged(now);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(now));
        }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>The soft keyboard's action key (Done, Next, ...) pressed in this field.</summary>
        public virtual void OnEditorAction(ImeAction actionCode) => EditorAction?.Invoke(this, new EditorActionEventArgs(true, actionCode, null));

        public partial class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { ActionId = actionId; }

            public ImeAction ActionId { get; }
        }

        public string Hint { get; set; }
        public InputTypes InputType { get; set; } = InputTypes.Null;
        public ImeAction ImeOptions { get; set; }
        public ITransformationMethod TransformationMethod { get; set; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public int TextAppearance { get; private set; }
        public void SetTextAppearance(int resId) => TextAppearance = resId;
        public PaintFlags PaintFlags { get; set; }
        public Paint Paint { get; } = new Paint();
        public int MaxLines { get; set; } = int.MaxValue;
        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        /// <summary>
        /// Sets only the maximum; Android's setLines fixes both the minimum and the maximum line
        /// count at this value.
        /// </summary>
        public void SetLines(int lines) => MaxLines = lines;
        public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;
        public bool AllCaps { get; private set; }
        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;
        /// <summary>
        /// Has no effect here; in Android it controls whether extra top and bottom padding for
        /// accents is included.
        /// </summary>
        public void SetIncludeFontPadding(bool includepad) { }

        public int CurrentTextColor => m_textColor;
        public void SetTextColor(Color color) => m_textColor = (int)color;

        public string Error { get; private set; }
        /// <summary>
        /// Stores the message only and ignores the icon; Android also shows the icon and, while the
        /// field has focus, a popup with the message.
        /// </summary>
        public void SetError(string error, Drawable icon) => Error = error;

        public int CompoundDrawablePadding { get; set; }
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) =>
            SetCompoundDrawablesWithIntrinsicBounds(Drawable.FromResource(left), Drawable.FromResource(top), Drawable.FromResource(right), Drawable.FromResource(bottom));
        /// <summary>
        /// Passes the drawables on without giving them bounds; Android first sets each one's bounds
        /// to its intrinsic width and height.
        /// </summary>
        public virtual void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) =>
            SetCompoundDrawables(left, top, right, bottom);
        public virtual void SetCompoundDrawables(Drawable left, Drawable top, Drawable right, Drawable bottom)
        {
            m_compound[0] = left; m_compound[1] = top; m_compound[2] = right; m_compound[3] = bottom;
        }
        public Drawable[] GetCompoundDrawables() => (Drawable[])m_compound.Clone();

        public bool SelectAllOnFocus { get; private set; }
        public void SetSelectAllOnFocus(bool selectAllOnFocus) => SelectAllOnFocus = selectAllOnFocus;
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : this(context, null, 0, 0) { }
        public EditText(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Focusable = true;
            FocusableInTouchMode = true;
            Clickable = true;
            if (InputType == InputTypes.Null && (attrs == null || attrs.GetAttributeValue(Phone.Resources.AndroidNs.NamespaceName, "inputType") == null))
                InputType = InputTypes.ClassText;
        }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }
        public void SelectAll() { SelectionStart = 0; SelectionEnd = Text.Length; }
    }

    public partial class Button : TextView
    {
        public Button(Context context) : this(context, null, 0, 0) { }
        public Button(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Clickable = true;
            Focusable = true;
        }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
