/*
 * Configures a HelloCharts pie chart view as a static display. Each context constructor rotates
 * the chart by -90 degrees, turns off user rotation and touch interaction, and sets the circle
 * fill ratio to 1.0.
 */
using Android.Content;
using Android.Util;
using NorriLio.HelloCharts.Models;
using NorriLio.HelloCharts.Views;

namespace Bradavia.Components.Chart
{
    public class BradaviaPieChart : PieChartView
    {
        public BradaviaPieChart(Context context) : base(context)
        {
            Initialize();
        }

        public BradaviaPieChart(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public BradaviaPieChart(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// This handle constructor skips Initialize and keeps the library defaults.
        /// </summary>
        public BradaviaPieChart(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private void Initialize()
        {
            // The false argument applies the rotation without animating it.
            this.SetChartRotation(-90, false);
            this.ChartRotationEnabled = false;
            this.Interactive = false;
            this.CircleFillRatio = 1.0f;
        }
    }
}
