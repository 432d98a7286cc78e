// Stand-in for the Android platform (Android.Widget: ExpandableListView, BaseExpandableListAdapter): only the members this project calls.
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial interface IExpandableListAdapter : IJavaObject
    {
        int GroupCount { get; }
        bool HasStableIds { get; }
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetChildId(int groupPosition, int childPosition);
        int GetChildrenCount(int groupPosition);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        Java.Lang.Object GetGroup(int groupPosition);
        long GetGroupId(int groupPosition);
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
        void OnGroupCollapsed(int groupPosition);
        void OnGroupExpanded(int groupPosition);
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public abstract partial class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        readonly List<DataSetObserver> m_observers = new List<DataSetObserver>();

        protected BaseExpandableListAdapter() { }

        public abstract int GroupCount { get; }
        public abstract bool HasStableIds { get; }
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract int GetChildrenCount(int groupPosition);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
        public virtual void OnGroupCollapsed(int groupPosition) { }
        public virtual void OnGroupExpanded(int groupPosition) { }

        /// <summary>
        /// Adding the same observer twice, or a null one, is accepted here and gives a duplicate or
        /// null entry; Android's BaseExpandableListAdapter throws in both cases, and its unregister
        /// throws for an observer that was never registered, where Remove here just returns false.
        /// </summary>
        public virtual void RegisterDataSetObserver(DataSetObserver observer) => m_observers.Add(observer);
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => m_observers.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            // Observers hear the change in registration order here, while Android notifies them
            // from the last registered to the first.
            foreach (var o in m_observers.ToArray())
                o.OnChanged();
        }
    }

    /// <summary>
    /// Rows are the group views, each followed by its child views while it is expanded (groups start
    /// collapsed); a tap on a group row that no view inside consumed expands or collapses it. Group and child
    /// views are recycled each within their own kind.
    /// </summary>
    public partial class ExpandableListView : ListView
    {
        IExpandableListAdapter m_adapter;
        readonly HashSet<int> m_expanded = new HashSet<int>();
        readonly List<(int Group, int Child)> m_rows = new List<(int, int)>();
        readonly List<View> m_groupViews = new List<View>();
        readonly List<View> m_childViews = new List<View>();
        readonly GroupObserver m_observer;

        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            m_observer = new GroupObserver(this);
        }

        sealed class GroupObserver : DataSetObserver
        {
            readonly ExpandableListView m_list;
            public GroupObserver(ExpandableListView list) { m_list = list; }
            public override void OnChanged() => m_list.MarkRowsDirty();
        }

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            m_adapter?.UnregisterDataSetObserver(m_observer);
            m_adapter = adapter;
            m_adapter?.RegisterDataSetObserver(m_observer);
            m_expanded.Clear();
            RemoveAllViews();
            m_groupViews.Clear();
            m_childViews.Clear();
            MarkRowsDirty();
        }

        public bool ExpandGroup(int groupPosition)
        {
            if (!m_expanded.Add(groupPosition))
                return false;
            m_adapter?.OnGroupExpanded(groupPosition);
            MarkRowsDirty();
            return true;
        }

        public bool CollapseGroup(int groupPosition)
        {
            if (!m_expanded.Remove(groupPosition))
                return false;
            m_adapter?.OnGroupCollapsed(groupPosition);
            MarkRowsDirty();
            return true;
        }

        internal override void BuildRows()
        {
            RowsDirty = false;
            var adapter = m_adapter;
            int groups = adapter?.GroupCount ?? 0;
            m_expanded.RemoveWhere(g => g >= groups);
            var rows = new List<View>();
            var groupViews = new List<View>();
            var childViews = new List<View>();
            m_rows.Clear();
            for (int g = 0; g < groups; g++)
            {
                bool expanded = m_expanded.Contains(g);
                var groupView = adapter.GetGroupView(g, expanded, groupViews.Count < m_groupViews.Count ? m_groupViews[groupViews.Count] : null, this);
                groupViews.Add(groupView);
                if (groupView != null)
                {
                    rows.Add(groupView);
                    m_rows.Add((g, -1));
                }
                if (!expanded)
                    continue;
                int children = adapter.GetChildrenCount(g);
                for (int c = 0; c < children; c++)
                {
                    var childView = adapter.GetChildView(g, c, c == children - 1, childViews.Count < m_childViews.Count ? m_childViews[childViews.Count] : null, this);
                    childViews.Add(childView);
                    if (childView != null)
                    {
                        rows.Add(childView);
                        m_rows.Add((g, c));
                    }
                }
            }
            m_groupViews.Clear();
            m_groupViews.AddRange(groupViews);
            m_childViews.Clear();
            m_childViews.AddRange(childViews);
            RemoveAllViews();
            foreach (var row in rows)
            {
                if (row.Parent is ViewGroup p)
                    p.RemoveView(row);
                AddView(row);
            }
        }

        /// <summary>A tap on a group row that nothing inside consumed toggles the group.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled)
                return false;
            // Only group rows react to a tap; a tap on a child row does nothing and no item or
            // child click is reported, unlike Android, which passes child taps to an
            // OnChildClickListener.
            if (e.ActionMasked == MotionEventActions.Up && Phone.Touch.Target != null)
            {
                int position = GetPositionForView(Phone.Touch.Target);
                if (position >= 0 && position < m_rows.Count && m_rows[position].Child < 0)
                {
                    int g = m_rows[position].Group;
                    if (!CollapseGroup(g))
                        ExpandGroup(g);
                }
            }
            return true;
        }
    }
}
