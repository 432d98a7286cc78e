/*
 * Checks that the HelloCharts bindings pass values to and from the phone's Java side. Constructor
 * arguments and settings show up as fields of the Java object, fluent setters return the same
 * axis, and char arrays round-trip through the formatter. Static and overridden calls are recorded
 * with their JNI member signature and arguments, which JavaVM.Of (an object) and JavaVM.Class (a
 * class) let the tests read.
 */
using System.Collections.Generic;
using System.Linq;
using Bradavia.Components.Chart;
using NorriLio.HelloCharts.Formatters;
using NorriLio.HelloCharts.Models;
using NorriLio.HelloCharts.Utils;
using Phone;
using Xunit;

namespace HelloCharts.Tests
{
    /// <summary>The bindings of 003 and 004/Chart calling the phone's Java side.</summary>
    public class ChartBindingTests
    {
        [Fact]
        public void PieChartDataGetsItsSlicesAndBradaviaSettings()
        {
            // Only the first slice gets an explicit color; the second passes just its value.
            var slices = new List<BradaviaSliceValue> { new BradaviaSliceValue(40f, -65536), new BradaviaSliceValue(60f) };

            JavaObject data = JavaVM.Of(new BradaviaPieChartData(slices));

            var values = ((List<object>)data.Values["values"]).Cast<JavaObject>().ToList();
            Assert.Equal(new object[] { 40f, 60f }, values.Select(v => v.Values["value"]));
            Assert.Equal(-65536, values[0].Values["color"]);
            // The test passes only the slices, so these center-circle, spacing and label values
            // come from BradaviaPieChartData itself.
            Assert.Equal(true, data.Values["hasCenterCircle"]);
            Assert.Equal(0.66f, data.Values["centerCircleScale"]);
            Assert.Equal(2, data.Values["slicesSpacing"]);
            Assert.Equal(false, data.Values["hasLabelsOutside"]);
        }

        [Fact]
        public void FluentSettersReturnTheAxisAndGettersReturnWhatWasSet()
        {
            var axis = new Axis();

            Assert.Same(axis, axis.SetName("Depth").SetTextSize(14).SetInside(true));
            Assert.Equal("Depth", axis.Name);
            Assert.Equal(14, axis.TextSize);
            Assert.True(axis.IsInside);
        }

        [Fact]
        public void FormatterTextCrossesAsCharArrays()
        {
            var formatter = new SimplePieChartValueFormatter(2);
            formatter.SetAppendedText("kg".ToCharArray());

            Assert.Equal("kg", new string(formatter.GetAppendedText()));
            Assert.Equal(2, formatter.DecimalDigitsNumber);
        }

        [Fact]
        public void StaticCallReachesTheJavaClass()
        {
            // The returned value is 0 here; the test is about the call recorded below, not the
            // math.
            Assert.Equal(0d, FloatUtils.NextUp(2.5));

            var call = JavaVM.Class("lecho/lib/hellocharts/util/FloatUtils").Calls.Last();
            // A member is its name, a dot and its JNI signature; (D)D takes a double and returns
            // one.
            Assert.Equal("nextUp.(D)D", call.Member);
            Assert.Equal(new object[] { 2.5 }, call.Args);
        }

        [Fact]
        public void OverriddenFinishAndUpdateCallJava()
        {
            AbstractChartData data = new ComboLineColumnChartData();

            data.Update(0.5f);
            data.Finish();

            // Skip(1) leaves out the first call recorded on the object, so the next two must be
            // update and then finish, in that order.
            Assert.Equal(new[] { "update.(F)V", "finish.()V" }, JavaVM.Of(data).Calls.Skip(1).Select(c => c.Member));
            Assert.Equal(0.5f, JavaVM.Of(data).Calls[1].Args[0]);
        }
    }
}
