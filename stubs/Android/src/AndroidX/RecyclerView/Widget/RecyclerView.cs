// Stand-in for the Android platform (AndroidX.RecyclerView.Widget: RecyclerView, its adapter, view holder, layout manager, item decoration): only the members this project calls.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>Binds one view holder per adapter item and shows their item views as its children, in order.</summary>
    public partial class RecyclerView : ViewGroup
    {
        Adapter m_adapter;
        LayoutManager m_layoutManager;
        readonly List<ItemDecoration> m_decorations = new List<ItemDecoration>();
        readonly List<ViewHolder> m_holders = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool HasFixedSize { get; set; }

        public void SetLayoutManager(LayoutManager layout) => m_layoutManager = layout;

        public void AddItemDecoration(ItemDecoration decoration) => m_decorations.Add(decoration);

        public void SetAdapter(Adapter adapter)
        {
            if (m_adapter != null)
                m_adapter.Owner = null;
            m_adapter = adapter;
            if (adapter != null)
                adapter.Owner = this;
            Rebind();
        }

        /// <summary>The adapter position of a child's holder, or -1 (NO_POSITION).</summary>
        public int GetChildAdapterPosition(View child)
        {
            foreach (var holder in m_holders)
                if (holder.ItemView == child)
                    return holder.AdapterPosition;
            return -1;
        }

        /// <summary>
        /// Unlike AndroidX, which binds only the items its layout manager places and reuses
        /// holders, this stub makes and binds a new holder for every item, whether or not a layout
        /// manager is set.
        /// </summary>
        internal void Rebind()
        {
            RemoveAllViews();
            m_holders.Clear();
            if (m_adapter == null)
                return;
            for (int i = 0; i < m_adapter.ItemCount; i++)
            {
                var holder = m_adapter.OnCreateViewHolder(this, m_adapter.GetItemViewType(i));
                holder.AdapterPosition = i;
                m_adapter.OnBindViewHolder(holder, i);
                m_holders.Add(holder);
                AddView(holder.ItemView);
            }
        }

        public abstract partial class Adapter : Java.Lang.Object
        {
            protected Adapter() { }

            internal RecyclerView Owner { get; set; }

            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }
            public int AdapterPosition { get; internal set; } = -1;
        }

        public abstract partial class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager() { }
        }

        /// <summary>Offsets are asked for by a drawing layout pass, which the phone does not make.</summary>
        public abstract partial class ItemDecoration : Java.Lang.Object
        {
            protected ItemDecoration() { }
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
        }

        public partial class State : Java.Lang.Object
        {
            public int ItemCount { get; internal set; }
        }
    }

    public partial class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; }
        public bool ReverseLayout { get; }
    }
}
