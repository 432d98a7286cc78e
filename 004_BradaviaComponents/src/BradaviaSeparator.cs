/*
 * Draws a thin solid line as a LinearLayout whose background color is the line itself, either
 * horizontal or vertical. The code constructors take orientation, thickness, color and margins
 * directly. The XML constructors read orientation, color and thickness from the bradavia_separator
 * styleable. InitControl turns these values into layout parameters, and OnMeasure then forces the
 * thickness to m_size pixels on the axis across the line.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Core.Droid.Graphic;

namespace Bradavia.Components
{
	public class BradaviaSeparator : LinearLayout
	{
		#region Public Enumerations
		/// <summary>
		/// The numeric values are what the XML type attribute supplies; 0 selects a horizontal
		/// line, and InitControl and OnMeasure treat every other value as vertical.
		/// </summary>
		public enum BradaviaSeparatorOriantation
		{
			orizontal = 0,
			vertical = 1
		}
		#endregion

		#region Private Members
		BradaviaSeparatorOriantation m_orientation;
		Color m_color = Color.White;
		int m_margin_top;
		int m_margin_bottom;
		int m_margin_left;
		int m_margin_right;
		/// <summary>
		/// Thickness in pixels along the axis across the line; it is 1 unless a constructor or the
		/// size attribute sets another value.
		/// </summary>
		int m_size = 1;
		#endregion

		#region Constructor
		/// <summary>
		/// Uses the field defaults: horizontal, 1 pixel thick, white, with no margins.
		/// </summary>
		public BradaviaSeparator(Context context) : base(context)
		{
			InitControl(context, null);
		}

		public BradaviaSeparator(Context context, BradaviaSeparatorOriantation orientation, int size, Color color, int margin) : base(context)
		{
			m_size = size; 
			m_color = color;
			m_orientation = orientation;
			m_margin_top = margin;
			m_margin_bottom = margin;
			m_margin_left = margin;
			m_margin_right = margin;

			InitControl(context, null);
		}

		public BradaviaSeparator(Context context, BradaviaSeparatorOriantation orientation, int size, Color color, int marginTop, int marginBottom) : base(context)
		{
			m_size = size;
			m_color = color;
			m_orientation = orientation;
			m_margin_top = marginTop;
			m_margin_bottom = marginBottom;
			m_margin_left = 0;
			m_margin_right = 0;

			InitControl(context, null);
		}

		public BradaviaSeparator(Context context, BradaviaSeparatorOriantation orientation, int size, Color color, int marginTop, int marginBottom, int marginLeft, int marginRight) : base(context)
		{
			m_size = size;
			m_color = color;
			m_orientation = orientation;
			m_margin_top = marginTop;
			m_margin_bottom = marginBottom;
			m_margin_left = marginLeft;
			m_margin_right = marginRight;

			InitControl(context, null);
		}

		public BradaviaSeparator(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			InitControl(context, attrs);
		}

		public BradaviaSeparator(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			InitControl(context, attrs);
		}
		#endregion


		#region Graphic Method
		private void InitControl(Context context, IAttributeSet attrs)
		{
			LayoutParams splitter_params;
				
			//if has attrs
			if (attrs != null) {
				// Only orientation, color and size come from XML, so margins stay 0 on this path.
				TypedArray styledAttributes = context.ObtainStyledAttributes(attrs, Resource.Styleable.bradavia_separator);
				m_orientation = (BradaviaSeparatorOriantation)styledAttributes.GetInt(Resource.Styleable.bradavia_separator_type, (int)BradaviaSeparatorOriantation.orizontal);
				m_color = styledAttributes.GetColor(Resource.Styleable.bradavia_separator_color, (int)Color.White);
				m_size = styledAttributes.GetInt(Resource.Styleable.bradavia_separator_size, 1);
				styledAttributes.Recycle();
			}

			//create the line layoutParams
			if (m_orientation == BradaviaSeparatorOriantation.orizontal)
			{
				// Horizontal lines span the parent's width; their height comes from m_size in
				// OnMeasure.
				splitter_params = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
				splitter_params.SetMargins(m_margin_left, m_margin_top, m_margin_right, m_margin_bottom);
			}
			else
			{
				// Vertical lines fill the parent's height; the width given here is overridden
				// again by the exact spec in OnMeasure.
				splitter_params = new LayoutParams(m_size, LayoutParams.MatchParent);
				splitter_params.SetMargins(m_margin_left, m_margin_top, m_margin_right, m_margin_bottom);
			}
			LayoutParameters = splitter_params;

			//set the line color
			SetBackgroundColor(m_color);
		}
		#endregion

		#region Public Property
		public int Size
		{
			get
			{
				return m_size;
			}
			set
			{
				// OnMeasure reads m_size on every pass, so RequestLayout is enough for a new
				// thickness to take effect.
				m_size = value;
				RequestLayout();
			}
		}
		#endregion

		#region Public Methods
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			// Only the axis across the line is forced: for example, Size 2 on a horizontal
			// separator measures exactly 2 pixels high, while its width still follows the parent's
			// spec.
			if (m_orientation == BradaviaSeparatorOriantation.orizontal)
				base.OnMeasure(widthMeasureSpec, View.MeasureSpec.MakeMeasureSpec(m_size, MeasureSpecMode.Exactly));
			else
				base.OnMeasure(View.MeasureSpec.MakeMeasureSpec(m_size, MeasureSpecMode.Exactly), heightMeasureSpec);
		}
		#endregion
	}
}
