/*
 * Lays out a button that shows one compound drawable and a label together, optionally centred as
 * one block. SetCompoundDrawablesWithIntrinsicBounds records which side holds the drawable and its
 * intrinsic size, and the XML constructors read the icon padding from styled attributes; each of
 * these requests a new layout. OnLayout then measures the label and adds the drawable size and
 * icon padding to get the content size. It turns the leftover space into view padding and compound
 * drawable padding, chosen by the recorded position and AutoCenter.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Bradavia.Core.Droid;

namespace Bradavia.Components.Buttons
{
	/// <summary>
	/// Provides a clickable button composed by an icon (drawable) and a label (text).
	/// </summary>
	public class BradaviaCustomImageButton : Button
	{
		// The drawable position relative to the text
		private enum DrawablePositions
		{
			NONE,
			LEFT,
			RIGHT,
			TOP
		}

		Context m_context;

		protected int drawableWidth;
		protected int drawableHeight;
		/// <summary>
		/// Set only by SetCompoundDrawablesWithIntrinsicBounds, and OnLayout switches on it to pick
		/// which padding edge to set.
		/// </summary>
		private DrawablePositions drawablePosition = DrawablePositions.NONE;

		// The margin between the icon and the text
		protected int iconPadding = 0;

		// If 'true' the content of the button will be centered horizontally and vertically.
		public bool AutoCenter = false;

		// Define the text (label) bounds
		Rect bounds;

		public BradaviaCustomImageButton(Context context) : base(context)
		{
			m_context = context;

			bounds = new Rect();
		}

		public BradaviaCustomImageButton(System.IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public BradaviaCustomImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			m_context = context;

			bounds = new Rect();

			applyAttributes(attrs);
		}

		public BradaviaCustomImageButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			m_context = context;

			bounds = new Rect();

			applyAttributes(attrs);
		}

		public BradaviaCustomImageButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			m_context = context;

			bounds = new Rect();

			applyAttributes(attrs);
		}

		protected void applyAttributes(IAttributeSet attrs) 
		{		
			if (bounds == null)
			{
				bounds = new Rect();
			}

			TypedArray a = m_context.ObtainStyledAttributes(attrs, Resource.Styleable.bradavia_imagebutton);

			// The image_padding dimension is read in whole pixels and defaults to 0 when the
			// attribute is absent. The TypedArray is recycled right after.
			int iPadding = a.GetDimensionPixelSize(Resource.Styleable.bradavia_imagebutton_image_padding, 0);
			this.SetIconPadding(iPadding, false);

			a.Recycle();
		}

		public void SetIconPadding(int padding, bool requestLayout = true)
		{
			iconPadding = padding;
		
			this.RequestLayout();
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout(changed, left, top, right, bottom);

			Paint paint = this.Paint;

			string sText = this.Text.ToString();

			int iTextWidth = 0;
			int iTextHeight = 0;

			// An empty label leaves text width and height at 0, so the content size is just the
			// drawable size plus the icon padding.
			if (sText.Length > 0) 
			{
				paint.GetTextBounds(sText, 0, sText.Length, bounds);
				
				iTextWidth = bounds.Width();
				iTextHeight = bounds.Height();
			}

			// Example: a 24px drawable, 8px icon padding and 100px of text give a content width of
			// 132px.
			int iActualContentWidth = drawableWidth + iconPadding + iTextWidth;
			int iActualContentHeight = drawableHeight + iconPadding + iTextHeight;

			// Calculate the actual content height if the text have single line 
			if (BradaviaDeviceInfo.IsLandscape(m_context) && iTextWidth > this.Width)
			{
				String[] tokens = sText.Split(' ');

				iActualContentHeight = drawableHeight + iconPadding + (iTextHeight * tokens.Length);
			}

			// Each offset is half the free space on its axis. In a 200px wide view with 132px of
			// content, iOffsetX = 100 - 66 = 34. Content larger than the view gives a negative
			// offset.
			int iOffsetX = (int)(this.Width / 2.0d - iActualContentWidth / 2.0d);
			int iOffsetY = (int)(this.Height / 2.0d - iActualContentHeight / 2.0d);

			// Calculate the icon offset
			if (AutoCenter) 
			{
				if (drawablePosition == DrawablePositions.TOP)
				{
					// With AutoCenter, the offset is subtracted from the gap between drawable and
					// text. For example, an offset of 34 with 8px padding gives -26.
					this.CompoundDrawablePadding = (-iOffsetY) + iconPadding;
				}
				else
				{
					this.CompoundDrawablePadding = (-iOffsetX) + iconPadding;
				}
			}

			switch (drawablePosition)
			{
				case DrawablePositions.LEFT:
					if (AutoCenter) 
					{
						// left, top, right, bottom
						this.SetPadding(iOffsetX, 0, 0, 0);
					}
				 	else 
					{                
 						// left, top, right, bottom
						this.SetPadding(iconPadding, 0, 0, 0);

						// This applies only while no compound padding is set yet, so a value from
						// a style or from an earlier AutoCenter layout is kept. With a 24px
						// drawable and 8px padding it becomes -32.
						if (this.CompoundDrawablePadding == 0)
							this.CompoundDrawablePadding = -(drawableWidth + iconPadding);
					}
					break;
				case DrawablePositions.RIGHT:
					this.SetPadding(0, 0, iOffsetX, 0);
					break;
				case DrawablePositions.TOP:
					this.SetPadding(0, iOffsetY, 0, 0);
					break;
				default:
					// NONE clears all padding, including any padding the layout or style gave.
					this.SetPadding(0, 0, 0, 0);
					break;
			}
		}

		// Sets a drawable as the content of this TextView with the position indicator and the intrinsic size.
		public override void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom)
		{
			base.SetCompoundDrawablesWithIntrinsicBounds(left, top, right, bottom);

			// Only one position is recorded. Left wins over right, right wins over top, and a
			// bottom drawable on its own counts as NONE.
			if (left != null) 
			{
				drawableWidth = left.IntrinsicWidth;

				drawablePosition = DrawablePositions.LEFT;
			}
			else if (right != null)
			{
				drawableWidth = right.IntrinsicWidth;

				drawablePosition = DrawablePositions.RIGHT;
			}
			else if (top != null)
			{
				drawableHeight = top.IntrinsicHeight;

				drawablePosition = DrawablePositions.TOP;
			}
			else
			{
				drawablePosition = DrawablePositions.NONE;
			}

			this.RequestLayout();
		}
	}
}
