using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Bradavia.Components.Separator
{
	/// <summary>
	/// Leaves space pixels between the items of a RecyclerView, along its direction (vertical or
	/// horizontal); with includeEdge also before the first and after the last item.
	/// </summary>
	public class BradaviaSpaceItemDecoration : RecyclerView.ItemDecoration
	{
		private int m_iSpace;
		private bool m_bVertical;
		private bool m_bIncludeEdge;

		public BradaviaSpaceItemDecoration(int space, bool vertical, bool includeEdge)
		{
			m_iSpace = space;
			m_bVertical = vertical;
			m_bIncludeEdge = includeEdge;
		}

		public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
		{
			int position = parent.GetChildAdapterPosition(view);

			int before = (position > 0 || m_bIncludeEdge) ? m_iSpace : 0;
			int after = (m_bIncludeEdge && position == state.ItemCount - 1) ? m_iSpace : 0;

			if (m_bVertical)
				outRect.Set(0, before, 0, after);
			else
				outRect.Set(before, 0, after, 0);
		}
	}
}
