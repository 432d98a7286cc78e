/*
 * A vertical tile: InitControl builds an icon view and a label view in code, sizes and spaces them
 * from dimension resources, and adds them icon first. IconResourceId stores and shows the icon,
 * and Label exposes the text view.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Bradavia.Components.Buttons
{
    public class BradaviaTileButton : LinearLayout
    {
        protected Context m_context;
        protected int m_IconResID;

        protected LinearLayout m_lytContainer;
        protected ImageView m_Icon;
        protected TextView m_Label;

        public BradaviaTileButton(Context context) : base(context)
        {
            m_context = context;

            InitControl();
        }

        /// <summary>
        /// Wraps an existing Java peer without running InitControl, so the icon and label fields
        /// stay null.
        /// </summary>
        public BradaviaTileButton(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public BradaviaTileButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            m_context = context;

            InitControl();
        }

        public BradaviaTileButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            m_context = context;

            InitControl();
        }

        protected virtual void InitControl()
        {
            Orientation = Orientation.Vertical;
            SetGravity(GravityFlags.CenterHorizontal);

            #region Icon
            m_Icon = new ImageView(Context);
            var layoutParams = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            // The icon's top margin comes from a dimension resource, converted to pixels.
            layoutParams.SetMargins(0, Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_tilebutton_icon_margin_top), 0, 0);
         
            m_Icon.LayoutParameters = layoutParams;
            #endregion

            #region Label
            // The style attribute is passed as the default style, so the label takes its look from
            // the theme's value for that attribute.
            m_Label = new TextView(Context, null, Resource.Attribute.bradavia_tilebutton_text_style);

            // The label height is fixed by a dimension resource instead of wrapping the text; the
            // gravity set below centres the text within that height.
            layoutParams = new LinearLayout.LayoutParams(LayoutParams.WrapContent, Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_tilebutton_text_height));
            layoutParams.SetMargins(0, Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_tilebutton_text_margin_top), 0, 0);

            m_Label.LayoutParameters = layoutParams;

            m_Label.Gravity = GravityFlags.Center;
            // Non-clickable, so taps reach the tile.
            m_Label.Clickable = false;
            #endregion

            this.AddView(m_Icon);
            AddView(m_Label);
        }

        public void SetBackground(int resourceId)
        {
            SetBackgroundResource(resourceId);
        }

        public int IconResourceId
        {
            get
            {
                return m_IconResID;
            }
            set
            {
                m_IconResID = value;
                m_Icon.SetImageResource(m_IconResID);
            }
        }

        public TextView Label
        {
            get 
            { 
                return m_Label; 
            }
        }
    }
}
