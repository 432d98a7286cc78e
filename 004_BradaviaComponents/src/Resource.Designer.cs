#pragma warning disable 1591

namespace Bradavia.Components
{
	public partial class Resource
	{
		
		public partial class Attribute
		{
			
			// aapt resource value: 0x7f011000
			public static int bradavia_applicationbar_button_style = 2130776064;
			
			// aapt resource value: 0x7f011001
			public static int bradavia_applicationbar_statusbutton_style = 2130776065;
			
			// aapt resource value: 0x7f011002
			public static int bradavia_applicationbar_subtitleText_style = 2130776066;
			
			// aapt resource value: 0x7f011003
			public static int bradavia_applicationbar_titleLogo_style = 2130776067;
			
			// aapt resource value: 0x7f011004
			public static int bradavia_applicationbar_titleText_style = 2130776068;
			
			// aapt resource value: 0x7f011005
			public static int bradavia_groupbuttons_button_style = 2130776069;
			
			// aapt resource value: 0x7f011006
			public static int bradavia_groupbuttons_buttonlarge_style = 2130776070;
			
			// aapt resource value: 0x7f011007
			public static int bradavia_groupbuttons_checkedbutton_style = 2130776071;
			
			// aapt resource value: 0x7f011008
			public static int bradavia_sidebar_item_style = 2130776072;
			
			// aapt resource value: 0x7f011009
			public static int bradavia_tabbuttontoolbar_text_style = 2130776073;
			
			// aapt resource value: 0x7f01100a
			public static int bradavia_tilebutton_text_style = 2130776074;
			
			// aapt resource value: 0x7f01100b
			public static int button_width = 2130776075;
			
			// aapt resource value: 0x7f01100c
			public static int button_height = 2130776076;
			
			// aapt resource value: 0x7f01100d
			public static int selected_bg_resource = 2130776077;
			
			// aapt resource value: 0x7f01100e
			public static int button_bg_resource = 2130776078;
			
			// aapt resource value: 0x7f01100f
			public static int image_padding = 2130776079;
			
			// aapt resource value: 0x7f011010
			public static int type = 2130776080;
			
			// aapt resource value: 0x7f011011
			public static int color = 2130776081;
			
			// aapt resource value: 0x7f011012
			public static int size = 2130776082;
			
			// aapt resource value: 0x7f011013
			public static int item_size = 2130776083;
			
			// aapt resource value: 0x7f011014
			public static int border_size = 2130776084;
			
			// aapt resource value: 0x7f011015
			public static int orientation = 2130776085;
			
			// aapt resource value: 0x7f011016
			public static int @checked = 2130776086;
			
			// aapt resource value: 0x7f011017
			public static int image_resource_on = 2130776087;
			
			// aapt resource value: 0x7f011018
			public static int image_resource_off = 2130776088;
			
			// aapt resource value: 0x7f011019
			public static int item_height = 2130776089;
			
			// aapt resource value: 0x7f01101a
			public static int top_background = 2130776090;
			
