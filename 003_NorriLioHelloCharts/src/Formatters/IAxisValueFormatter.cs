using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters {

	// Metadata.xml XPath interface reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/interface[@name='AxisValueFormatter']"
	[Register ("lecho/lib/hellocharts/formatter/AxisValueFormatter")]
	public partial interface IAxisValueFormatter : IJavaObject, IJavaPeerable {
	}
}
