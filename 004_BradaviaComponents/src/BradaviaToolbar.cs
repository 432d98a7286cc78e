/*
 * Builds an application toolbar in code: a weighted RelativeLayout fills the bar and holds a
 * centred title area, a left-aligned navigation group (menu, separator, back, undo, redo) and an
 * empty right-aligned status group. The static ThemeMode is read while the views are created, to
 * pick dark or light icons and the separator color, so it must be set before a toolbar is
 * constructed. Public properties change visibility, icons and title text. Clicks on menu, back and
 * a link-style title go to a single registered listener, filtered through the shared
 * BradaviaClickHelper debounce.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Buttons;
using Bradavia.Components.Theme;
using Bradavia.Components.Utils;
using Bradavia.Core.Droid.Graphic;
using System.Collections.Generic;

namespace Bradavia.Components
{
    public class BradaviaToolbar : LinearLayout, IBradaviaTheme
    {
        #region Public Static

        /// <summary>
        /// Static and shared by every toolbar; SetTheme on any instance changes it for all of them,
        /// but only views created or given new icons afterwards use the new mode.
        /// </summary>
        public static BradaviaThemeMode ThemeMode;

        #endregion Public Static

        #region Private Const

        private const short MAX_TITLE_LENGTH = 40;

        #endregion Private Const

        #region Private Members

        /// <summary>
        /// Kept for creating child views after construction; InitControl sets it before any Create
        /// method runs.
        /// </summary>
        private Context m_context;
        private Color m_sepColor;
        /// <summary>
        /// Starts as Hamburger; SetMenuActionStatus maps it to the menu button's icon and
        /// visibility.
        /// </summary>
        private BradaviaMenuActionStatus m_MenuActionStatus;

        // Containers
        private LinearLayout m_Navigation_Container;

        /// <summary>
        /// Holds every other container: the title views, the navigation group and the status group
        /// are all children of this RelativeLayout.
        /// </summary>
        private RelativeLayout m_Title_Container;
        private LinearLayout m_Notification_Container;

        // controls
        private ImageButton m_MenuActionButton;

        private ImageButton m_BackActionButton;
        private BradaviaImageButton m_UndoButton;
        private BradaviaImageButton m_RedoButton;
        private BradaviaSeparator sepMenu;
        private ImageView m_TitleLogo;
        private TextView m_Title;
        private TextView m_SubTitle;
        /// <summary>
        /// Starts as Icon, so a new toolbar shows the logo and hides both text lines.
        /// </summary>
        private BradaviaToolbarTitleType m_TitleType;
        private List<BradaviaSeparator> m_StatusSeparators;
        private List<BradaviaStatusItem> m_StatusItemList;

        // Listener
        private IBradaviaToolbarListener m_ToolbarListener;

        #endregion Private Members

        #region Constructor

        public BradaviaToolbar(Context context) : base(context)
        {
            InitControl(context);
        }

        public BradaviaToolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitControl(context);
        }

        /// <summary>
        /// Wraps an existing Java peer and runs no InitControl, so this constructor creates no
        /// child views or lists.
        /// </summary>
        public BradaviaToolbar(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion Constructor

        #region Graphic Methods

        public virtual void InitControl(Context context)
        {
            // The click debounce is restarted here, so a listener click less than 500 ms after any
            // toolbar is built is rejected, unless it falls in the same millisecond.
            m_context = context;

            //inits
            BradaviaClickHelper.Init();

            m_MenuActionStatus = BradaviaMenuActionStatus.Hamburger;
            m_TitleType = BradaviaToolbarTitleType.Icon;
            m_StatusSeparators = new List<BradaviaSeparator>();
            m_StatusItemList = new List<BradaviaStatusItem>();
            Orientation = Orientation.Horizontal;

            // Separator gray is RGB 210 by default and a darker 177 in light mode, both fully
            // opaque.
            m_sepColor = Color.Argb(255, 210, 210, 210);
            if (ThemeMode == BradaviaThemeMode.LightMode)
                m_sepColor = Color.Argb(255, 177, 177, 177);

            //Create the Toolbar Containers
            CreateContainers();
        }

        private void CreateContainers()
        {
            // The title container must come first, because the navigation and status containers
            // are added into it; adding them after the title views also places them later in child
            // order, so they draw over the centred title where they overlap.
            CreateTitleContainer();

            CreateNavigationContainer();

            CreateStatusContainer();
        }

        private void CreateNavigationContainer()
        {
            // RelativeLayout params are needed because the parent is m_Title_Container; the rule
            // pins the group to the left edge.
            RelativeLayout.LayoutParams navParam = new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent);
            navParam.AddRule(LayoutRules.AlignParentLeft);

            m_Navigation_Container = new LinearLayout(m_context);
            m_Navigation_Container.LayoutParameters = navParam;
            m_Navigation_Container.Orientation = Orientation.Horizontal;
            m_Navigation_Container.SetGravity(GravityFlags.CenterVertical);
            m_Navigation_Container.Id = GenerateViewId();
            m_Title_Container.AddView(m_Navigation_Container);

            //create the menu and back action elements
            CreateMenuActionButton();
            // Back, undo and redo follow the menu button and its separator in the row, in the
            // order of these calls.
            CreateBackActionButton();
            CreateUndoRedoButtons();
        }

        /// <summary>
        /// Shows the separator after the menu button only while back or undo is visible; redo
        /// visibility is not consulted. Both start visible, so the separator shows until a setter
        /// hides them.
        /// </summary>
        private void SetSeparator()
        {
            if (m_BackActionButton.Visibility == ViewStates.Visible || m_UndoButton.Visibility == ViewStates.Visible)
            {
                sepMenu.Visibility = ViewStates.Visible;
            }
            else
            {
                sepMenu.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Creates the menu button and, right after it, a vertical separator 2 pixels thick, inset
        /// 12 dp top and bottom and 7 dp on each side, with those insets converted to pixels
        /// through DPToPixel.
        /// </summary>
        private void CreateMenuActionButton()
        {
            //Setup the menu button
            m_MenuActionButton = new ImageButton(Context, null, Resource.Attribute.bradavia_applicationbar_button_style);
            LinearLayout.LayoutParams btnMenuParams = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            m_MenuActionButton.LayoutParameters = btnMenuParams;
            m_MenuActionButton.Clickable = true;

            // Applies the initial Hamburger status, which picks the white or black icon from
            // ThemeMode as it is at this moment.
            SetMenuActionStatus();

            //handle the click event
            m_MenuActionButton.Click += MenuActionButton_Click;

            //set the button in the View Group
            m_Navigation_Container.AddView(m_MenuActionButton);

            //instantiate the toolbar splitter
            sepMenu = new BradaviaSeparator(m_context, BradaviaSeparator.BradaviaSeparatorOriantation.vertical, 2, m_sepColor, BradaviaDisplayConverter.DPToPixel(m_context, 12), BradaviaDisplayConverter.DPToPixel(m_context, 12), BradaviaDisplayConverter.DPToPixel(m_context, 7), BradaviaDisplayConverter.DPToPixel(m_context, 7));

            //set the splitter in the view group
            m_Navigation_Container.AddView(sepMenu);
        }

        /// <summary>
        /// Maps m_MenuActionStatus onto the menu button; any value outside the three handled cases
        /// leaves the button unchanged.
        /// </summary>
        private void SetMenuActionStatus()
        {
            switch (m_MenuActionStatus)
            {
                default:
                    break;

                case BradaviaMenuActionStatus.None:
                    // Invisible rather than Gone keeps the button's space, so the separator and
                    // back button do not shift left.
                    m_MenuActionButton.Visibility = ViewStates.Invisible;
                    break;

                case BradaviaMenuActionStatus.Hamburger:
                    m_MenuActionButton.Visibility = ViewStates.Visible;

                    if (ThemeMode == BradaviaThemeMode.DarkMode)
                        m_MenuActionButton.SetImageResource(Resource.Drawable.bradavia_ic_components_hamburger_white);
                    else
                        m_MenuActionButton.SetImageResource(Resource.Drawable.bradavia_ic_components_hamburger_black);

                    break;

                case BradaviaMenuActionStatus.Close:
                    m_MenuActionButton.Visibility = ViewStates.Visible;
                    // The close icon is the same in both theme modes.
                    m_MenuActionButton.SetImageResource(Resource.Drawable.bradavia_ic_components_close);
                    break;
            }
        }

        private void CreateBackActionButton()
        {
            //set the back button
            m_BackActionButton = new ImageButton(Context, null, Resource.Attribute.bradavia_applicationbar_button_style);
            LinearLayout.LayoutParams btnBackParams = new LinearLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            m_BackActionButton.LayoutParameters = btnBackParams;

            // The back icon is chosen once from ThemeMode; changing the theme later does not
            // replace it.
            if (ThemeMode == BradaviaThemeMode.DarkMode)
                m_BackActionButton.SetImageResource(Resource.Drawable.bradavia_ic_components_back_white);
            else
                m_BackActionButton.SetImageResource(Resource.Drawable.bradavia_ic_components_back_black);

            //handle the click event
            m_BackActionButton.Click += BackActionButton_Click;

            //set the button in the View Group
            m_Navigation_Container.AddView(m_BackActionButton);
        }

        private void CreateUndoRedoButtons()
        {
            //Setup the Undo button
            m_UndoButton = new BradaviaImageButton(Context, null, Resource.Attribute.bradavia_applicationbar_button_style);
            // The 84 x 84 size is passed in raw pixels, while the redo margin below goes through
            // DPToPixel.
            LinearLayout.LayoutParams btnUndoParams = new LinearLayout.LayoutParams(84, 84);
            m_UndoButton.LayoutParameters = btnUndoParams;

            m_UndoButton.SetTextMargin(0);
            if (ThemeMode == BradaviaThemeMode.DarkMode)
                m_UndoButton.IconResourceId = Resource.Drawable.bradavia_ic_components_undo_white;
            else
                m_UndoButton.IconResourceId = Resource.Drawable.bradavia_ic_components_undo_black;

            TypedValue attr = new TypedValue();
            // The undo label's text appearance and font padding change only when the theme
            // resolves the style attribute.
            if (m_context.Theme.ResolveAttribute(Resource.Attribute.bradavia_applicationbar_button_style, attr, true))
            {
                m_UndoButton.Label.SetTextAppearance(attr.Data);
                m_UndoButton.Label.SetIncludeFontPadding(false);
            }

            m_UndoButton.Label.Text = "Undo";
            m_UndoButton.Enabled = true;

            //Setup the RedoButton
            m_RedoButton = new BradaviaImageButton(Context, null, Resource.Attribute.bradavia_applicationbar_button_style);
            int leftMarginConverted = BradaviaDisplayConverter.DPToPixel(m_context, 16);
            btnUndoParams = new LinearLayout.LayoutParams(84, 84);
            btnUndoParams.SetMargins(leftMarginConverted, 0, 0, 0);
            m_RedoButton.LayoutParameters = btnUndoParams;

            m_RedoButton.SetTextMargin(0);
            if (ThemeMode == BradaviaThemeMode.DarkMode)
                m_RedoButton.IconResourceId = Resource.Drawable.bradavia_ic_components_redo_white;
            else
                m_RedoButton.IconResourceId = Resource.Drawable.bradavia_ic_components_redo_black;

            // Reuses the TypedValue resolved for the undo button, so both labels get the same
            // appearance data.
            m_RedoButton.Label.SetTextAppearance(attr.Data);
            m_RedoButton.Label.SetIncludeFontPadding(false);
            m_RedoButton.Label.Text = "Redo";
            m_RedoButton.Enabled = true;

            // Undo and redo are added after the back button, to its right.
            m_Navigation_Container.AddView(m_UndoButton);
            m_Navigation_Container.AddView(m_RedoButton);
        }

        private void CreateTitleContainer()
        {
            // Width 0 with weight 1 lets this container take the whole width of the horizontal
            // toolbar, since it is the toolbar's only direct child.
            LinearLayout.LayoutParams layParams = new LinearLayout.LayoutParams(0, LayoutParams.MatchParent);
            layParams.Weight = 1;

            //Setup the title container
            m_Title_Container = new RelativeLayout(m_context);
            m_Title_Container.LayoutParameters = layParams;
            this.AddView(m_Title_Container);

            //create title elements and the relative visibility
            CreateTitleLogo();
            CreateTitleText();
            // Applies the initial Icon type now that both the logo and the text views exist, since
            // SetTitleType dereferences both.
            SetTitleType();
        }

        private void CreateTitleLogo()
        {
            RelativeLayout.LayoutParams layParams = new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent);
            // Centred in the container and as tall as the bar.
            layParams.AddRule(LayoutRules.CenterInParent);

            //Setup the title logo
            m_TitleLogo = new ImageView(Context, null, Resource.Attribute.bradavia_applicationbar_titleLogo_style);
            m_TitleLogo.LayoutParameters = layParams;

            m_Title_Container.AddView(m_TitleLogo);
        }

        private void CreateTitleText()
        {
            // The text box has a fixed width of 352 dp and is centred, so the single-line title
            // and subtitle stay within that width whatever the bar's size.
            int dp352 = BradaviaDisplayConverter.DPToPixel(m_context, 352);

            RelativeLayout.LayoutParams layParams = new RelativeLayout.LayoutParams(dp352, LayoutParams.MatchParent);
            layParams.AddRule(LayoutRules.CenterInParent);

            //Setup the title text
            LinearLayout llTitle = new LinearLayout(m_context);
            llTitle.Orientation = Orientation.Vertical;
            llTitle.LayoutParameters = layParams;
            llTitle.SetGravity(GravityFlags.CenterVertical);

            m_Title = new TextView(Context, null, Resource.Attribute.bradavia_applicationbar_titleText_style);
            m_Title.Gravity = GravityFlags.Center;
            m_Title.Text = "";
            m_Title.SetSingleLine(true);
            llTitle.AddView(m_Title);

            m_SubTitle = new TextView(Context, null, Resource.Attribute.bradavia_applicationbar_subtitleText_style);
            m_SubTitle.Gravity = GravityFlags.Center;
            m_SubTitle.Text = "";
            m_SubTitle.SetSingleLine(true);
            // The subtitle starts collapsed; it appears when SubTitle is set to non-empty text, or
            // when SetTitleType runs with text already present.
            m_SubTitle.Visibility = ViewStates.Gone;
            llTitle.AddView(m_SubTitle);

            // The click is attached to the whole title box, not to the text views alone.
            llTitle.Click += Title_Click;

            m_Title_Container.AddView(llTitle);
        }

        /// <summary>
        /// Reports a title click only in TextLink mode, with a listener registered and the debounce
        /// allowing it; the listener check comes first, so without a listener no debounce time is
        /// consumed.
        /// </summary>
        private void Title_Click(object sender, System.EventArgs e)
        {
            if (m_TitleType == BradaviaToolbarTitleType.TextLink)
            {
                if (m_ToolbarListener != null)
                {
                    if (BradaviaClickHelper.CanClick())
                        m_ToolbarListener.OnTitleClick();
                }
            }
        }

        /// <summary>
        /// Applies m_TitleType to visibility and underline; values outside the handled cases leave
        /// the views as they are.
        /// </summary>
        private void SetTitleType()
        {
            switch (m_TitleType)
            {
                default:
                    break;

                case BradaviaToolbarTitleType.TextLink:
                    // The net effect is that the underline flag is set while all other paint flags
                    // are kept.
                    m_Title.PaintFlags &= ~PaintFlags.UnderlineText;
                    m_Title.PaintFlags |= PaintFlags.UnderlineText;
                    m_TitleLogo.Visibility = ViewStates.Gone;
                    m_Title.Visibility = ViewStates.Visible;
                    // As in the SubTitle setter, an empty subtitle stays collapsed.
                    m_SubTitle.Visibility = (m_SubTitle.Text.Length > 0) ? ViewStates.Visible : ViewStates.Gone;
                    break;

                case BradaviaToolbarTitleType.Text:
                // ApplicationVersion is displayed exactly like plain Text here.
                case BradaviaToolbarTitleType.ApplicationVersion:
                    m_Title.PaintFlags &= ~PaintFlags.UnderlineText;
                    m_TitleLogo.Visibility = ViewStates.Gone;
                    m_Title.Visibility = ViewStates.Visible;
                    m_SubTitle.Visibility = (m_SubTitle.Text.Length > 0) ? ViewStates.Visible : ViewStates.Gone;
                    break;

                // Icon mode does not touch the underline flag, so the flag stays as the previous
                // type left it.
                case BradaviaToolbarTitleType.Icon:
                    m_Title.Visibility = ViewStates.Gone;
                    m_TitleLogo.Visibility = ViewStates.Visible;
                    m_SubTitle.Visibility = ViewStates.Gone;
                    break;
            }
        }

        private void CreateStatusContainer()
        {
            RelativeLayout.LayoutParams layParams = new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent);
            // Pins the status group to the right edge; no items are added to it in this class.
            layParams.AddRule(LayoutRules.AlignParentRight);

            //Setup the notification container
            m_Notification_Container = new LinearLayout(m_context);
            m_Notification_Container.LayoutParameters = layParams;
            m_Notification_Container.Orientation = Orientation.Horizontal;
            m_Notification_Container.SetGravity(GravityFlags.CenterVertical);
            m_Notification_Container.Id = GenerateViewId();

            m_Title_Container.AddView(m_Notification_Container);
        }

        #endregion Graphic Methods

        #region Public Methods

        /// <summary>
        /// Only one listener is kept; registering another replaces the previous one.
        /// </summary>
        public void RegisterListener(IBradaviaToolbarListener listener)
        {
            m_ToolbarListener = listener;
        }

        public void UnRegisterListener()
        {
            m_ToolbarListener = null;
        }

        #endregion Public Methods

        #region Event Handlers

        /// <summary>
        /// Passes the current status so the listener can tell a hamburger press from a close press.
        /// </summary>
        private void MenuActionButton_Click(object sender, System.EventArgs e)
        {
            if (m_ToolbarListener != null)
            {
                if (BradaviaClickHelper.CanClick())
                    m_ToolbarListener.OnMenuActionClick(m_MenuActionStatus);
            }
        }

        private void BackActionButton_Click(object sender, System.EventArgs e)
        {
            if (m_ToolbarListener != null)
            {
                if (BradaviaClickHelper.CanClick())
                    m_ToolbarListener.OnBackActionClick();
            }
        }

        #endregion Event Handlers

        #region Public Properties

        public BradaviaMenuActionStatus MenuActionStatus
        {
            get
            {
                return m_MenuActionStatus;
            }
            set
            {
                // Only a change triggers SetMenuActionStatus, so reassigning the same value does
                // not reload the icon, even after SetTheme.
                if (m_MenuActionStatus != value)
                {
                    m_MenuActionStatus = value;
                    SetMenuActionStatus();
                }
            }
        }

        public bool BackActionVisible
        {
            get
            {
                bool result = false;

                // Reports false when the back button has not been created, as with the Java-peer
                // constructor.
                if (m_BackActionButton != null)
                    result = (m_BackActionButton.Visibility == ViewStates.Visible);

                return result;
            }
            set
            {
                if (m_BackActionButton != null)
                {
                    if (value)
                        m_BackActionButton.Visibility = ViewStates.Visible;
                    else
                        m_BackActionButton.Visibility = ViewStates.Gone;
                    // The menu separator follows back and undo visibility, so it is recomputed
                    // after each change.
                    SetSeparator();
                }
            }
        }

        public BradaviaToolbarTitleType TitleType
        {
            get
            {
                return m_TitleType;
            }
            set
            {
                // Setting the current value again does nothing, because SetTitleType runs only on
                // a change.
                if (m_TitleType != value)
                {
                    m_TitleType = value;
                    SetTitleType();
                }
            }
        }

        public string Title
        {
            get
            {
                return m_Title.Text;
            }
            set
            {
                m_Title.Text = value;
            }
        }

        public string SubTitle
        {
            get
            {
                return m_SubTitle.Text;
            }
            set
            {
                m_SubTitle.Text = value;
                // Visibility follows only the text length, whatever the TitleType; an empty string
                // collapses the subtitle.
                m_SubTitle.Visibility = (m_SubTitle.Text.Length > 0) ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public bool UndoVisible
        {
            get
            {
                return m_UndoButton.Visibility == ViewStates.Visible;
            }
            set
            {
                if (value)
                {
                    m_UndoButton.Visibility = ViewStates.Visible;
                }
                else
                {
                    m_UndoButton.Visibility = ViewStates.Gone;
                }
                // Undo affects the separator; RedoVisible below does not call SetSeparator.
                SetSeparator();
            }
        }

        public bool RedoVisible
        {
            get
            {
                return m_RedoButton.Visibility == ViewStates.Visible;
            }
            set
            {
                if (value)
                {
                    m_RedoButton.Visibility = ViewStates.Visible;
                }
                else
                {
                    m_RedoButton.Visibility = ViewStates.Gone;
                }
            }
        }

        #endregion Public Properties


        /// <summary>
        /// Only writes the shared static; this call redraws no existing icon or color.
        /// </summary>
        public void SetTheme(BradaviaThemeMode mode)
        {
            ThemeMode = mode;
        }
    }
}
