/*
 * Sizes a ListView to fit all its rows, and scrolls it so that a given row is shown.
 */
using Android.Widget;
using Android.Views;
using Android.App;

using System;

namespace Bradavia.Components
{
	public class BradaviaListViewHelper
	{
		public static void UpdateListViewHeight(ListView listView, bool calculateExtraSpace)
		{
			IListAdapter adapter = listView.Adapter;
			if (adapter == null)
			{
				// pre-condition
				return;
			}
			ViewGroup parent = listView;
			int totalHeight = 0;
			if (adapter.Count > 0)
			{				
				View item = adapter.GetView(0, null, parent);
				// Measure(0, 0) passes unspecified measure specs, so the row reports its natural
				// height.
				item.Measure(0, 0);
				totalHeight = item.MeasuredHeight * adapter.Count;
				if (calculateExtraSpace)
					totalHeight += item.MeasuredHeight;
			}
			ViewGroup.LayoutParams layoutParams = listView.LayoutParameters;
			// Every row is taken to be as tall as the first, plus one divider between neighbours.
			// Example: 4 rows of 50 px with a divider of 2 give 200 + 3×2 = 206, or 256 when
			// calculateExtraSpace adds one more row.
			layoutParams.Height = totalHeight + (listView.DividerHeight * Math.Max(0, adapter.Count - 1));
			listView.LayoutParameters = layoutParams;
			listView.RequestLayout();
		}

		public static void EnsureVisible(ListView listView, int pos)
		{
			if (listView == null)
				return;

			if (pos < 0 || pos >= listView.Adapter.Count)
				return;

			int first = listView.FirstVisiblePosition;
			int last = listView.LastVisiblePosition;
						
			// Rows above the view are selected directly, and rows at or past the last visible one
			// are selected shifted back by the visible span. Example: first 10, last 14 and pos 16
			// select 13. A last of -1 falls through to the final branch.
			if (pos < first)
				listView.SetSelection(pos);
			else if (pos >= last && last > -1)
				listView.SetSelection(1 + pos - (last - first));
			else
				listView.SetSelection(pos);
		}
	}
}
