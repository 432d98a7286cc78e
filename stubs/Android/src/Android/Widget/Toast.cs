// Stand-in for the Android platform (Android.Widget: Toast, DatePicker): a shown toast prints "TOAST: text".
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0, Long = 1,
    }

    public partial class Toast : Java.Lang.Object
    {
        string m_text;

        public Toast(Context context) { Context = context; }

        public Context Context { get; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public GravityFlags Gravity { get; private set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { m_text = text, Duration = duration };
        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => MakeText(context, text?.ToString(), duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.GetString(resId), duration);

        public void SetText(string s) => m_text = s;
        public void SetText(int resId) => m_text = Context.GetString(resId);
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) => Gravity = gravity;

        /// <summary>The text a person would read: the toast's text, or the texts of its custom view.</summary>
        public string Text => View != null ? Phone.Screen.Texts(View) : m_text;

        public virtual void Show() => Phone.Device.ShowToast(this);
        public virtual void Cancel() { }
    }

    public partial class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }
        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected DatePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Year { get; private set; } = DateTime.Today.Year;
        /// <summary>0-based, as on Android.</summary>
        public int Month { get; private set; } = DateTime.Today.Month - 1;
        public int DayOfMonth { get; private set; } = DateTime.Today.Day;
        public long MinDate { get; set; }
        public long MaxDate { get; set; }
        public DateTime DateTime
        {
            get => new DateTime(Year, Month + 1, DayOfMonth);
            set => UpdateDate(value.Year, value.Month - 1, value.Day);
        }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            Year = year;
            Month = month;
            DayOfMonth = dayOfMonth;
        }
    }
}
