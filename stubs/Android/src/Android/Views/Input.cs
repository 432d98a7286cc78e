// Stand-in for the Android platform (Android.Views: MotionEvent, KeyEvent, Keycode, GravityFlags).
using System;

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0, Up = 1, Move = 2, Cancel = 3, Mask = 255,
    }

    public sealed partial class MotionEvent : Java.Lang.Object
    {
        MotionEvent() { }

        /// <summary>
        /// metaState is dropped here, whereas Android keeps it on the event.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, m_x = x, m_y = y };

        float m_x, m_y;

        public MotionEventActions Action { get; set; }
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        public float GetX() => m_x;
        public float GetY() => m_y;
        /// <summary>
        /// The pointer index is ignored and every index gives the single stored pointer with id 0,
        /// whereas Android keeps a position and an id for each pointer.
        /// </summary>
        public float GetX(int pointerIndex) => m_x;
        public int GetPointerId(int pointerIndex) => 0;
        public int FindPointerIndex(int pointerId) => pointerId == 0 ? 0 : -1;
    }

    public enum KeyEventActions
    {
        Down = 0, Up = 1,
    }

    public enum Keycode
    {
        Home = 3, Back = 4, Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13,
        Num7 = 14, Num8 = 15, Num9 = 16, Star = 17, Pound = 18,
        A = 29, Z = 54, Comma = 55, Period = 56, Space = 62, Del = 67,
        Minus = 69, Equals = 70, Slash = 76, Plus = 81,
    }

    public partial class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }

        public int UnicodeChar
        {
            get
            {
                var k = KeyCode;
                if (k >= Keycode.Num0 && k <= Keycode.Num9) return '0' + (k - Keycode.Num0);
                if (k >= Keycode.A && k <= Keycode.Z) return 'a' + (k - Keycode.A);
                switch (k)
                {
                    case Keycode.Space: return ' ';
                    case Keycode.Comma: return ',';
                    case Keycode.Period: return '.';
                    case Keycode.Minus: return '-';
                    case Keycode.Plus: return '+';
                    case Keycode.Slash: return '/';
                    case Keycode.Equals: return '=';
                    case Keycode.Star: return '*';
                    case Keycode.Pound: return '#';
                    default: return 0;
                }
            }
        }
    }

    [Flags]
    public enum GravityFlags
    {
        Left = 3, Top = 48, Right = 5, CenterVertical = 16, CenterHorizontal = 1,
        Center = 17, Start = 8388611,
    }
}
