#pragma warning disable 1591

namespace Bradavia.Components.Example
{
	public partial class Resource
	{
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f061800
			public static int ex_toolbar = 2131105792;
			
			// aapt resource value: 0x7f061801
			public static int ex_notification = 2131105793;
			
			// aapt resource value: 0x7f061802
			public static int ex_sidebar = 2131105794;
			
			// aapt resource value: 0x7f061803
			public static int ex_tabs = 2131105795;
			
			// aapt resource value: 0x7f061804
			public static int ex_switch = 2131105796;
			
			// aapt resource value: 0x7f061805
			public static int ex_date = 2131105797;
			
			// aapt resource value: 0x7f061806
			public static int ex_checked = 2131105798;
			
			// aapt resource value: 0x7f061807
			public static int ex_tile = 2131105799;
			
			// aapt resource value: 0x7f061808
			public static int ex_toggle = 2131105800;
			
			// aapt resource value: 0x7f061809
			public static int ex_group = 2131105801;
			
			// aapt resource value: 0x7f06180a
			public static int ex_text = 2131105802;
			
			// aapt resource value: 0x7f06180b
			public static int ex_integer = 2131105803;
			
			// aapt resource value: 0x7f06180c
			public static int ex_distance = 2131105804;
			
			// aapt resource value: 0x7f06180d
			public static int ex_info = 2131105805;
			
			// aapt resource value: 0x7f06180e
			public static int ex_yesno = 2131105806;
			
			// aapt resource value: 0x7f06180f
			public static int ex_report = 2131105807;
			
			// aapt resource value: 0x7f061810
			public static int ex_progress = 2131105808;
			
			// aapt resource value: 0x7f061811
			public static int ex_waiting = 2131105809;
			
			// aapt resource value: 0x7f061812
			public static int ex_multiprogress = 2131105810;
			
			// aapt resource value: 0x7f061813
			public static int ex_selection = 2131105811;
			
			// aapt resource value: 0x7f061814
			public static int ex_wizard = 2131105812;
			
			// aapt resource value: 0x7f061815
			public static int ex_chart = 2131105813;
			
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
			
			// aapt resource value: 0x7f031800
			public static int example_main = 2130909184;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
	}
}
#pragma warning restore 1591
