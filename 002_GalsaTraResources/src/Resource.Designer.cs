#pragma warning disable 1591

namespace GalsaTra.Resources
{
	public partial class Resource
	{
		
		public partial class Color
		{
			
			// aapt resource value: 0x7f040000
			public static int connect_green = 2130968576;
			
			// aapt resource value: 0x7f040001
			public static int accent_red = 2130968577;
			
			// aapt resource value: 0x7f040002
			public static int background_dark_grey = 2130968578;
			
			static Color()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Dimension
		{
			
			// aapt resource value: 0x7f050000
			public static int sidebar_item_dimension = 2131034112;
			
			static Dimension()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public static int ic_dualbar_delete = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int ic_dualbar_download = 2130837505;
			
			// aapt resource value: 0x7f020002
			public static int ic_dualbar_share = 2130837506;
			
			// aapt resource value: 0x7f020003
			public static int ic_dualbar_upload = 2130837507;
			
			// aapt resource value: 0x7f020004
			public static int ic_switch_off = 2130837508;
			
			// aapt resource value: 0x7f020005
			public static int ic_switch_on = 2130837509;
			
			// aapt resource value: 0x7f020006
			public static int ic_upload = 2130837510;
			
			static Drawable()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f060000
			public static int btn_locator_date_from = 2131099648;
			
			// aapt resource value: 0x7f060001
			public static int btn_locator_date_to = 2131099649;
			
			// aapt resource value: 0x7f060002
			public static int btn_locator_description = 2131099650;
			
			// aapt resource value: 0x7f060003
			public static int button_close = 2131099651;
			
			// aapt resource value: 0x7f060004
			public static int button_login = 2131099652;
			
			// aapt resource value: 0x7f060005
			public static int button_register = 2131099653;
			
			// aapt resource value: 0x7f060006
			public static int button_search = 2131099654;
			
			// aapt resource value: 0x7f060007
			public static int choose_locator_item_last_updated = 2131099655;
			
			// aapt resource value: 0x7f060008
			public static int choose_locator_item_log = 2131099656;
			
			// aapt resource value: 0x7f060009
			public static int choose_locator_item_name = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public static int ContactsListItemTextViewContent = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public static int dualbar_locator_logs = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public static int grpLocatorLogs = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public static int image_search = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public static int input_email = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public static int input_password = 2131099663;
			
			// aapt resource value: 0x7f060010
			public static int listView = 2131099664;
			
			// aapt resource value: 0x7f060011
			public static int ll_sync_row = 2131099665;
			
			// aapt resource value: 0x7f060012
			public static int ll_sync_row_employee = 2131099666;
			
			// aapt resource value: 0x7f060013
			public static int ll_sync_row_period = 2131099667;
			
			// aapt resource value: 0x7f060014
			public static int log_header_label = 2131099668;
			
			// aapt resource value: 0x7f060015
			public static int log_header_switch = 2131099669;
			
			// aapt resource value: 0x7f060016
			public static int log_item_filename = 2131099670;
			
			// aapt resource value: 0x7f060017
			public static int log_item_records = 2131099671;
			
			// aapt resource value: 0x7f060018
			public static int log_item_switch = 2131099672;
			
			// aapt resource value: 0x7f060019
			public static int log_item_time = 2131099673;
			
			// aapt resource value: 0x7f06001a
			public static int log_item_uploaded = 2131099674;
			
			// aapt resource value: 0x7f06001b
			public static int search_view = 2131099675;
			
			// aapt resource value: 0x7f06001c
			public static int swch_locator_logs_header = 2131099676;
			
			// aapt resource value: 0x7f06001d
			public static int swch_sync_row = 2131099677;
			
			// aapt resource value: 0x7f06001e
			public static int sync_bar = 2131099678;
			
			// aapt resource value: 0x7f06001f
			public static int title = 2131099679;
			
			// aapt resource value: 0x7f060020
			public static int tv_foot_locator_log = 2131099680;
			
			// aapt resource value: 0x7f060021
			public static int tv_locator_info = 2131099681;
			
			// aapt resource value: 0x7f060022
			public static int tv_locator_name = 2131099682;
			
			// aapt resource value: 0x7f060023
			public static int tv_log_header_file = 2131099683;
			
			// aapt resource value: 0x7f060024
			public static int tv_log_header_size = 2131099684;
			
			// aapt resource value: 0x7f060025
			public static int tv_log_header_time = 2131099685;
			
			// aapt resource value: 0x7f060026
			public static int tv_sync_row = 2131099686;
			
			// aapt resource value: 0x7f060027
			public static int tv_sync_row_employee = 2131099687;
			
			// aapt resource value: 0x7f060028
			public static int tv_sync_row_employee_name = 2131099688;
			
			// aapt resource value: 0x7f060029
			public static int tv_sync_row_period = 2131099689;
			
			// aapt resource value: 0x7f06002a
			public static int tv_sync_row_to = 2131099690;
			
			static Id()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public static int dialog_choose_device = 2130903040;
			
			// aapt resource value: 0x7f030001
			public static int dialog_dx_employees = 2130903041;
			
			// aapt resource value: 0x7f030002
			public static int dialog_dx_login = 2130903042;
			
			// aapt resource value: 0x7f030003
			public static int galsatra_list_grouped_logs_header = 2130903043;
			
			// aapt resource value: 0x7f030004
			public static int galsatra_list_grouped_logs_item = 2130903044;
			
			// aapt resource value: 0x7f030005
			public static int galsatra_list_item_apple = 2130903045;
			
			// aapt resource value: 0x7f030006
			public static int galsatra_list_item_choose_locator = 2130903046;
			
			// aapt resource value: 0x7f030007
			public static int locator_upload = 2130903047;
			
			static Layout()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class Styleable
		{
			
			private Styleable()
			{
			}
		}
		
		public partial class Xml
		{
			
			// aapt resource value: 0x7f0f0000
			public static int file_paths = 2131689472;
			
			static Xml()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
	}
}
#pragma warning restore 1591
