// Stand-in for the Android platform (Android.Views: MotionEvent, KeyEvent, Keycode, GravityFlags).
using System;

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, PointerDown = 5, PointerUp = 6, Mask = 255,
        PointerIndexMask = 0xff00, PointerIndexShift = 8,
    }

    public sealed partial class MotionEvent : Java.Lang.Object
    {
        MotionEvent() { }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, m_x = x, m_y = y };
        public static MotionEvent Obtain(long downTime, long eventTime, int action, float x, float y, int metaState) =>
            Obtain(downTime, eventTime, (MotionEventActions)action, x, y, metaState);
        public static MotionEvent Obtain(MotionEvent other) =>
            new MotionEvent { DownTime = other.DownTime, EventTime = other.EventTime, Action = other.Action, m_x = other.m_x, m_y = other.m_y };

        float m_x, m_y;

        public MotionEventActions Action { get; set; }
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
        public int ActionIndex => ((int)Action & 0xff00) >> 8;
        public long DownTime { get; private set; }
        public long EventTime { get; private set; }
        public int PointerCount => 1;
        public float RawX => m_x;
        public float RawY => m_y;
        public float GetX() => m_x;
        public float GetY() => m_y;
        public float GetX(int pointerIndex) => m_x;
        public float GetY(int pointerIndex) => m_y;
        public int GetPointerId(int pointerIndex) => 0;
        public int FindPointerIndex(int pointerId) => pointerId == 0 ? 0 : -1;
        public void SetLocation(float x, float y) { m_x = x; m_y = y; }
        public void OffsetLocation(float deltaX, float deltaY) { m_x += deltaX; m_y += deltaY; }
        public void Recycle() { }
    }

    public enum KeyEventActions
    {
        Down = 0, Up = 1, Multiple = 2,
    }

    public enum Keycode
    {
        Unknown = 0, Home = 3, Back = 4, Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13,
        Num7 = 14, Num8 = 15, Num9 = 16, Star = 17, Pound = 18, DpadUp = 19, DpadDown = 20, DpadLeft = 21, DpadRight = 22,
        DpadCenter = 23, A = 29, Z = 54, Comma = 55, Period = 56, Tab = 61, Space = 62, Enter = 66, Del = 67,
        Minus = 69, Equals = 70, Slash = 76, Plus = 81, Menu = 82, Search = 84, Escape = 111, ForwardDel = 112,
        NumpadEnter = 160,
    }

    public partial class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public int RepeatCount { get; set; }
        public long EventTime { get; } = Android.OS.SystemClock.UptimeMillis();
        public bool IsShiftPressed => false;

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
        NoGravity = 0, Left = 3, Top = 48, Right = 5, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1,
        Center = 17, FillVertical = 112, FillHorizontal = 7, Fill = 119, Start = 8388611, End = 8388613,
        ClipHorizontal = 8, ClipVertical = 128,
    }
}
