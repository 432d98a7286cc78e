using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters {

	// Metadata.xml XPath interface reference: path="/api/package[@name='cyrivik.lib.hellocharts.formatter']/interface[@name='LineChartValueFormatter']"
	[Register ("cyrivik/lib/hellocharts/formatter/LineChartValueFormatter")]
	public partial interface ILineChartValueFormatter : IJavaObject, IJavaPeerable {
	}
}
