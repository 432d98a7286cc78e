/*
 * Shows a vertical, scrollable list of tab rows, each with an icon in its left third and a caption
 * in the right two thirds, and tracks one selected row by index. AddItem builds each row inside
 * the ScrollView's container and records it, with its optional separator, in m_Items; every row
 * uses this control as its click listener. OnClick maps the tapped row to its index and goes
 * through SelectedItemIndex, which repaints all rows only when the index changes.
 * SetBackgroundResources should come before selecting, because backgrounds are applied only during
 * that repaint.
 */
using System.Collections.Generic;

using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Bradavia.Components.Toolbar
{
    public class BradaviaTabButtonToolbar : LinearLayout, View.IOnClickListener
    {
        #region Events
        /// <summary>
        /// Receives the new index counted among rows only, not among container children.
        /// </summary>
        public delegate void BradaviaEventHandler_ChangeSelecedtItem(int itemIndex);
        public event BradaviaEventHandler_ChangeSelecedtItem OnChangeSelecedtItem;
        #endregion

        /// <summary>
        /// Pixel value used only when item_height is missing from the attrs passed to the
        /// two-argument constructor.
        /// </summary>
        private const int DEFAULT_ITEM_HEIGHT = 106;

        /// <summary>
        /// The ScrollView holds one vertical LinearLayout; rows and separators are both children of
        /// that container, so child positions differ from m_Items indexes.
        /// </summary>
        private ScrollView m_ScrollView;
        private LinearLayout m_ScrollContainer;

        /// <summary>
        /// Drawable resource ids applied on repaint: default for rows away from the selection, prev
        /// for the row above it, next for the row below it.
        /// </summary>
        private int m_defaultItemBackground;
        private int m_prevItemBackground;
        private int m_nextItemBackground;

        /// <summary>
        /// Only the two-argument constructor with non-null attrs sets this; otherwise it stays 0
        /// and AddItem gives rows that height.
        /// </summary>
        private int m_iItemHeight;

        /// <summary>
        /// -1 means no selection; rows get no background until the index first changes.
        /// </summary>
        private int m_iSelectedItemIndex = -1;
        private List<BradaviaTabButtonToolbarItem> m_Items;

        #region Inizializzazioni
        public BradaviaTabButtonToolbar(Context context) : base(context)
        {
            InitControl();
        }

        public BradaviaTabButtonToolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (attrs != null) {
                Android.Content.Res.TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.bradavia_tabbuttontoolbar, 0, 0);

                m_iItemHeight = a.GetDimensionPixelSize(Resource.Styleable.bradavia_tabbuttontoolbar_item_height, DEFAULT_ITEM_HEIGHT);

                a.Recycle();
            }

            InitControl();
        }

        /// <summary>
        /// This and the four-argument constructor don't read styled attributes.
        /// </summary>
        public BradaviaTabButtonToolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            InitControl();
        }

        public BradaviaTabButtonToolbar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            InitControl();
        }

        /// <summary>
        /// InitControl is not run here, so the scroll view, container and item list are not created
        /// on this path.
        /// </summary>
        public BradaviaTabButtonToolbar(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// A ScrollView hosts a single direct child, which is why rows go into m_ScrollContainer
        /// instead of the ScrollView.
        /// </summary>
        protected virtual void InitControl()
        {
            this.Orientation = Orientation.Vertical;

            m_ScrollView = new ScrollView(this.Context);
            LinearLayout.LayoutParams layScrollViewParam = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

            m_ScrollView.LayoutParameters = layScrollViewParam;
            this.AddView(m_ScrollView);

            // LinearLayout per contenere gli item
            m_ScrollContainer = new LinearLayout(this.Context);

            LinearLayout.LayoutParams layScrollViewContainerParam = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            m_ScrollContainer.LayoutParameters = layScrollViewContainerParam;
            m_ScrollContainer.Orientation = Orientation.Vertical;
            m_ScrollView.AddView(m_ScrollContainer);

            m_Items = new List<BradaviaTabButtonToolbarItem>();
        }
        #endregion

        //-------------------------------------------------------------------
        private class BradaviaTabButtonToolbarItem
        {
            internal string Caption;
            internal View View;
            internal View Separator;

            internal BradaviaTabButtonToolbarItem()
            {
                Caption = "";
                View = null;
                Separator = null;
            }
        }

        /// <summary>
        /// Only stores the ids; rows change on the next SelectedItemIndex change.
        /// </summary>
        public void SetBackgroundResources(int defaultItemBackground, int prevItemBackground, int nextItemBackground)
        {
            this.m_defaultItemBackground = defaultItemBackground;
            this.m_prevItemBackground = prevItemBackground;
            this.m_nextItemBackground = nextItemBackground;
        }

        public void AddItem(int icon, string caption, bool separator)
        {
            LinearLayout linearItem = new LinearLayout(this.Context);
            LinearLayout.LayoutParams layParam = new LinearLayout.LayoutParams(LayoutParams.MatchParent, this.m_iItemHeight);
            linearItem.LayoutParameters = layParam;
            linearItem.Orientation = Orientation.Horizontal;
            linearItem.SetGravity(GravityFlags.CenterVertical);
            // Blocking descendant focus keeps the row itself as the focus and click target rather
            // than its icon or caption.
            linearItem.DescendantFocusability = DescendantFocusability.BlockDescendants;
            // Every row shares this control as listener; OnClick tells them apart by comparing
            // against the stored rows.
            linearItem.SetOnClickListener(this);

            // Sezione icona a sinistra
            LinearLayout linearImageIcon = new LinearLayout(this.Context);
            // Zero width with weights 1 and 2 splits the row's width into one third for the icon
            // and two thirds for the caption.
            layParam = new LinearLayout.LayoutParams(0, LayoutParams.MatchParent);
            layParam.Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
            layParam.Weight = 1;
            linearImageIcon.LayoutParameters = layParam;
            linearImageIcon.SetGravity(GravityFlags.Right | GravityFlags.CenterVertical);

            ImageView imgIcon = new ImageView(this.Context);
            layParam = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            imgIcon.LayoutParameters = layParam;
            imgIcon.SetImageResource(icon);
            linearImageIcon.AddView(imgIcon);

            linearItem.AddView(linearImageIcon);

            // Sezione caption a destra
            TextView lbCaption = new TextView(this.Context, null, Resource.Attribute.bradavia_tabbuttontoolbar_text_style);
            layParam = new LinearLayout.LayoutParams(0, LayoutParams.MatchParent);
            layParam.Gravity = GravityFlags.CenterVertical;
            layParam.Weight = 2;
            // An 8 dp gap, converted to pixels, separates the caption from the icon section.
            layParam.SetMargins(Bradavia.Core.Droid.Graphic.BradaviaDisplayConverter.DPToPixel(this.Context, 8), 0, 0, 0);
            lbCaption.LayoutParameters = layParam;
            lbCaption.Text = caption;
            lbCaption.Gravity = GravityFlags.CenterVertical;

            linearItem.AddView(lbCaption);

            BradaviaTabButtonToolbarItem newItem = new BradaviaTabButtonToolbarItem();
            newItem.Caption = caption;
            newItem.View = linearItem;

            this.m_ScrollContainer.AddView(linearItem);

            // The separator is added right after its row, so it sits below that row and the
            // repaint toggles its visibility.
            if (separator) {
                BradaviaSeparator separatorItem = new BradaviaSeparator(this.Context, BradaviaSeparator.BradaviaSeparatorOriantation.orizontal, 1, Android.Graphics.Color.Argb(255, 163, 163, 163), 0);
                newItem.Separator = separatorItem;
                this.m_ScrollContainer.AddView(separatorItem);
            }

            // Rows are appended in call order, so a row's position in m_Items is its tab index.
            m_Items.Add(newItem);
        }
        //-------------------------------------------------------------------

        #region Gestione eventi
        public void OnClick(View v)
        {
            // Clicking the already selected row does nothing; otherwise the setter repaints and
            // the event fires with the new index. Setting SelectedItemIndex from code does not
            // fire the event.
            for (int i = 0; i < m_Items.Count; i++) {
                if (m_Items[i].View == v) {
                    if (this.SelectedItemIndex == i)
                        break;
                        
                    this.SelectedItemIndex = i;

                    if (OnChangeSelecedtItem != null)
                        OnChangeSelecedtItem(SelectedItemIndex);

                    break;
                }
            }
        }
        #endregion
        //-------------------------------------------------------------------

        #region Utilità
        private void SetSelectedItemIndex()
        {
            // Each row's background is cleared first, then set by distance from the selection.
            // With four rows and index 2: row 0 default with separator, row 1 prev with separator
            // hidden, row 2 transparent with separator hidden, row 3 next with separator shown, so
            // no line sits directly above or below the selected row.
            for (int i = 0; i < m_Items.Count; i++) {
                m_Items[i].View.SetBackgroundResource(0);
                if (i == m_iSelectedItemIndex) {
                    m_Items[i].View.SetBackgroundColor(Android.Graphics.Color.Transparent);
                    if (m_Items[i].Separator != null)
                        m_Items[i].Separator.Visibility = ViewStates.Gone;
                }
                else if (i == m_iSelectedItemIndex - 1) {
                    m_Items[i].View.SetBackgroundResource(m_prevItemBackground);
                    if (m_Items[i].Separator != null)
                        m_Items[i].Separator.Visibility = ViewStates.Gone;
                }
                else if (i == m_iSelectedItemIndex + 1) {
                    m_Items[i].View.SetBackgroundResource(m_nextItemBackground);
                    if (m_Items[i].Separator != null)
                        m_Items[i].Separator.Visibility = ViewStates.Visible;
                }
                else {
                    m_Items[i].View.SetBackgroundResource(m_defaultItemBackground);
                    if (m_Items[i].Separator != null)
                        m_Items[i].Separator.Visibility = ViewStates.Visible;
                }
            }
        }
        #endregion
        //-------------------------------------------------------------------

        #region PROPERTIES
        public int SelectedItemIndex
        {
            get {
                return m_iSelectedItemIndex;
            }
            set {
                // No range check; any int is stored. Assigning the current value skips the
                // repaint.
                if (this.m_iSelectedItemIndex != value) {
                    this.m_iSelectedItemIndex = value;
                    SetSelectedItemIndex();
                }
            }
        }
        #endregion
    }
}
