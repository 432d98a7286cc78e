/*
 * A compound button: InitControl inflates a layout into this RelativeLayout and keeps its icon,
 * label, container and info-icon views, which the properties then drive. IconResourceId stores and
 * shows an icon resource. Selected reuses that stored id, either to load a tinted copy when
 * SelectionColor is set or to restore the plain icon. Enabled dims icon and label to half opacity,
 * using the label colour captured at init. SetAsWrapContent, SetTextMargin and SetIconMargin
 * change the layout parameters of the inflated views after construction.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.Core.Graphics.Drawable;

namespace Bradavia.Components.Buttons
{
    public class BradaviaImageButton : RelativeLayout
    {
        protected Context m_context;
        private short m_ID;
        protected int m_IconResID;
        private ImageView m_Icon;
        private ImageView m_IconInfo;
        private TextView m_Text;
        private LinearLayout m_bradavia_imagebutton_container;
        /// <summary>
        /// Label colour as inflated, captured once in InitControl. Enabled always rebuilds the
        /// label colour from it, so a colour set later through Label is replaced whenever Enabled
        /// is set.
        /// </summary>
        private int m_textColor;

        /// <summary>
        /// Tint used for the icon while Selected; 0 means no tint.
        /// </summary>
        protected int m_SelectionColor;

        public BradaviaImageButton(Context context) : base(context)
        {
            m_context = context;

            InitControl();
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java peer: InitControl does not run here, so the
        /// view fields stay null.
        /// </summary>
        public BradaviaImageButton(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public BradaviaImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            m_context = context;

            InitControl();
        }

        public BradaviaImageButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            m_context = context;

            InitControl();
        }

        protected virtual void InitControl()
        {
            // Focus stays on the button itself instead of going to the inflated child views.
            DescendantFocusability = DescendantFocusability.BlockDescendants;

            // Inflating with this as root attaches the layout to the button, so the lookups below
            // search the button's own children.
            View convertView = LayoutInflater.From(Context).Inflate(Resource.Layout.bradavia_lyt_imagebutton, this);
            m_Icon = convertView.FindViewById<ImageView>(Resource.Id.bradavia_imagebutton_imageview);
            m_Text = convertView.FindViewById<TextView>(Resource.Id.bradavia_imagebutton_textview);
            m_bradavia_imagebutton_container = convertView.FindViewById<LinearLayout>(Resource.Id.bradavia_imagebutton_container);
            m_IconInfo = convertView.FindViewById<ImageView>(Resource.Id.bradavia_imgInfo);

            // A non-clickable label does not consume taps, so they reach the button.
            m_Text.Clickable = false;
            m_textColor = m_Text.CurrentTextColor;

            this.m_ID = 0;
            this.m_IconResID = 0;
        }

        public void SetAsWrapContent()
        {
            // The unqualified LayoutParams is the nested type inherited from RelativeLayout; this
            // replaces whatever parameters the layout file gave the container.
            m_bradavia_imagebutton_container.LayoutParameters = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        public void SetTextMargin(int marginTop)
        {
            // Applies only when the label's parameters are LinearLayout parameters, otherwise the
            // call does nothing; the existing parameters object is changed in place.
            if (m_Text.LayoutParameters != null && m_Text.LayoutParameters is LinearLayout.LayoutParams)
            {
                var layoutParams = (LinearLayout.LayoutParams)m_Text.LayoutParameters;
                layoutParams.SetMargins(0, marginTop, 0, 0);
            }
        }

        public void SetIconMargin(int marginTop)
        {
            // A margin of zero or less leaves the layout untouched.
            if (marginTop > 0)
            {
                SetAsWrapContent();

                if (m_bradavia_imagebutton_container.LayoutParameters != null && m_bradavia_imagebutton_container.LayoutParameters is RelativeLayout.LayoutParams)
                {
                    // The container then gets full width, wrap height and horizontal centring,
                    // replacing the wrap-content parameters just set.
                    RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
                    layoutParams.AddRule(LayoutRules.CenterHorizontal, 1);
                    m_bradavia_imagebutton_container.LayoutParameters = layoutParams;

                    if (m_Text.LayoutParameters != null && m_Text.LayoutParameters is LinearLayout.LayoutParams)
                    {
                        var layoutParam = (LinearLayout.LayoutParams)m_Icon.LayoutParameters;
                        layoutParam.SetMargins(0, marginTop, 0, 0);
                    }
                }
            }
        }

        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // When disabled, both icon and label use an alpha of 127 of 255, about half
                // opacity; enabling restores full alpha and the captured label colour.
                if (value)
                {
                    m_Icon.ImageAlpha = 255;
                    m_Text.SetTextColor(new Color(m_textColor));
                }
                else
                {
                    m_Icon.ImageAlpha = 127;
                    var color = new Color(m_textColor);
                    color.A = 127;

                    m_Text.SetTextColor(color);
                }
                m_Text.Enabled = value;
                base.Enabled = value;
            }
        }

        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
                // The base state is set first so the branch below reads the new value.
                base.Selected = value;

                if (base.Selected && m_SelectionColor != 0)
                {
                    // Loads a fresh drawable from the stored resource id, so IconResourceId must
                    // be set before selecting. Mutate gives the drawable its own state, so the
                    // tint does not alter other drawables loaded from the same resource.
                    Drawable d = base.Context.GetDrawable(m_IconResID);
                    d = DrawableCompat.Wrap(d);
                    d.Mutate();
                    DrawableCompat.SetTint(d, m_SelectionColor);

                    IconDrawable = d;
                }
                else
                {
                    // Deselecting, or selecting with no selection colour, reloads the untinted
                    // resource through IconResourceId.
                    IconResourceId = m_IconResID;
                }
            }
        }

        /// <summary>
        /// Free identifier for callers; this class only stores it, and InitControl resets it to 0.
        /// </summary>
        public short ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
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

        public Drawable IconDrawable
        {
            get
            {
                return m_Icon.Drawable;
            }
            set
            {
                m_Icon.SetImageDrawable(value);
            }
        }

        public TextView Label
        {
            get
            {
                return m_Text;
            }
        }

        /// <summary>
        /// Extra image view from the inflated layout; this class only looks it up and exposes it.
        /// </summary>
        public ImageView IconInfo
        {
            get 
            { 
                return m_IconInfo; 
            }
        }

        public int SelectionColor
        {
            get
            {
                return m_SelectionColor;
            }
            set
            {
                m_SelectionColor = value;
            }
        }
    }
}
