using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters {

	// Metadata.xml XPath interface reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/interface[@name='LineChartValueFormatter']"
	[Register ("lecho/lib/hellocharts/formatter/LineChartValueFormatter")]
	public partial interface ILineChartValueFormatter : IJavaObject, IJavaPeerable {
	}
}
