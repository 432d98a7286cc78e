// Stand-in for the Android platform (the touch screen and keys): taps, typing, list rows, dialog buttons, back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Phone
{
    public static class Touch
    {
        /// <summary>The view being tapped, while a tap is dispatched.</summary>
        internal static View Target { get; private set; }

        /// <summary>Down then up at a view: each goes from the window root down to it (parents may intercept), then back up until a view consumes it.</summary>
        public static void Tap(View target)
        {
            var chain = new List<View>();
            for (View v = target; v != null; v = v.Parent as View)
                chain.Insert(0, v);
            Target = target;
            try
            {
                long now = SystemClock.UptimeMillis();
                var down = MotionEvent.Obtain(now, now, MotionEventActions.Down, target.Width / 2f, target.Height / 2f, 0);
                int consumer = Dispatch(chain, chain.Count - 1, down);
                if (consumer < 0)
                    return;
                var up = MotionEvent.Obtain(now, now + 50, MotionEventActions.Up, target.Width / 2f, target.Height / 2f, 0);
                Dispatch(chain, consumer, up);
            }
            finally
            {
                Target = null;
            }
        }

        /// <summary>Dispatches to chain[0..last]; returns the index of the view that consumed, or -1.</summary>
        static int Dispatch(List<View> chain, int last, MotionEvent e)
        {
            for (int i = 0; i < last; i++)
                if (chain[i] is ViewGroup g && g.Enabled && g.OnInterceptTouchEvent(e))
                {
                    last = i;
                    break;
                }
            for (int i = last; i >= 0; i--)
                if (chain[i].DispatchTouchToSelf(e))
                    return i;
            return -1;
        }

        /// <summary>
        /// A view by path: segments separated by '/', each an id name, "#id", "@drawable", or a text shown by a TextView; a number
        /// after a list is its row. The top dialog is searched first, then the ones below, then the activity.
        /// </summary>
        public static View Find(string path)
        {
            Views.LayoutPass();
            var segments = path.Split('/');
            var roots = Views.Roots();
            for (int r = roots.Count - 1; r >= 0; r--)
            {
                var v = Resolve(roots[r], segments);
                if (v != null)
                    return v;
            }
            return null;
        }

        static View Resolve(View root, string[] segments)
        {
            View cur = root;
            foreach (var seg in segments)
            {
                if (cur is AdapterView list && int.TryParse(seg, out int row))
                {
                    cur = ((ViewGroup)list).GetChildAt(row);
                    if (cur == null)
                        return null;
                    continue;
                }
                var matches = Views.Tree(cur).Skip(cur == root ? 0 : 1).Where(v => Matches(v, seg)).ToList();
                cur = matches.FirstOrDefault(v => v.IsShown) ?? matches.FirstOrDefault();
                if (cur == null)
                    return null;
            }
            return cur;
        }

        static bool Matches(View v, string seg)
        {
            if (seg.StartsWith("#") && int.TryParse(seg.Substring(1), out int id))
                return v.Id == id;
            if (v.Id != -1 && v.Id != 0 && Resources.GetName(v.Id) == seg)
                return true;
            // "@name": an image showing that drawable (an icon-only button), as the screen prints it.
            if (seg.StartsWith("@") && v is ImageView iv && iv.Drawable != null && iv.Drawable.ToString() == seg)
                return true;
            string text = seg.Trim('"');
            return v is TextView tv && tv.Text == text;
        }
    }

    public static partial class Device
    {
        static View Need(string path) => Touch.Find(path) ?? throw new PhoneException("No view at " + path);

        /// <summary>The screen as text (see Screen.Text).</summary>
        public static string Screen() => Run(() => Phone.Screen.Text());

        public static View Find(string path) => Run(() => Touch.Find(path));

        public static void Tap(string path) => Run(() => Touch.Tap(Need(path)));

        /// <summary>Focuses a text field and replaces its text, as typing would.</summary>
        public static void Type(string path, string text) => Run(() =>
        {
            var target = Need(path);
            var field = (target is SearchView search ? search.GetChildAt(0) : target) as TextView ?? throw new PhoneException(path + " is not a text field");
            if (!field.IsFocused)
                field.RequestFocus();
            field.Text = text;
        });

        /// <summary>Picks a list row (an item click).</summary>
        public static void Item(string listPath, int row) => Run(() =>
        {
            var list = Need(listPath) as AdapterView ?? throw new PhoneException(listPath + " is not a list");
            var view = ((ViewGroup)list).GetChildAt(row) ?? throw new PhoneException(listPath + " has no row " + row);
            list.PerformItemClick(view, row, list.GetItemIdAtPosition(row));
        });

        /// <summary>Sets the open date picker and presses its OK.</summary>
        public static void Date(DateTime date) => Run(() =>
        {
            var picker = Dialogs.OfType<DatePickerDialog>().LastOrDefault() ?? throw new PhoneException("No date picker is open");
            picker.UpdateDate(date);
            Touch.Tap(picker.GetButton((int)Android.Content.DialogButtonType.Positive));
        });

        public static void Date(string yyyyMmDd) => Date(DateTime.ParseExact(yyyyMmDd, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));

        /// <summary>Taps a button (positive, negative or neutral) of the top alert dialog.</summary>
        public static void Button(string which) => Run(() =>
        {
            int w = which == "positive" ? -1 : which == "negative" ? -2 : which == "neutral" ? -3 : throw new PhoneException("button positive|negative|neutral");
            foreach (var dialog in Dialogs.Reverse())
            {
                var button = dialog is Android.App.AlertDialog a ? a.GetButton(w) : dialog is AndroidX.AppCompat.App.AlertDialog x ? x.GetButton(w) : null;
                if (button != null)
                {
                    Touch.Tap(button);
                    return;
                }
            }
            throw new PhoneException("No alert dialog has a " + which + " button");
        });

        /// <summary>The back key: to the top dialog if one is shown, else to the activity.</summary>
        public static void Back() => Run(() =>
        {
            var down = new KeyEvent(KeyEventActions.Down, Keycode.Back);
            var up = new KeyEvent(KeyEventActions.Up, Keycode.Back);
            var dialog = Dialogs.LastOrDefault();
            if (dialog != null)
            {
                dialog.DispatchKeyEvent(down);
                dialog.DispatchKeyEvent(up);
                return;
            }
            var activity = Activity ?? throw new PhoneException("Nothing on screen");
            activity.DispatchKeyEvent(down);
            activity.DispatchKeyEvent(up);
        });

        /// <summary>Lets time pass (background work, delayed messages), then waits for the phone to be idle.</summary>
        public static void Wait(double seconds)
        {
            EnsureStarted();
            var end = DateTime.UtcNow + TimeSpan.FromSeconds(seconds);
            while (DateTime.UtcNow < end)
            {
                Thread.Sleep(20);
                Idle();
            }
            Run(() => { });
        }
    }
}
