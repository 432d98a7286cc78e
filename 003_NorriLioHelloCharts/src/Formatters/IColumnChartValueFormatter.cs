using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters {

	// Metadata.xml XPath interface reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/interface[@name='ColumnChartValueFormatter']"
	[Register ("lecho/lib/hellocharts/formatter/ColumnChartValueFormatter")]
	public partial interface IColumnChartValueFormatter : IJavaObject, IJavaPeerable {
	}
}
