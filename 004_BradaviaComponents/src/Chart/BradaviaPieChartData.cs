/*
 * Supplies pie chart data with a fixed look: no slice labels, a centre circle scaled to 0.66, and
 * a slice spacing of 2. Both constructors apply these settings.
 */
using System.Collections.Generic;
using System.Linq;
using NorriLio.HelloCharts.Models;

namespace Bradavia.Components.Chart
{
    public class BradaviaPieChartData : PieChartData
    {
        public BradaviaPieChartData() : base()
        {
            Initialize();
        }

        /// <summary>
        /// ToList&lt;SliceValue&gt; copies the typed slices into a list of the base type, which the
        /// library constructor takes.
        /// </summary>
        public BradaviaPieChartData(IList<BradaviaSliceValue> values) : base(values.ToList<SliceValue>())
        {
            Initialize();
        }

        private void Initialize()
        {
            this.SetHasLabels(false);
            this.SetHasLabelsOnlyForSelected(false);
            this.SetHasLabelsOutside(false);

            this.SetHasCenterCircle(true);

            this.SetSlicesSpacing(2);
            this.SetCenterCircleScale(0.66f);
        }
    }
}
