using Android.Graphics;
using NorriLio.HelloCharts.Models;

namespace Bradavia.Components.Chart
{
    /// <summary>
    /// Adds no behaviour; it exists so BradaviaPieChartData can accept a typed list of slices.
    /// </summary>
    public class BradaviaSliceValue : SliceValue
    {
        public BradaviaSliceValue() : base() {}

        public BradaviaSliceValue(float value) : base(value) {}

        public BradaviaSliceValue(float value, int color) : base(value, color) {}
    }
}
