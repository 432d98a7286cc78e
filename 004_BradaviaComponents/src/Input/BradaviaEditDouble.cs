/*
 * Decimal-number input that keeps its committed value apart from its text. Setting Value clamps
 * the number to the optional limits, stores it and rewrites the text with DecDigits decimals,
 * while reading Value during editing parses the text instead. When focus leaves, CalcValue parses
 * the text and commits it through the same setter. If that throws, focus is requested back so that
 * an entry that cannot be parsed is not left behind.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Bradavia.Core.Conversion;

namespace Bradavia.Components.Input
{
	/// <summary>
	/// Signed decimal-number box that keeps the parsed value in m_dValue, shows it with DecDigits
	/// decimals and updates it when focus leaves.
	/// </summary>
	public class BradaviaEditDouble : BradaviaEditText
	{
		protected double m_dValue;
		protected double m_dMinValue;
		protected double m_dMaxValue;
		protected int m_iDecDigits;

		protected bool m_bCheckMin;
		protected bool m_bCheckMax;

		public BradaviaEditDouble(Context context)
			: base(context)
		{
		}

		public BradaviaEditDouble(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public BradaviaEditDouble(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		public BradaviaEditDouble(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected override void InitControl()
		{
			base.InitControl();

			// Both limits start at 0 with their checks off, so nothing is clamped until a caller
			// turns on a check.
			m_dValue = 0.0;
			m_dMinValue = 0.0;
			m_dMaxValue = 0.0;
			m_iDecDigits = 2;
			m_bCheckMin = false;
			m_bCheckMax = false;

			SetMaxLines(1);
			this.Gravity = GravityFlags.CenterVertical;
			this.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagSigned | InputTypes.NumberFlagDecimal;
		}

		#region property
		public virtual double Value
		{
			get
			{
				// While focused the text may hold an edit not yet committed.
				if (IsFocused == true) return CalcValueBase();
				return m_dValue;
			}
			// The minimum is tested first, so with both checks on and MinValue above MaxValue, a
			// low value gets MinValue. With limits of 1 and 100, 150 is stored as 100 and shown as
			// 100.00.
			set
			{
				// The minimum is checked first, as in the integer box.
				if (CheckMinValue == true && value < MinValue) m_dValue = MinValue;
				else if (CheckMaxValue == true && value > MaxValue) m_dValue = MaxValue;
				else m_dValue = value;

				Text = m_dValue.ToString("F" + m_iDecDigits, BradaviaStringConverter.nfs.nfi);
			}
		}

		/// <summary>
		/// Reformats the stored value, not the text being edited, so a change made while the box is
		/// focused replaces the typed text.
		/// </summary>
		public virtual int DecDigits
		{
			get { return m_iDecDigits; }
			set
			{
				m_iDecDigits = value;
				Text = m_dValue.ToString("F" + m_iDecDigits, BradaviaStringConverter.nfs.nfi);
			}
		}

		/// <summary>
		/// The limits and their flags only act on later sets and parses; changing them does not
		/// clamp the current value again.
		/// </summary>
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

		public double MinValue
		{
			get { return m_dMinValue; }
			set { m_dMinValue = value; }
		}

		public double MaxValue
		{
			get { return m_dMaxValue; }
			set { m_dMaxValue = value; }
		}
		#endregion

		/// <summary>
		/// CalcValue in this class always returns true, so only an exception holds focus here; an
		/// override can return false to do the same.
		/// </summary>
		protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
		{
			if (gainFocus == false)
			{
				try
				{
					// As in the integer box: focus is requested back while the text does not
					// convert.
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

		private double CalcValueBase()
		{
			double dValue = BradaviaStringConverter.StringToDouble(Text);

			if (m_bCheckMin == true && dValue < MinValue) dValue = MinValue;
			else if (m_bCheckMax == true && dValue > MaxValue) dValue = MaxValue;

			return dValue;
		}

		protected virtual bool CalcValue()
		{
			// Stores the full parsed value but shows it rounded. With DecDigits 2, the text
			// 3.14159 leaves m_dValue at 3.14159 and the box showing 3.14.
			Value = CalcValueBase();

			return true;
		}
	}
}
