/*
 * An image view that acts as an on/off switch: Checked stores the state, shows m_ImageChecked or
 * m_ImageUnchecked and raises OnChangedValue. InitControl reads the starting state and both images
 * from XML attributes, takes the paging touch slop, and registers the view as its own click and
 * touch listener. The constructors here do not call InitControl, so a subclass must. OnTouch flips
 * Checked when a finger lifts, whether the gesture was a tap or a drag past the slop. Enabled
 * marks the disabled state by halving image alpha.
 */
using Android.Graphics.Drawables;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Content.Res;
using Android.Runtime;
using System;

namespace Bradavia.Components.Buttons
{
    public class BradaviaSwitchButtonBase : ImageView, View.IOnClickListener, View.IOnTouchListener
    {
        /// <summary>
        /// Raised with null event args on every Checked assignment, even when the value is
        /// unchanged.
        /// </summary>
        public event EventHandler OnChangedValue;
        public interface ISwitchButton
        {
            void OnChangedValue(bool value);
        }

        protected bool m_Checked;

        protected Drawable m_ImageChecked;
        protected Drawable m_ImageUnchecked;

        /// <summary>
        /// Distance in pixels a finger must move horizontally before a gesture counts as a drag.
        /// </summary>
        private int mTouchSlop;
        private const int INVALID_POINTER = -1;

        /// <summary>
        /// X of the last tracked touch; it stays at the Down position until dragging starts.
        /// </summary>
        private float mLastMotionX = -1;
        private bool mIsDragging;
        private int mActivePointerId = INVALID_POINTER;

        public BradaviaSwitchButtonBase(Context context) : base(context)
        {

        }

        public BradaviaSwitchButtonBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }


        protected virtual void InitControl(Context context, IAttributeSet attrs)
        {
            // Without attributes the state stays false and both images stay null unless a subclass
            // sets them.
            if (attrs != null)
            {
                TypedArray ta = context.ObtainStyledAttributes(attrs, Resource.Styleable.bradavia_switchbutton);

                m_Checked = ta.GetBoolean(Resource.Styleable.bradavia_switchbutton_checked, false);
                m_ImageChecked = ta.GetDrawable(Resource.Styleable.bradavia_switchbutton_image_resource_on);
                m_ImageUnchecked = ta.GetDrawable(Resource.Styleable.bradavia_switchbutton_image_resource_off);
                // The typed array must be recycled once its values are read.
                ta.Recycle();
            }

            ViewConfiguration mConfig = ViewConfiguration.Get(context);
            mTouchSlop = mConfig.ScaledPagingTouchSlop;

            SetOnClickListener(this);
            SetOnTouchListener(this);
        }

        /// <summary>
        /// Returns true for every event, so touches are consumed here and never reach the view's
        /// own click handling. OnClick therefore runs only when a click is triggered some other
        /// way, such as PerformClick.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            MotionEventActions action = e.Action;
            switch (action)
            {
                case MotionEventActions.Down:
                    mActivePointerId = e.GetPointerId(0);
                    mLastMotionX = e.GetX();
                    break;

                case MotionEventActions.Move:
                    // Example with a slop of 16: Down at x 100, then a Move to 110 gives a delta
                    // of 10 and no drag. A Move to 120 gives a delta of 20, starts dragging and
                    // moves the reference point to 120.
                    int activePointerIndex = e.FindPointerIndex(mActivePointerId);
                    float x = e.GetX(activePointerIndex);
                    float deltaX = x - mLastMotionX;

                    if (!mIsDragging && Java.Lang.Math.Abs(deltaX) > mTouchSlop)
                    {
                        mIsDragging = true;
                    }
                    if (mIsDragging)
                    {
                        mLastMotionX = x;
                    }
                    break;

                // A cancelled gesture (a parent took it over) leaves the state as it was.
                case MotionEventActions.Cancel:
                    mIsDragging = false;
                    mActivePointerId = INVALID_POINTER;
                    break;

                case MotionEventActions.Up:
                    // Both branches toggle the state. A tap returns early and skips the reset
                    // below, and the next Down sets the pointer id again.
                    if (mIsDragging)
                    {
                        Checked = !Checked;
                    }
                    else
                    {
                        Checked = !Checked;
                        return true;
                    }

                    mIsDragging = false;
                    mActivePointerId = INVALID_POINTER;
                    break;

                default:
                    break;
            }
            return true;
        }

        public void OnClick(View v)
        {
            Checked = !Checked;
        }

        public bool Checked
        {
            get
            {
                return m_Checked;
            }
            set
            {
                // The stored state changes before the image and the event, so handlers that read
                // Checked see the new value.
                m_Checked = value;
                if (m_Checked)
                {
                    SetImageDrawable(m_ImageChecked);
                    // Layout is requested because the new image may have different bounds.
                    RequestLayout();
                }
                else
                {
                    SetImageDrawable(m_ImageUnchecked);
                    RequestLayout();
                }

                if (OnChangedValue != null)
                {
                    OnChangedValue(this, null);
                }
            }
        }

        /// <summary>
        /// Disabled shows as image alpha 127 of 255; enabling restores 255.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                if (value)
                {
                    ImageAlpha = 255;
                }
                else
                {
                    ImageAlpha = 127;
                }
                base.Enabled = value;
            }
        }
    }
}
