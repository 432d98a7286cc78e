/*
 * A BradaviaToggleButton variant whose InitControl sets vertical orientation and whose
 * SetSelectedItem marks at most the item at m_iSelectedItemIndex as selected; every constructor
 * only forwards to the base.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;


namespace Bradavia.Components.Buttons
{
    public class BradaviaToggleButtonVertical : BradaviaToggleButton
    {
        public BradaviaToggleButtonVertical(Context context) : base(context)
        {
        }

        public BradaviaToggleButtonVertical(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public BradaviaToggleButtonVertical(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public BradaviaToggleButtonVertical(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public BradaviaToggleButtonVertical(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void InitControl()
        {
            // Base setup runs first, so the Vertical orientation assigned next is the value left
            // in place.
            base.InitControl();

            Orientation = Orientation.Vertical;
        }

        protected override void SetSelectedItem()
        {
            // With an empty m_Items nothing changes, whatever m_iSelectedItemIndex holds.
            if (m_Items.Count > 0)
            {
                // Clear every button first so only one shows as selected; -1 leaves them all
                // clear.
                foreach (var button in m_Items)
                {
                    button.Selected = false;
                }

                // Index 2 with four items marks only the third button.
                if (m_iSelectedItemIndex >= 0)
                    m_Items[m_iSelectedItemIndex].Selected = true;
            }
        }
    }
}
