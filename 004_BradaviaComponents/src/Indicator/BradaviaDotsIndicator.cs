using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Bradavia.Components.Indicator
{
	/// <summary>
	/// A row of page dots in which the dot of the current page is selected; dot 0 is selected
	/// until SetSelection is called.
	/// </summary>
	public class BradaviaDotsIndicator : LinearLayout
	{
		private int m_iSelection;

		public BradaviaDotsIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Orientation = Orientation.Horizontal;
			SetGravity(GravityFlags.Center);
		}

		public BradaviaDotsIndicator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Replaces the dots with count new ones and keeps the current selection.
		/// </summary>
		public void SetDotsCount(int count)
		{
			RemoveAllViews();

			for (int i = 0; i < count; i++)
			{
				AddView(new ImageView(Context));
			}

			SetSelection(m_iSelection);
		}

		public void SetSelection(int position)
		{
			m_iSelection = position;

			for (int i = 0; i < ChildCount; i++)
			{
				GetChildAt(i).Selected = (i == m_iSelection);
			}
		}
	}
}
