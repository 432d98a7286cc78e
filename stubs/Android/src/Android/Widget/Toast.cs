// Stand-in for the Android platform (Android.Widget: Toast, DatePicker): a shown toast prints "TOAST: text".
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0, Long = 1,
    }

    public partial class Toast : Java.Lang.Object
    {
        public Toast(Context context) { Context = context; }

        public Context Context { get; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }

        /// <summary>The text a person would read: the texts of its custom view.</summary>
        public string Text => View != null ? Phone.Screen.Texts(View) : null;

        public virtual void Show() => Phone.Device.ShowToast(this);
    }

    public partial class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }

        public int Year { get; private set; } = DateTime.Today.Year;
        /// <summary>0-based, as on Android.</summary>
        public int Month { get; private set; } = DateTime.Today.Month - 1;
        public int DayOfMonth { get; private set; } = DateTime.Today.Day;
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
