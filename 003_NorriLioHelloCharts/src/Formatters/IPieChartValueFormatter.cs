using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters {

	// Metadata.xml XPath interface reference: path="/api/package[@name='cyrivik.lib.hellocharts.formatter']/interface[@name='PieChartValueFormatter']"
	[Register ("cyrivik/lib/hellocharts/formatter/PieChartValueFormatter")]
	public partial interface IPieChartValueFormatter : IJavaObject, IJavaPeerable {
	}
}
