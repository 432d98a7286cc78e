/*
 * An image button that flips a checked state on each click, tinting its icon with the selection
 * colour while checked and showing the plain icon otherwise. A click inverts Checked, whose setter
 * redraws the icon only when the value really changes, then raises OnCheckedChanged with the new
 * state.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using AndroidX.Core.Graphics;
using AndroidX.Core.Graphics.Drawable;

namespace Bradavia.Components.Buttons
{
    public class BradaviaCheckedImageButton : BradaviaImageButton, View.IOnClickListener
    {
        private bool m_bChecked;
        private Drawable m_drawable;
        public event BradaviaCheckedImageButtonEventHandler_CheckedChanged OnCheckedChanged;
        public BradaviaCheckedImageButton(Context context) : base(context) { }
        public BradaviaCheckedImageButton(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
        public BradaviaCheckedImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public BradaviaCheckedImageButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }
        protected override void InitControl()
        {
            base.InitControl();
            m_bChecked = false;
            // A selection colour of 0 makes SetIconColor skip tinting, so a checked button keeps
            // the plain icon until a non-zero colour is set.
            m_SelectionColor = 0;
            SetOnClickListener(this);
        }
        public void OnClick(View v)
        {
            Checked = !Checked;

            // Raised after the toggle, so handlers receive the new value.
            OnCheckedChanged?.Invoke(Checked);
        }
        private void SetIconColor()
        {
            if(m_bChecked == true && m_IconResID > 0 && m_SelectionColor != 0)
            {
                if (m_drawable == null)
                    m_drawable = m_context.GetDrawable(m_IconResID);

                // The freshly loaded drawable is wrapped and mutated before tinting so the tint
                // does not spread to other drawables loaded from the same resource.
                var drawable = m_context.GetDrawable(m_IconResID);
                drawable = DrawableCompat.Wrap(drawable);
                drawable.Mutate();
                DrawableCompat.SetTint(drawable, m_SelectionColor);

                IconDrawable = drawable;
            }
            else
            {
                // Used when unchecked, with no icon resource, or with no selection colour.
                IconResourceId = m_IconResID;
            }
        }
        public bool Checked 
        { 
            set
            {
                // Assigning the current value does nothing, so the icon is not reloaded.
                if(m_bChecked != value)
                {
                    m_bChecked = value;
                    SetIconColor();
                }
            }
            get { return m_bChecked; }
        }
    }
}
