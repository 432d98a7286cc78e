#pragma warning disable 1591

namespace Alrinor.GalsaTra
{
	// The app's resources are 002's (nested classes inherited, same ids); the dialog style is 004's.
	public partial class Resource : global::GalsaTra.Resources.Resource
	{
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f071001
			public static int BradaviaDialog = 2131169281;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
