// Stand-in for the Android platform (Android.Widget: adapters, AdapterView, ListView): every row is built, none recycled away.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public partial interface IListAdapter : IAdapter
    {
        bool IsEnabled(int position);
    }

    public partial interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> m_observers = new List<DataSetObserver>();

        protected BaseAdapter() { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual bool IsEnabled(int position) => true;

        /// <summary>
        /// Duplicate or null observers are accepted here, and removing an unknown one is silent;
        /// Android's BaseAdapter throws in these cases.
        /// </summary>
        public virtual void RegisterDataSetObserver(DataSetObserver observer) => m_observers.Add(observer);
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => m_observers.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            // Observers are notified in registration order here; Android goes from the last
            // registered to the first.
            foreach (var o in m_observers.ToArray())
                o.OnChanged();
        }
    }

    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }

        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object ?? Phone.JavaText.Wrap(this[position]);
    }

    public abstract partial class AdapterView : ViewGroup
    {
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        public const int InvalidPosition = -1;

        IOnItemClickListener m_itemClick;
        EventHandler<ItemClickEventArgs> m_itemClickEvent;

        internal abstract IAdapter RawAdapter { get; }
        public int Count => RawAdapter?.Count ?? 0;
        /// <summary>
        /// Every row counts as visible: the first is 0 and the last is Count - 1, where Android
        /// reports the rows actually on screen after scrolling.
        /// </summary>
        public virtual int FirstVisiblePosition => 0;
        public virtual int LastVisiblePosition => Count - 1;
        /// <summary>
        /// A negative position is passed on to the adapter here; Android returns long.MinValue
        /// (INVALID_ROW_ID) for it without calling the adapter.
        /// </summary>
        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? long.MinValue;

        public event EventHandler<ItemClickEventArgs> ItemClick
        {
            add { m_itemClickEvent += value; if (!(m_itemClick is ItemClickBridge)) m_itemClick = new ItemClickBridge(this); }
            remove { m_itemClickEvent -= value; }
        }

        sealed class ItemClickBridge : Java.Lang.Object, IOnItemClickListener
        {
            readonly AdapterView m_owner;
            public ItemClickBridge(AdapterView owner) { m_owner = owner; }
            public void OnItemClick(AdapterView parent, View view, int position, long id) =>
                m_owner.m_itemClickEvent?.Invoke(parent, new ItemClickEventArgs(parent, view, position, id));
        }

        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (m_itemClick == null)
                return false;
            m_itemClick.OnItemClick(this, view, position, id);
            return true;
        }

        public partial interface IOnItemClickListener : IJavaObject
        {
            void OnItemClick(AdapterView parent, View view, int position, long id);
        }

        public partial class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract partial class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        public abstract T Adapter { get; set; }
        internal override IAdapter RawAdapter => Adapter;
    }

    /// <summary>
    /// Builds one child per adapter row at the next layout pass after the adapter is set or its data change
    /// (GetView gets the row's previous view as convertView), so rows can be read and tapped.
    /// </summary>
    public abstract partial class AbsListView : AdapterView<IListAdapter>
    {
        IListAdapter m_adapter;
        readonly RowObserver m_observer;
        internal bool RowsDirty;

        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            m_observer = new RowObserver(this);
        }

        public override IListAdapter Adapter
        {
            get => m_adapter;
            set
            {
                m_adapter?.UnregisterDataSetObserver(m_observer);
                m_adapter = value;
                m_adapter?.RegisterDataSetObserver(m_observer);
                RemoveAllViews();
                MarkRowsDirty();
            }
        }

        sealed class RowObserver : DataSetObserver
        {
            readonly AbsListView m_list;
            public RowObserver(AbsListView list) { m_list = list; }
            public override void OnChanged() => m_list.MarkRowsDirty();
        }

        internal void MarkRowsDirty()
        {
            RowsDirty = true;
            Phone.Views.RequestLayoutPass();
        }

        /// <summary>Rebuilds the rows from the adapter (the layout pass calls it).</summary>
        internal virtual void BuildRows()
        {
            RowsDirty = false;
            var old = new List<View>(Children);
            var adapter = m_adapter;
            int count = adapter?.Count ?? 0;
            var rows = new List<View>();
            for (int i = 0; i < count; i++)
                rows.Add(adapter.GetView(i, i < old.Count ? old[i] : null, this));
            RemoveAllViews();
            foreach (var row in rows)
                if (row != null)
                {
                    if (row.Parent is ViewGroup p)
                        p.RemoveView(row);
                    AddView(row);
                }
        }

        /// <summary>Row of a child view, or -1.</summary>
        public int GetPositionForView(View view)
        {
            for (View v = view; v != null; v = v.Parent as View)
                if (v.Parent == this)
                    return IndexOfChild(v);
            return InvalidPosition;
        }

        public bool FastScrollEnabled { get; set; }

        /// <summary>A tap that no row view consumed is an item click on the row under it.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            // A disabled list returns false here, whereas Android's AbsListView still consumes the
            // touch when it is clickable or long-clickable.
            if (!Enabled)
                return false;
            if (e.ActionMasked == MotionEventActions.Up && Phone.Touch.Target != null)
            {
                int position = GetPositionForView(Phone.Touch.Target);
                if (position >= 0 && (m_adapter?.IsEnabled(position) ?? false))
                    PerformItemClick(GetChildAt(position), position, m_adapter.GetItemId(position));
            }
            return true;
        }
    }

    public partial class ListView : AbsListView
    {
        public ListView(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            DividerHeight = new Phone.AttrReader(context, attrs, defStyleAttr, defStyleRes).Dimension("dividerHeight", 1);
        }

        public int DividerHeight { get; set; }
        public int SelectedPosition { get; private set; } = InvalidPosition;
        /// <summary>
        /// Only stores the position; Android's setSelection also scrolls that row into place.
        /// </summary>
        public void SetSelection(int position) => SelectedPosition = position;
    }
}
