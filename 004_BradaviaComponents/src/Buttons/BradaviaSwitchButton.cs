/*
 * A switch button whose constructors run the base InitControl and then assign Checked, so the
 * image for the starting state is shown and OnChangedValue fires once.
 */
using System;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Content.Res;
using Android.Runtime;

namespace Bradavia.Components.Buttons
{

    public class BradaviaSwitchButton : BradaviaSwitchButtonBase
    {
        public static Boolean UseRoundImage = true;

        public BradaviaSwitchButton(Context context) : base(context)
        {
            InitControl(context, null);
        }

        public BradaviaSwitchButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitControl(context, attrs);
        }

        /// <summary>
        /// The base constructors do not call InitControl, so this class calls it from each of its
        /// own constructors.
        /// </summary>
        protected override void InitControl(Context context, IAttributeSet attrs)
        {
            base.InitControl(context, attrs);

            Checked = m_Checked;
        }

        public Drawable ImageChecked
        {
            get
            {
                return m_ImageChecked;
            }
            // Storing an image does not redraw the view; the new image appears at the next Checked
            // assignment.
            set
            {
                m_ImageChecked = value;
            }
        }

        public Drawable ImageUnchecked
        {
            get
            {
                return m_ImageUnchecked;
            }
            set
            {
                m_ImageUnchecked = value;
            }
        }
    }
}
