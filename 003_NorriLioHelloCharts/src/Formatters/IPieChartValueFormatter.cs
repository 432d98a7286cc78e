using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters {

	// Metadata.xml XPath interface reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/interface[@name='PieChartValueFormatter']"
	[Register ("lecho/lib/hellocharts/formatter/PieChartValueFormatter")]
	public partial interface IPieChartValueFormatter : IJavaObject, IJavaPeerable {
	}
}
