/*
 * Provides a single-line numeric edit control that holds an int with optional minimum and maximum
 * clamping. Keystrokes are filtered to signs, digits, Del and Home. CalcValueBase parses and
 * clamps the typed text. When focus leaves, CalcValue stores the result through the Value setter,
 * which also rewrites the text. If that commit returns false or throws, focus is requested back.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Core.Conversion;
using System;

namespace Bradavia.Components.Input
{
	public class BradaviaEditInteger : BradaviaEditText
	{
		protected int m_iValue;
		protected int m_iMinValue;
		protected int m_iMaxValue;

		/// <summary>
		/// Each limit is enforced only when its flag is set, and both flags start false, so by
		/// default any int is accepted.
		/// </summary>
		protected bool m_bCheckMin;
		protected bool m_bCheckMax;

        private static String IntegerChars = "+-0123456789";

        #region 생성자
        public BradaviaEditInteger(Context context)
            : base(context)
        {
        }

        public BradaviaEditInteger(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public BradaviaEditInteger(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public BradaviaEditInteger(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        #endregion

        protected override void InitControl()
		{
			base.InitControl();

			m_iMinValue = 0;
			m_iMaxValue = 0;
			m_bCheckMin = false;
			m_bCheckMax = false;
			m_iValue = 0;

			SetMaxLines(1);
			this.Gravity = GravityFlags.CenterVertical;
			this.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagSigned;
			Lenght = 25;
		}

		#region property
		public virtual int Value
		{
			get 
			{
				// While the control is focused, the text is parsed and clamped on each read, so
				// callers see the current entry before it is committed.
				if (IsFocused == true) return CalcValueBase();
				return m_iValue;
			}
			set
			{
				// The minimum is tested first, e.g. with CheckMinValue on and MinValue 1, setting
				// -5 stores 1 and shows "1".
				if (CheckMinValue == true && value < MinValue) m_iValue = MinValue;
				else if (CheckMaxValue == true && value > MaxValue) m_iValue = MaxValue;
				else m_iValue = value;

				Text = m_iValue.ToString();
			}
		}

		public bool CheckMinValue
		{
			get { return m_bCheckMin; }
			set { m_bCheckMin = value; }
		}
    
		public bool CheckMaxValue
		{
			get { return m_bCheckMax; }
			set { m_bCheckMax = value; }
		}

		public int MinValue
		{
			get { return m_iMinValue; }
			set { m_iMinValue = value; }
		}

		public int MaxValue
		{
			get { return m_iMaxValue; }
			set { m_iMaxValue = value; }
		}
        #endregion

        #region event override
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // Keys with no character give '\0', which is not in IntegerChars, so every such key
            // except Del and Home is swallowed without reaching the base handler.
            return (IntegerChars.IndexOf((char)e.UnicodeChar) >= 0 || keyCode == Keycode.Del || keyCode == Keycode.Home)
                && base.OnKeyDown(keyCode, e);
        }

        protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
		{
            if (gainFocus == false)
            {
                try
                {
                    // The base CalcValue always returns true; overrides may return false to keep
                    // focus, and then the base focus-change handling is skipped.
                    if (CalcValue() == false) base.RequestFocus();
                    else base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
                }
                catch
                {
                    base.RequestFocus();
                }
            }
            else base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
        }
        #endregion

        protected virtual int CalcValueBase()
		{
			int iValue = BradaviaStringConverter.StringToInt(Text);

            // For example, with CheckMaxValue on and MaxValue 100, the text "250" yields 100.
            if (m_bCheckMin == true && iValue < MinValue) iValue = MinValue;
			else if (m_bCheckMax == true && iValue > MaxValue) iValue = MaxValue;

			return iValue;
		}

		protected virtual bool CalcValue()
		{
			Value = CalcValueBase();

			return true;
		}
    }
}