			// aapt resource value: 0x7f01101b
			public static int bottom_background = 2130776091;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Dimension
		{
			
			// aapt resource value: 0x7f051000
			public static int bradavia_dialog_height_large = 2131038208;
			
			// aapt resource value: 0x7f051001
			public static int bradavia_dialog_height_small = 2131038209;
			
			// aapt resource value: 0x7f051002
			public static int bradavia_dialog_width_large = 2131038210;
			
			// aapt resource value: 0x7f051003
			public static int bradavia_dialogselection_height = 2131038211;
			
			// aapt resource value: 0x7f051004
			public static int bradavia_dialogselection_width = 2131038212;
			
			// aapt resource value: 0x7f051005
			public static int bradavia_tilebutton_icon_margin_top = 2131038213;
			
			// aapt resource value: 0x7f051006
			public static int bradavia_tilebutton_text_height = 2131038214;
			
			// aapt resource value: 0x7f051007
			public static int bradavia_tilebutton_text_margin_top = 2131038215;
			
			// aapt resource value: 0x7f051008
			public static int bradavia_togglebutton_size = 2131038216;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f021000
			public static int bradavia_ic_components_back_black = 2130841600;
			
			// aapt resource value: 0x7f021001
			public static int bradavia_ic_components_back_white = 2130841601;
			
			// aapt resource value: 0x7f021002
			public static int bradavia_ic_components_close = 2130841602;
			
			// aapt resource value: 0x7f021003
			public static int bradavia_ic_components_hamburger_black = 2130841603;
			
			// aapt resource value: 0x7f021004
			public static int bradavia_ic_components_hamburger_white = 2130841604;
			
			// aapt resource value: 0x7f021005
			public static int bradavia_ic_components_input_warning = 2130841605;
			
			// aapt resource value: 0x7f021006
			public static int bradavia_ic_components_redo_black = 2130841606;
			
			// aapt resource value: 0x7f021007
			public static int bradavia_ic_components_redo_white = 2130841607;
			
			// aapt resource value: 0x7f021008
			public static int bradavia_ic_components_undo_black = 2130841608;
			
			// aapt resource value: 0x7f021009
			public static int bradavia_ic_components_undo_white = 2130841609;
			
			// aapt resource value: 0x7f02100a
			public static int bradavia_ic_dialog_info_error = 2130841610;
			
			// aapt resource value: 0x7f02100b
			public static int bradavia_ic_dialog_info_ok = 2130841611;
			
			// aapt resource value: 0x7f02100c
			public static int bradavia_ic_dialog_info_warning = 2130841612;
			
			// aapt resource value: 0x7f02100d
			public static int bradavia_ic_location = 2130841613;
			
			// aapt resource value: 0x7f02100e
			public static int bradavia_ic_notification_error = 2130841614;
			
			// aapt resource value: 0x7f02100f
			public static int bradavia_ic_notification_guidance = 2130841615;
			
			// aapt resource value: 0x7f021010
			public static int bradavia_ic_notification_ok = 2130841616;
			
			// aapt resource value: 0x7f021011
			public static int bradavia_ic_notification_warning = 2130841617;
			
			// aapt resource value: 0x7f021012
			public static int bradavia_ic_progress_failed = 2130841618;
			
			// aapt resource value: 0x7f021013
			public static int bradavia_ic_progress_ok = 2130841619;
			
			// aapt resource value: 0x7f021014
			public static int bradavia_notification_bg_error = 2130841620;
			
			// aapt resource value: 0x7f021015
			public static int bradavia_notification_bg_guidance = 2130841621;
			
			// aapt resource value: 0x7f021016
			public static int bradavia_notification_bg_ok = 2130841622;
			
			// aapt resource value: 0x7f021017
			public static int bradavia_notification_bg_warning = 2130841623;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f061000
			public static int ListProgress = 2131103744;
			
			// aapt resource value: 0x7f061001
			public static int bradavia_imagebutton_container = 2131103745;
			
			// aapt resource value: 0x7f061002
			public static int bradavia_imagebutton_imageview = 2131103746;
			
			// aapt resource value: 0x7f061003
			public static int bradavia_imagebutton_textview = 2131103747;
			
			// aapt resource value: 0x7f061004
			public static int bradavia_imgInfo = 2131103748;
			
			// aapt resource value: 0x7f061005
			public static int hxctdialog_Image = 2131103749;
			
			// aapt resource value: 0x7f061006
			public static int hxctdialog_button1 = 2131103750;
			
			// aapt resource value: 0x7f061007
			public static int hxctdialog_button2 = 2131103751;
			
			// aapt resource value: 0x7f061008
			public static int hxctdialog_button3 = 2131103752;
			
			// aapt resource value: 0x7f061009
			public static int hxctdialog_buttonClose = 2131103753;
			
			// aapt resource value: 0x7f06100a
			public static int hxctdialog_message = 2131103754;
			
			// aapt resource value: 0x7f06100b
			public static int hxctdialog_progress = 2131103755;
			
			// aapt resource value: 0x7f06100c
			public static int hxctdialog_title = 2131103756;
			
			// aapt resource value: 0x7f06100d
			public static int hxctlytInput = 2131103757;
			
			// aapt resource value: 0x7f06100e
			public static int hxctwzrdialog_buttonBack = 2131103758;
			
			// aapt resource value: 0x7f06100f
			public static int hxctwzrdialog_buttonNext = 2131103759;
			
			// aapt resource value: 0x7f061010
			public static int hxctwzrdialog_indicator = 2131103760;
			
			// aapt resource value: 0x7f061011
			public static int imageView1 = 2131103761;
			
			// aapt resource value: 0x7f061012
			public static int imgNotify = 2131103762;
			
			// aapt resource value: 0x7f061013
			public static int imgProgress = 2131103763;
			
			// aapt resource value: 0x7f061014
			public static int lbGroupTitle = 2131103764;
			
			// aapt resource value: 0x7f061015
			public static int lbNotify = 2131103765;
			
			// aapt resource value: 0x7f061016
			public static int lbProgress = 2131103766;
			
			// aapt resource value: 0x7f061017
			public static int lbProgressItem = 2131103767;
			
			// aapt resource value: 0x7f061018
			public static int lbToast = 2131103768;
			
			// aapt resource value: 0x7f061019
			public static int listSelection = 2131103769;
			
			// aapt resource value: 0x7f06101a
			public static int lytDialogBottom = 2131103770;
			
			// aapt resource value: 0x7f06101b
			public static int lytItemsContainer = 2131103771;
			
			// aapt resource value: 0x7f06101c
			public static int lytNotification = 2131103772;
			
			// aapt resource value: 0x7f06101d
			public static int lytSeparatorBottomContainer = 2131103773;
			
			// aapt resource value: 0x7f06101e
			public static int lytSeparatorTopContainer = 2131103774;
			
			// aapt resource value: 0x7f06101f
			public static int lyt_Buttons = 2131103775;
			
			// aapt resource value: 0x7f061020
			public static int textView1 = 2131103776;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f031000
			public static int bradavia_lyt_dialog = 2130907136;
			
			// aapt resource value: 0x7f031001
			public static int bradavia_lyt_dialog_keyboard = 2130907137;
			
			// aapt resource value: 0x7f031002
			public static int bradavia_lyt_dialog_multiprogress = 2130907138;
			
			// aapt resource value: 0x7f031003
			public static int bradavia_lyt_dialog_multiprogress_row = 2130907139;
			
			// aapt resource value: 0x7f031004
			public static int bradavia_lyt_dialog_progress = 2130907140;
			
			// aapt resource value: 0x7f031005
			public static int bradavia_lyt_dialog_selection = 2130907141;
			
			// aapt resource value: 0x7f031006
			public static int bradavia_lyt_dialog_selection_item = 2130907142;
			
			// aapt resource value: 0x7f031007
			public static int bradavia_lyt_dialog_selection_item_small = 2130907143;
			
			// aapt resource value: 0x7f031008
			public static int bradavia_lyt_groupbuttons = 2130907144;
			
			// aapt resource value: 0x7f031009
			public static int bradavia_lyt_imagebutton = 2130907145;
			
			// aapt resource value: 0x7f03100a
			public static int bradavia_lyt_notification = 2130907146;
			
			// aapt resource value: 0x7f03100b
			public static int bradavia_lyt_toast = 2130907147;
			
			// aapt resource value: 0x7f03100c
			public static int bradavia_lyt_wizarddialog = 2130907148;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f071000
			public static int BradaviaButton = 2131169280;
			
			// aapt resource value: 0x7f071001
			public static int BradaviaDialog = 2131169281;
			
			// aapt resource value: 0x7f071002
			public static int BradaviaLogo = 2131169282;
			
			// aapt resource value: 0x7f071003
			public static int BradaviaText = 2131169283;
			
			// aapt resource value: 0x7f071004
			public static int BradaviaTheme = 2131169284;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Styleable
		{
			
			public static int[] bradavia_groupbuttons = new int[] {
					0x7f01100b, 0x7f01100c, 0x7f01100d, 0x7f01100e};
			
			// aapt resource value: 0
			public static int bradavia_groupbuttons_button_width = 0;
			
			// aapt resource value: 1
			public static int bradavia_groupbuttons_button_height = 1;
			
			// aapt resource value: 2
			public static int bradavia_groupbuttons_selected_bg_resource = 2;
			
			// aapt resource value: 3
			public static int bradavia_groupbuttons_button_bg_resource = 3;
			
			public static int[] bradavia_imagebutton = new int[] {
					0x7f01100f};
			
			// aapt resource value: 0
			public static int bradavia_imagebutton_image_padding = 0;
			
			public static int[] bradavia_separator = new int[] {
					0x7f011010, 0x7f011011, 0x7f011012};
			
			// aapt resource value: 0
			public static int bradavia_separator_type = 0;
			
			// aapt resource value: 1
			public static int bradavia_separator_color = 1;
			
			// aapt resource value: 2
			public static int bradavia_separator_size = 2;
			
			public static int[] bradavia_sidebar = new int[] {
					0x7f011013, 0x7f011014, 0x7f011015};
			
			// aapt resource value: 0
			public static int bradavia_sidebar_item_size = 0;
			
			// aapt resource value: 1
			public static int bradavia_sidebar_border_size = 1;
			
			// aapt resource value: 2
			public static int bradavia_sidebar_orientation = 2;
			
			public static int[] bradavia_switchbutton = new int[] {
					0x7f011016, 0x7f011017, 0x7f011018};
			
			// aapt resource value: 0
			public static int bradavia_switchbutton_checked = 0;
			
			// aapt resource value: 1
			public static int bradavia_switchbutton_image_resource_on = 1;
			
			// aapt resource value: 2
			public static int bradavia_switchbutton_image_resource_off = 2;
			
			public static int[] bradavia_tabbuttontoolbar = new int[] {
					0x7f011019};
			
			// aapt resource value: 0
			public static int bradavia_tabbuttontoolbar_item_height = 0;
			
			public static int[] bradavia_togglebutton = new int[] {
					0x7f01101a, 0x7f01101b};
			
			// aapt resource value: 0
			public static int bradavia_togglebutton_top_background = 0;
			
			// aapt resource value: 1
			public static int bradavia_togglebutton_bottom_background = 1;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
