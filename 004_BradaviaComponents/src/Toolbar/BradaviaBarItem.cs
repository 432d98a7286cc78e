/*
 * Wraps one side-bar entry: an id, a caption and an icon resource bound to a BradaviaImageButton
 * styled with the side-bar item style. Init builds the button from the constructor arguments and
 * chooses the label margin from the caption's shape. The properties expose the button and hold
 * optional extras: an info icon shown on the button, a custom background value, and top and bottom
 * separators that a caller attaches.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Buttons;
using Bradavia.Components.Theme;
using Bradavia.Core.Droid.Graphic;
using System;

namespace Bradavia.Components.Toolbar
{
    public class BradaviaBarItem
    {
        #region Private Members

        private ushort m_Id;
        private string m_sCaption;
        private int m_IconResId;
        private BradaviaImageButton m_Button;
        private BradaviaSeparator m_SeparatorTop;
        private BradaviaSeparator m_SeparatorBottom;

        /// <summary>
        /// Protected fields, so subclasses can read and change them directly.
        /// </summary>
        protected int m_customButtonBackground;
        protected int m_ImageInfoResId;

        #endregion Private Members

        #region Constructor

        public BradaviaBarItem(Context context, ushort id, string caption, int image, int customButtonBackground = 0)
        {
            Init(context, id, caption, image, customButtonBackground);
        }

        private void Init(Context context, ushort id, string caption, int image, int customButtonBackground = 0)
        {
            // Clear resets every field first; m_ImageInfoResId has no other assignment here, so a
            // new item always starts with no info icon.
            Clear();
            m_Id = id;
            m_sCaption = caption;
            m_customButtonBackground = customButtonBackground;
            m_IconResId = image;
            m_SeparatorTop = null;
            m_SeparatorBottom = null;

            m_Button = new BradaviaImageButton(context, null, Resource.Attribute.bradavia_sidebar_item_style);

            // An empty caption keeps the button's own default text margin and hides the label
            // below; a null caption would throw here.
            if (m_sCaption.Length > 0)
            {
                // A caption with a line break gets no text margin and a single-line caption gets 8
                // dp, converted to pixels.
                if (m_sCaption.Contains("\n"))
                {
                    m_Button.SetTextMargin(BradaviaDisplayConverter.DPToPixel(context, 0));
                }
                else
                {
                    m_Button.SetTextMargin(BradaviaDisplayConverter.DPToPixel(context, 8));
                }
            }

            m_Button.IconResourceId = m_IconResId;
            m_Button.Label.Text = m_sCaption;
            m_Button.Label.Visibility = (m_sCaption.Length > 0) ? ViewStates.Visible : ViewStates.Gone;
        }

        private void Clear()
        {
            m_Id = 0;
            m_sCaption = "";
            m_IconResId = 0;
            m_ImageInfoResId = 0;
        }

        #endregion Constructor

        #region Public Properties

        public ushort Id
        {
            get
            {
                return m_Id;
            }
        }

        public string Caption
        {
            get
            {
                return m_sCaption;
            }
        }

        /// <summary>
        /// This class only stores the value; nothing here applies it to the button.
        /// </summary>
        public int CustomButtonBackground
        {
            get
            {
                return m_customButtonBackground;
            }
            set
            {
                if (m_customButtonBackground != value)
                {
                    m_customButtonBackground = value;
                }
            }
        }

        public int IconResourceId
        {
            get
            {
                return m_IconResId;
            }
        }

        public int ImageInfoResId
        {
            get
            {
                return m_ImageInfoResId;
            }
            set
            {
                if (m_ImageInfoResId != value)
                {
                    m_ImageInfoResId = value;
                    // Only a positive id shows the info icon; 0 or a negative value is stored but
                    // leaves the icon as it was.
                    if (m_ImageInfoResId > 0)
                    {
                        m_Button.IconInfo.SetImageResource(m_ImageInfoResId);
                        m_Button.IconInfo.Visibility = ViewStates.Visible;
                    }
                }
            }
        }

        public BradaviaImageButton Button
        {
            get
            {
                return m_Button;
            }
        }

        /// <summary>
        /// Null until a caller assigns one; the item neither creates these separators nor adds them
        /// to any layout.
        /// </summary>
        public BradaviaSeparator SeparatorTop
        {
            get
            {
                return m_SeparatorTop;
            }
            set
            {
                m_SeparatorTop = value;
            }
        }

        public BradaviaSeparator SeparatorBottom
        {
            get
            {
                return m_SeparatorBottom;
            }
            set
            {
                m_SeparatorBottom = value;
            }
        }

        #endregion Public Properties
    }
}
