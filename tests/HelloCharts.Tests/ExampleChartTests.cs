/*
 * Starts the Bradavia example activity on the phone and checks the screen-dump line for its pie
 * chart: rotation and interaction settings, and three slices with their values and colours.
 * Device.Reset runs in finally, so the phone is reset even when an assertion fails.
 */
using System.Linq;
using Phone;
using Xunit;

namespace HelloCharts.Tests
{
    public class ExampleChartTests
    {
        [Fact]
        public void ExampleShowsThePieChartWithItsSlices()
        {
            // loads the library, so its theme is there when the activity starts
            _ = typeof(Bradavia.Components.Resource);
            // Default options and no output, so the run does not depend on an earlier test.
            Device.Options = new PhoneOptions();
            Device.Output = null;
            Device.Start(typeof(Bradavia.Components.Example.MainActivity));
            try
            {
                // Single fails if no line, or more than one, names the chart view.
                string chart = Device.Screen().Split('\n').Single(line => line.Contains("ex_chart BradaviaPieChart"));

                Assert.Contains("chartRotation=-90, chartRotationEnabled=false, interactive=false", chart);
                Assert.Contains("values=[SliceValue{value=50, color=-65536}, SliceValue{value=30, color=-16711936}, SliceValue{value=20, color=-16776961}]", chart);
            }
            finally
            {
                Device.Reset();
            }
        }
    }
}
