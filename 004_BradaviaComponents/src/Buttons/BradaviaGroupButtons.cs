/*
 * Builds a titled horizontal group of image buttons inside a layout inflated from resources, and
 * reports taps as the button plus its caller-chosen id. InitControl inflates the layout into this
 * view, finds the title and item container, and creates the item list. AddButton then creates each
 * button, adds it to the container and records it in that list. The bulk setters and GetItem walk
 * that list, and OnClick maps the tapped view back to its list index to raise OnItemClick.
 * Separators go into separate top and bottom containers of the same inflated layout.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Utils;
using Bradavia.Core.Droid.Graphic;

namespace Bradavia.Components.Buttons
{
    /// <summary>
    /// Pairs a caller-chosen id with the button AddButton created for it. It also keeps the text
    /// and the original icon resource, which ResetItemsIcon restores.
    /// </summary>
    public class BradaviaGroupButtonsItem
    {
        public int Id;
        public BradaviaImageButton Button;
        public string Text;
        public int Image;

        /// <summary>
        /// Internal, so only code in this assembly, such as AddButton, creates items.
        /// </summary>
        internal BradaviaGroupButtonsItem()
        {
        }
    }

	public class BradaviaGroupButtons : LinearLayout, View.IOnClickListener
	{
		// Define event handlers
		public delegate void BradaviaEventHandler_Click(BradaviaImageButton button, int id);
		/// <summary>
		/// Raised from OnClick, and only while at least one handler is attached.
		/// </summary>
		public event BradaviaEventHandler_Click OnItemClick;

        public enum BradaviaGroupButtonsSeparatorType
        {
            None,
            Top,
            Bottom
        }

        protected View m_view;
        protected TextView m_Title;
        protected LinearLayout m_lytItemsContainer;

        /// <summary>
        /// Used as pixel sizes in LayoutParams. The two-argument constructor replaces both with
        /// attribute dimensions in pixels; the other constructors keep the raw 64.
        /// </summary>
        protected int m_iButtonWidth = 64;		// Default button widh: 64dp
        protected int m_iButtonHeight = 64;		// Default button heigh: 64dp
        /// <summary>
        /// The style attribute handed to each new BradaviaImageButton and resolved again for its
        /// label's text appearance. It stays 0 unless an attribute set or a subclass's InitControl
        /// assigns it.
        /// </summary>
        protected int m_iButtonStyleAttr;
        protected int m_iMarginTop;
        protected int m_iMarginBottom;

        protected string m_sTitle;

        protected List<BradaviaGroupButtonsItem> m_Items;

        public BradaviaGroupButtons(Context context) : base(context)
		{
			this.InitControl();
		}
		public BradaviaGroupButtons(Context context, IAttributeSet attrs) : base(context, attrs)
		{
            // Attributes are read before InitControl runs, so an overriding InitControl, as in
            // BradaviaGroupCheckedButtons, can replace the style attribute chosen here.
            if (attrs != null)
            {
                TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.bradavia_groupbuttons);

                this.m_iButtonWidth = a.GetDimensionPixelSize(Resource.Styleable.bradavia_groupbuttons_button_width, 64);
                this.m_iButtonHeight = a.GetDimensionPixelSize(Resource.Styleable.bradavia_groupbuttons_button_height, 64);

                // Determine the style for the group items (buttons).
                // If the width of the button is greater than the height then it's apply the 
                // style for a rectangular button.
                if (this.m_iButtonWidth > this.m_iButtonHeight)
                {
                    this.m_iButtonStyleAttr = Resource.Attribute.bradavia_groupbuttons_buttonlarge_style;
                }
                // Else button is square
                else
                {
                    this.m_iButtonStyleAttr = Resource.Attribute.bradavia_groupbuttons_button_style;
                }

                a.Recycle();
            }

            this.InitControl();
        }
		public BradaviaGroupButtons(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) 
		{
			// The three- and four-argument constructors read no attributes, so the button size
			// stays 64 and the style attribute keeps whatever InitControl leaves.
			this.InitControl();
		}
		public BradaviaGroupButtons(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) 
		{
			this.InitControl();
		}

		/// <summary>
		/// This handle constructor does not run InitControl, so the container, title and item list
		/// are not set up by it.
		/// </summary>
		public BradaviaGroupButtons(System.IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		protected virtual void InitControl() 
		{
			// Inflating with this as root attaches the layout's children to this LinearLayout and
			// returns this same view, so later FindViewById calls on m_view search those children.
			this.m_view = LayoutInflater.From(this.Context).Inflate(Resource.Layout.bradavia_lyt_groupbuttons, this);
			this.m_Title = this.m_view.FindViewById<TextView>(Resource.Id.lbGroupTitle);
			this.m_lytItemsContainer = this.m_view.FindViewById<LinearLayout>(Resource.Id.lytItemsContainer);

			this.m_lytItemsContainer.SetGravity(GravityFlags.CenterVertical);

 			// Every method that walks items relies on this list, and the list is created only
 			// here.
 			this.m_Items = new List<BradaviaGroupButtonsItem>();
		}

		protected void SetTitle()
		{
			this.m_Title.Text = this.m_sTitle;
		}

		public void SetButtonBackground(int resourceId)
		{
			
		}

		public void SetMargin(int marginTop, int marginBottom)
		{
			this.m_iMarginTop = marginTop;
			this.m_iMarginBottom = marginBottom;

			// The margins are stored either way, but they are applied only when the container
			// already has LayoutParams, which are cast to LinearLayout.LayoutParams.
			if (this.m_lytItemsContainer.LayoutParameters != null)
			{
				((LinearLayout.LayoutParams)this.m_lytItemsContainer.LayoutParameters).SetMargins(0, marginTop, 0, marginBottom);
			}
		}

        /// <summary>
        /// Appends one button to the end of both the container and the item list. Ids are not
        /// checked for duplicates, so GetItem then returns the first match.
        /// </summary>
        public void AddButton(int id, string text, int image, int textMarginTop, int marginLeft, bool singleLine = true, int selectionColor = 0, int iconMarginTop = 0)
        {
            BradaviaGroupButtonsItem item = new BradaviaGroupButtonsItem();

            item.Id = id;
            item.Text = text;
            item.Image = image;

            // With a null attribute set, the button's look comes entirely from the stored style
            // attribute.
            item.Button = new BradaviaImageButton(Context, null, this.m_iButtonStyleAttr);

            // Every button gets the same fixed pixel size, and marginLeft sets the gap before it.
            LinearLayout.LayoutParams lyprop = new LinearLayout.LayoutParams(this.m_iButtonWidth, this.m_iButtonHeight);
            lyprop.SetMargins(marginLeft, 0, 0, 0);

            item.Button.LayoutParameters = lyprop;
            item.Button.SetTextMargin(textMarginTop);
            item.Button.SetIconMargin(iconMarginTop);
            item.Button.IconResourceId = image;
            item.Button.SelectionColor = selectionColor;

            // Set the style for label
            TypedValue outValue = new TypedValue();

            // If the theme has no value for the style attribute, the label keeps its default text
            // appearance and font padding.
            if (this.Context.Theme.ResolveAttribute(m_iButtonStyleAttr, outValue, true))
            {
                item.Button.Label.SetTextAppearance(outValue.Data);
                item.Button.Label.SetIncludeFontPadding(false);
            }       

            item.Button.Label.SetSingleLine(singleLine);

            item.Button.Label.Text = text;
            // The group is the click listener for every button, so taps arrive in OnClick rather
            // than at each button.
            item.Button.SetOnClickListener(this);

            this.m_lytItemsContainer.AddView(item.Button);

            this.m_Items.Add(item);
        }

        public void SetButtonIcon(int buttonId, int icon)
        {
            // An unknown id makes GetItem return null, and the call then does nothing.
            BradaviaGroupButtonsItem item = this.GetItem(buttonId);

            if (item != null)
            {
                item.Button.IconResourceId = icon;
            }
        }

        public void SetItemsIcon(int icon)
        {
            foreach (BradaviaGroupButtonsItem item in this.m_Items)
            {
                item.Button.IconResourceId = icon;
            }
        }

        public void SetItemsEnabled(bool enabled)
        {        
            foreach (BradaviaGroupButtonsItem item in this.m_Items)
            {
                item.Button.Enabled = enabled;
            }
        }

        public void SetItemsBackground(int resource)
        {
            foreach (BradaviaGroupButtonsItem item in this.m_Items)
            {
                item.Button.SetBackgroundResource(resource);
            }
        }

        /// <summary>
        /// Restores the icon passed to AddButton, undoing SetButtonIcon and SetItemsIcon.
        /// </summary>
        public void ResetItemsIcon()
        {
            foreach (BradaviaGroupButtonsItem item in this.m_Items)
            {
                item.Button.IconResourceId = item.Image;
            }
        }

        /// <summary>
        /// A linear search that returns the first item with this id, or null when none matches.
        /// </summary>
        public BradaviaGroupButtonsItem GetItem(int id)
        {
            BradaviaGroupButtonsItem retVal = null;

            foreach (BradaviaGroupButtonsItem item in this.m_Items)
            {
                if (item.Id == id)
                {
                    retVal = item;
                    break;
                }
            }

            return retVal;
        }

        public void UnselectAll()
        {
            foreach (BradaviaGroupButtonsItem item in this.m_Items)
            {
                item.Button.Selected = false;
            }
        }

        public void AddSpace(int marginLeft)
        {
            // The spacer is an invisible LinearLayout of button size. Invisible views still take
            // space in the row, but this one is not in m_Items and never raises clicks.
            LinearLayout linearLayout = new LinearLayout(Context);

            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(this.m_iButtonWidth, this.m_iButtonHeight);
            layoutParams.SetMargins(marginLeft, 0, 0, 0);

            linearLayout.LayoutParameters = layoutParams;

            linearLayout.Visibility = ViewStates.Invisible;

            this.m_lytItemsContainer.AddView(linearLayout);
        }

        public void Clear()
        {
            // Spacers are removed too, since they live only in the container. Separators stay,
            // because they sit in other containers.
            this.m_lytItemsContainer.RemoveAllViews();

            this.m_Items.Clear();
        }

        public void AddSeparator(BradaviaGroupButtonsSeparatorType type, Color color, int marginTop = 0, int marginBottom = 0)
        {
            // Each call adds another separator view, so repeated calls stack separators.
            if (type == BradaviaGroupButtonsSeparatorType.Top)
            {
                // Set top and bottom margins (9dp) to the separator 
                if (marginBottom == 0) 
                {
					// Only the bottom margin of a top separator gets this default; marginTop stays
					// as passed, so an explicit zero bottom margin can't be kept here.
					marginBottom = BradaviaDisplayConverter.DPToPixel(Context, 9, false);
                }
                    
                LinearLayout lytSeparator = m_view.FindViewById<LinearLayout>(Resource.Id.lytSeparatorTopContainer);

                BradaviaSeparator separator = new BradaviaSeparator(Context, BradaviaSeparator.BradaviaSeparatorOriantation.orizontal, 2, color, marginTop, marginBottom);

                lytSeparator.AddView(separator);
            }
            else if (type == BradaviaGroupButtonsSeparatorType.Bottom)
            {
                LinearLayout lytSeparator = m_view.FindViewById<LinearLayout>(Resource.Id.lytSeparatorBottomContainer);

                BradaviaSeparator separator = new BradaviaSeparator(Context, BradaviaSeparator.BradaviaSeparatorOriantation.orizontal, 2, color, marginTop, marginBottom);

                lytSeparator.AddView(separator);
            }        
        }

        /// <summary>
        /// Matches each item's button by reference and returns -1 for any view not created by
        /// AddButton, such as a spacer.
        /// </summary>
        protected int GetItemIndex(View v)
        {
            int index = -1;
            for (int i = 0; i < this.m_Items.Count; i++)
            {
                if (this.m_Items[i].Button == v)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

		/// <summary>
		/// Virtual so a subclass can replace it. In this class a tap only raises OnItemClick with
		/// the button and its id.
		/// </summary>
		public virtual void OnClick(View v)
		{			
            int index = GetItemIndex(v);

            if (index != -1)
            {
                if (this.OnItemClick != null)
                {
                    if (index >= 0 && index < m_Items.Count)
                    {
                        this.OnItemClick(m_Items[index].Button, m_Items[index].Id);
                    }
                }
            }
        }

        /// <summary>
        /// Setting the title writes it straight to the title TextView. Reading returns the stored
        /// string, not the TextView's text.
        /// </summary>
        public string Title
        {
            get
            {
                return this.m_sTitle;
            }
            set
            {
                this.m_sTitle = value;

                this.SetTitle();
            }
        }
    }
}
