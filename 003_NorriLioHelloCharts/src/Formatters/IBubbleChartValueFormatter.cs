using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters {

	// Metadata.xml XPath interface reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/interface[@name='BubbleChartValueFormatter']"
	[Register ("lecho/lib/hellocharts/formatter/BubbleChartValueFormatter")]
	public partial interface IBubbleChartValueFormatter : IJavaObject, IJavaPeerable {
	}
}
