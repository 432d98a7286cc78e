/*
 * Lays out a vertical stack of cells, one RelativeLayout per BradaviaBarItem, each wrapping the
 * item's button and optionally a separator line, with margins chosen from the item's position.
 * AddItems walks the list, picks margins and background resources, and hands each item to AddItem,
 * which builds the cell and hooks the button's click handlers. The click handlers and the
 * SetButton/SetSeparator methods look items up in m_Items, the last list passed to AddItems.
 * AddSeparatorTop and the visibility setters work on a button's parent cell, so AddItems must run
 * before them.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Runtime;
using Bradavia.Components.Utils;
using AR = Android.Resource;
using AV = Android.Views;
using AW = Android.Widget;

namespace Bradavia.Components.Toolbar
{
    /// <summary>
    /// Vertical bar of buttons built from BradaviaBarItem entries; taps go to the registered listener
    /// if one is set, otherwise to OnItemClick, and long presses always go to OnLongItemClick.
    /// </summary>
    public class BradaviaSidebar : LinearLayout
    {
        /// <summary>
        /// Handlers receive the Id of the tapped BradaviaBarItem, not its position in the list.
        /// </summary>
        public delegate void BradaviaEventHandler_ItemClick(int id);
        public event BradaviaEventHandler_ItemClick OnItemClick;
        public event BradaviaEventHandler_ItemClick OnLongItemClick;

        private Context m_context;
        protected List<BradaviaBarItem> m_Items;
        /// <summary>
        /// Border width in pixels, truncated from the styled dimension; AddItems uses it for every
        /// left margin, the top of the first cell and the bottom of the last.
        /// </summary>
        private int m_iBorderSize;
        /// <summary>
        /// Fixed side length in pixels for each cell; 0 makes cells span the width and wrap their
        /// content height.
        /// </summary>
        private int m_iItemSize;
        private BradaviaSidebarOrientation m_Orientation;
        private IBradaviaSidebarListener m_listener;

        //*********************************************
        //Inizializzazioni
        //*********************************************
        public BradaviaSidebar(Context context) : base(context)
        {
            InitControl(context);
        }

        /// <summary>
        /// Reads item size, border size and orientation before InitControl, which leaves those
        /// three fields alone; with null attrs they keep their defaults.
        /// </summary>
        public BradaviaSidebar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs != null) {
                Android.Content.Res.TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.bradavia_sidebar, 0, 0);

                m_iItemSize = a.GetDimensionPixelSize(Resource.Styleable.bradavia_sidebar_item_size, 0);
                
                float fValue = a.GetDimension(Resource.Styleable.bradavia_sidebar_border_size, 0f);
                m_iBorderSize = (int)fValue;
                // Falls back to RightToLeft when the attribute is absent.
                m_Orientation = (BradaviaSidebarOrientation)a.GetInt(Resource.Styleable.bradavia_sidebar_orientation, (int)BradaviaSidebarOrientation.RightToLeft);

                // The TypedArray is recycled once read, and no value is taken from it afterwards.
                a.Recycle();
            }

            InitControl(context);
        }

        /// <summary>
        /// InitControl is not run here, so m_context, m_Items and the vertical orientation are not
        /// set on this path.
        /// </summary>
        public BradaviaSidebar(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Runs from both managed constructors; it clears the item list and listener and forces
        /// vertical orientation, so AddItem makes horizontal separators unless Orientation is
        /// changed later.
        /// </summary>
        protected virtual void InitControl(Context context)
        {
            m_context = context;
            m_Items = new List<BradaviaBarItem>();
            m_listener = null;

            this.Orientation = Orientation.Vertical;
            this.SetClipChildren(true);
        }
        //-------------------------------------------------------------------

        //*********************************************
        //Setup SideBar
        //*********************************************
        public void SetItemDimension(int size)
        {
            // Only cells built after this call use the new size; existing cells keep their layout
            // parameters.
            m_iItemSize = size;
        }

        //-------------------------------------------------------------------
        public void AddItems(List<BradaviaBarItem> items, bool automaticSeparator = true)
        {
            // Passes 0 for every background resource, and AddItems only applies ids above 0, so
            // buttons keep their current backgrounds.
            this.AddItems(items, 0, 0, 0, 0, automaticSeparator);
        }

        /// <summary>
        /// Keeps a reference to the caller's list rather than a copy, so later changes to that list
        /// affect click lookup and GetItem. Each call appends new cells to the views already
        /// present; an item added before moves to its new cell and its old cell is removed.
        /// </summary>
        public void AddItems(List<BradaviaBarItem> items, int firstResId = 0, int lastResId = 0, int defaultResId = 0, int singleResId = 0, bool automaticSeparator = true)
        {
            m_Items = items;

            bool bAutomaticSeparator = false;

            // The right margin always stays 0. With border 2 and three items the cells get
            // left/top/right/bottom margins of 2/2/0/0, 2/0/0/0 and 2/0/0/2.
            int l = 0, t = 0, r = 0, b=0, borderSize = m_iBorderSize;
            for (int i= 0; i < items.Count; i++)
            {
                // True for every position but the last, so with three items only the first two get
                // a bottom separator; the caller's automaticSeparator flag can still turn them all
                // off.
                bAutomaticSeparator = i >= 0 && i < items.Count - 1;

                if (i == 0)
                {
                    l = borderSize;
                    t = borderSize;
                    b = 0;
                    r = 0;
                    // A single item takes only this branch, so it gets singleResId and the left
                    // and top margins but no bottom margin.
                    if (items.Count == 1)
                    {
                        if (singleResId > 0)
                            items[i].Button.SetBackgroundResource(singleResId);
                    }
                    else
                    {
                        // Resource ids of 0 or below are skipped here and in the other branches,
                        // leaving the button's existing background.
                        if (firstResId > 0)
                            items[i].Button.SetBackgroundResource(firstResId);
                    }
                }
                else if(i == items.Count - 1)
                {
                    l = borderSize;
                    t = 0;
                    b = borderSize;
                    r = 0;
                    if (lastResId > 0)
                        items[i].Button.SetBackgroundResource(lastResId);
                }
                else
                {
                    l = borderSize;
                    t = 0;
                    b = 0;
                    r = 0;
                    if (defaultResId > 0)
                        items[i].Button.SetBackgroundResource(defaultResId);
                }

                // Bitwise & on two bools gives the same result as && here, with both sides
                // evaluated.
                AddItem(items[i], l, t, r, b, bAutomaticSeparator & automaticSeparator);
            }
        }

        protected virtual void AddItem(BradaviaBarItem item, int iMarginLeft, int iMarginTop, int iMarginRight, int iMarginBottom, bool bAutoAddSeparatorBottom = false)
        {
            // A null entry gets no cell, but AddItems still counts it when choosing first, middle
            // and last positions.
            if (item == null)
                return;

            RelativeLayout layButton = new RelativeLayout(m_context);
            // CustomButtonBackground is read as a packed ARGB integer; 0 leaves the cell without a
            // color.
            if (item.CustomButtonBackground != 0)
                layButton.SetBackgroundColor(new Color(item.CustomButtonBackground));

            RelativeLayout.LayoutParams layButtonParams;
            if (m_iItemSize > 0)
            {
                layButtonParams = new RelativeLayout.LayoutParams(m_iItemSize, m_iItemSize);
            }
            else
            {
                layButtonParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            }
            layButtonParams.SetMargins(iMarginLeft, iMarginTop, iMarginRight, iMarginBottom);
            layButton.LayoutParameters = layButtonParams;

            layButton.SetClipChildren(true);

            // Pulsante
            layButtonParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            // The button fills its cell, so a fixed m_iItemSize also fixes the button's size.
            item.Button.LayoutParameters = layButtonParams;
            // A button added before leaves its old cell, which goes too.
            if (item.Button.Parent is RelativeLayout oldCell)
            {
                oldCell.RemoveView(item.Button);
                this.RemoveView(oldCell);
            }
            layButton.AddView(item.Button);

            // Removing before adding keeps one handler per button when the same button is added
            // again; delegates to the same method on the same instance compare equal.
            item.Button.Click -= new System.EventHandler(Button_Click);
            item.Button.Click += new System.EventHandler(Button_Click);

            item.Button.LongClick -= new System.EventHandler<AV.View.LongClickEventArgs>(Button_LongClick);
            item.Button.LongClick += new System.EventHandler<AV.View.LongClickEventArgs>(Button_LongClick);

            // The separator is added after the button, so it draws over the button's bottom or
            // right edge inside the same cell instead of taking extra space.
            if (bAutoAddSeparatorBottom)
            {
                if (this.Orientation == Orientation.Vertical)
                {
                    item.SeparatorBottom = new BradaviaSeparator(m_context, BradaviaSeparator.BradaviaSeparatorOriantation.orizontal, 1, Color.Argb(255, 180, 180, 180), 0);
                    layButtonParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
                    layButtonParams.AddRule(LayoutRules.AlignParentBottom);
                }
                else
                {
                    // Only reached if Orientation was changed away from Vertical after
                    // InitControl; the line then runs down the cell's right side.
                    item.SeparatorBottom = new BradaviaSeparator(m_context, BradaviaSeparator.BradaviaSeparatorOriantation.vertical, 1, Color.Argb(255, 180, 180, 180), 0);
                    layButtonParams = new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent);
                    layButtonParams.AddRule(LayoutRules.AlignParentRight);
                }

                // Each call replaces SeparatorBottom, so the item only references the separator in
                // its newest cell.
                item.SeparatorBottom.LayoutParameters = layButtonParams;
                layButton.AddView(item.SeparatorBottom);
            }

            // Cells are appended after whatever children the sidebar already has.
            this.AddView(layButton);
        }

        /// <summary>
        /// Needs the item's button already inside a cell; otherwise the separator is stored on the
        /// item but never attached. Calling it again adds another line to the same cell, and
        /// SeparatorTop keeps only the newest.
        /// </summary>
        public void AddSeparatorTop(BradaviaBarItem item, ViewStates visible)
        {
            item.SeparatorTop = new BradaviaSeparator(m_context, BradaviaSeparator.BradaviaSeparatorOriantation.orizontal, 1, Color.Argb(255, 180, 180, 180), 0);

            RelativeLayout.LayoutParams imgSeparatorParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            imgSeparatorParams.AddRule(LayoutRules.AlignParentTop);
            item.SeparatorTop.LayoutParameters = imgSeparatorParams;

            item.SeparatorTop.Visibility = visible;

            if (item.Button.Parent != null && item.Button.Parent is RelativeLayout)
            {
                ((RelativeLayout)item.Button.Parent).AddView(item.SeparatorTop);
            }
        }

        /// <summary>
        /// Finds the item by reference to the sending button in m_Items; a button from an earlier
        /// AddItems list that is no longer in m_Items raises nothing.
        /// </summary>
        private void Button_Click(object sender, System.EventArgs e)
        {
            foreach (BradaviaBarItem item in m_Items)
            {
                if (item.Button == sender)
                {
                    // When CanClick returns false the tap is dropped and neither the listener nor
                    // the event is called.
                    if (!BradaviaClickHelper.CanClick()) break;

                    if (m_listener != null)
                        m_listener.OnSidebarItemClick(item.Id);
                    else
                    {
                        if (OnItemClick != null)
                            OnItemClick(item.Id);
                    }

                    break; // Trovato, esci dal ciclo
                }
            }
        }

        /// <summary>
        /// Unlike Button_Click there is no CanClick check here.
        /// </summary>
        private void Button_LongClick(object sender, AV.View.LongClickEventArgs e)
        {
            foreach (BradaviaBarItem item in m_Items)
            {
                if (item.Button == sender)
                {
                    if (OnLongItemClick != null)
                        OnLongItemClick(item.Id);

                    break; // Trovato, esci dal ciclo
                }
            }
        }

        //-------------------------------------------------------------------

        public void SetSelectionResources(int firstResId, int lastResId, int defaultResId)
        {
        }

        /// <summary>
        /// Lookup is by item Id; unknown ids are ignored, and with duplicate ids only the first
        /// match changes.
        /// </summary>
        public void SetButton(int buttonId, int icon)
        {
            BradaviaBarItem item = GetItem(buttonId);
            if (item != null)
                item.Button.IconResourceId = icon;
        }

        public void SetButton(int buttonId, bool enabled)
        {
            BradaviaBarItem item = GetItem(buttonId);
            if (item != null)
                item.Button.Enabled = enabled;
        }

        /// <summary>
        /// Visibility goes on the whole cell, so its margins and separators hide with the button,
        /// and Gone also frees the cell's space.
        /// </summary>
        public void SetButton(int buttonId, ViewStates visibility)
        {
            BradaviaBarItem item = GetItem(buttonId);
            if (item != null && item.Button.Parent != null && item.Button.Parent is RelativeLayout)
                ((RelativeLayout)item.Button.Parent).Visibility = visibility;
        }

        /// <summary>
        /// Switches between Visible and Gone, so a hidden separator takes no space; does nothing if
        /// AddSeparatorTop was never called for this item.
        /// </summary>
        public void SetSeparatorTop(int buttonId, bool visible)
        {
            BradaviaBarItem item = GetItem(buttonId);
            if (item != null && item.SeparatorTop != null)
            {
                if (visible == true)
                    item.SeparatorTop.Visibility = ViewStates.Visible;
                else
                    item.SeparatorTop.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// SeparatorBottom exists only when AddItem was asked for an automatic separator, so the
        /// last item of a list normally has none.
        /// </summary>
        public void SetSeparatorBottom(int buttonId, bool visible)
        {
            BradaviaBarItem item = GetItem(buttonId);
            if (item != null && item.SeparatorBottom != null)
            {
                if (visible == true)
                    item.SeparatorBottom.Visibility = ViewStates.Visible;
                else
                    item.SeparatorBottom.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Linear scan in list order; returns the first item with a matching Id, or null when none
        /// matches.
        /// </summary>
        protected BradaviaBarItem GetItem(int id)
        {
            BradaviaBarItem getItem = null;
            foreach (BradaviaBarItem item in m_Items)
            {
                if (item.Id == id)
                {
                    getItem = item;
                    break; // Trovato, esci dal ciclo
                }
            }

            return getItem;
        }
        //-------------------------------------------------------------------

        public void RegisterListener(IBradaviaSidebarListener listener)
        {
            // Only one listener is kept; registering another replaces it, and while one is set
            // OnItemClick is not raised.
            m_listener = listener;
        }

        public void UnRegisterListener()
        {
            this.m_listener = null;
        }
        //-------------------------------------------------------------------

        #region Overrides
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Applies the value to each button in m_Items, which covers only the last list
                // given to AddItems.
                base.Enabled = value;

                foreach (BradaviaBarItem item in m_Items)
                {
                    item.Button.Enabled = value;
                }
            }
        }
        #endregion
    }
}
