using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Dialogs;

namespace Bradavia.Components.Input
{
	/// <summary>
	/// Returns whether the new value is accepted.
	/// </summary>
	public delegate bool BradaviaEditTextEventHandler_CheckNewValue(object value);

	/// <summary>
	/// Base input field of the library: a maximum length, a regex of forbidden characters, an
	/// optional clear icon on the right, and a tap that edits the value in the BradaviaKeyboard
	/// popup.
	/// </summary>
	public class BradaviaEditText : EditText, View.IOnTouchListener
	{
		protected int m_iLenght;
		protected string m_sRegexString;
		protected bool m_bAllowClearText;
		protected bool m_bAllowShowKeyboardDialog;

		/// <summary>
		/// Asked by CheckNewValue before a value edited in the keyboard popup is copied in.
		/// </summary>
		public event BradaviaEditTextEventHandler_CheckNewValue OnCheckNewValue;

		public BradaviaEditText(Context context)
			: base(context)
		{
			InitControl();
		}

		public BradaviaEditText(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			InitControl();
		}

		public BradaviaEditText(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			InitControl();
		}

		public BradaviaEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Subclasses run their own setup after base.InitControl.
		/// </summary>
		protected virtual void InitControl()
		{
			m_iLenght = 0;
			m_sRegexString = "";
			m_bAllowClearText = false;
			m_bAllowShowKeyboardDialog = true;

			// Text past Lenght characters is cut, whether typed or set in code.
			AfterTextChanged += (s, e) => {
				if (m_iLenght > 0 && Text.Length > m_iLenght)
					Text = Text.Substring(0, m_iLenght);
			};
			SetOnTouchListener(this);
		}

		#region property
		/// <summary>
		/// Maximum number of characters; 0 means no limit.
		/// </summary>
		public int Lenght
		{
			get { return m_iLenght; }
			set { m_iLenght = value; }
		}

		/// <summary>
		/// Characters that are not allowed: text that matches is invalid. Empty turns the check
		/// off.
		/// </summary>
		public string RegexString
		{
			get { return m_sRegexString; }
			set { m_sRegexString = value; }
		}

		/// <summary>
		/// Shows a clear icon as the right-hand compound drawable; a tap on it empties the field.
		/// </summary>
		public bool AllowClearText
		{
			get { return m_bAllowClearText; }
			set
			{
				if (m_bAllowClearText != value)
				{
					m_bAllowClearText = value;
					SetCompoundDrawablesWithIntrinsicBounds(0, 0, m_bAllowClearText ? Resource.Drawable.bradavia_ic_components_close : 0, 0);
				}
			}
		}

		/// <summary>
		/// When true, a tap on the field edits it in the keyboard popup.
		/// </summary>
		public bool AllowShowKeyboardDialog
		{
			get { return m_bAllowShowKeyboardDialog; }
			set { m_bAllowShowKeyboardDialog = value; }
		}
		#endregion

		/// <summary>
		/// Returns what the OnCheckNewValue subscriber answers, or true without one.
		/// </summary>
		public bool CheckNewValue(object value)
		{
			if (OnCheckNewValue != null)
				return OnCheckNewValue(value);

			return true;
		}

		public virtual void ShowKeyboardDialog()
		{
			if (m_bAllowShowKeyboardDialog)
				BradaviaKeyboard.Show(Context, "Enter a value", "", "Back", "OK", this, null);
		}

		/// <summary>
		/// Acts on the release of a tap: on the clear icon it empties the field, elsewhere it opens
		/// the keyboard popup when allowed. Other touches are left to the field.
		/// </summary>
		public virtual bool OnTouch(View v, MotionEvent e)
		{
			if (e.Action == MotionEventActions.Up)
			{
				if (m_bAllowClearText)
				{
					// Index 2 of the compound drawables is the right-hand one.
					Drawable drawable = GetCompoundDrawables()[2];
					if (drawable != null && e.GetX() >= Width - PaddingRight - drawable.IntrinsicWidth)
					{
						Text = "";
						return true;
					}
				}
				if (m_bAllowShowKeyboardDialog)
				{
					ShowKeyboardDialog();
					return true;
				}
			}
			return false;
		}
	}
}
