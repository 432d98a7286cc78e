/*
 * Shows log sessions in an expandable list, with one header per LogGroup date and one row per
 * child session, each carrying a selection switch. Row views keep their widgets in holder objects
 * stored in the view's Tag. Each switch's Tag carries the group id or session id that the toggle
 * handlers use to find the data. The handlers flip the Selected flags on the ILogSessionInfo items
 * themselves, redraw, and raise OnSelectionChanged with the items they set; SelectAll does the
 * same in bulk. A group's selection is never stored and is always read from its children.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Buttons;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.GalsaTra.Unity;

namespace Alrinor.GalsaTra.Adapters.GroupedLogsAdapter
{
    public class GroupedLogsAdapter : BaseExpandableListAdapter
    {
        private readonly Context context;
        private readonly IList<LogGroup> data;
        /// <summary>
        /// Fetched again from the container on every NotifyDataSetChanged call.
        /// </summary>
        DxsDevice selectedLocator;

        public delegate void GroupedListSelectionChanged(IEnumerable<ILogSessionInfo> changedItems);
        /// <summary>
        /// Raised after each toggle or SelectAll call with the items whose Selected flag that
        /// action set; the array is empty when SelectAll finds nothing to change.
        /// </summary>
        public event GroupedListSelectionChanged OnSelectionChanged;

        public GroupedLogsAdapter(Context context, IList<LogGroup> data)
        {
            this.context = context;
            this.data = data;
        }

        public override int GroupCount => this.data.Count;

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            try
            {

                LogGroup group = data[groupPosition];

                LogGroupHolder holder;
                // A recycled view with no holder in its Tag is treated as new and inflated again,
                // so the holder and its handler are wired once per inflated view.
                if (convertView?.Tag == null)
                {
                    holder = new LogGroupHolder();

                    var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
                    convertView = inflater.Inflate(Resource.Layout.galsatra_list_grouped_logs_header, null);
                    holder.DateTextView = convertView.FindViewById<TextView>(Resource.Id.log_header_label);
                    holder.SelectedSwitchButton = convertView.FindViewById<BradaviaSwitchButton>(Resource.Id.log_header_switch);
                    // Removing the handler before adding it keeps a single subscription even if
                    // the same switch is wired twice.
                    holder.SelectedSwitchButton.OnChangedValue -= OnGroupIsSelected;
                    holder.SelectedSwitchButton.OnChangedValue += OnGroupIsSelected;
                    convertView.Tag = holder;
                }
                else
                {
                    holder = (LogGroupHolder)convertView.Tag;
                }

                holder.DateTextView.Text = group.DateTimeStamp.ToLocalTime().ToString("D", CultureInfo.CurrentUICulture);
                // The handler is detached while Checked is set from the data. If the switch raises
                // OnChangedValue on a programmatic change, this keeps the binding from being
                // handled as a user toggle that flips the flags again.
                holder.SelectedSwitchButton.OnChangedValue -= OnGroupIsSelected;
                holder.SelectedSwitchButton.Checked = group.Selected;
                holder.SelectedSwitchButton.OnChangedValue += OnGroupIsSelected;
                // OnGroupIsSelected casts this Tag back to int, so the stored group id must stay
                // an int.
                holder.SelectedSwitchButton.Tag = group.GroupId;
            }
            catch { }

            return convertView;
        }

        private void OnGroupIsSelected(object sender, EventArgs e)
        {
            var tag = (sender as BradaviaSwitchButton)?.Tag;
            if (tag is null)
            {
                return;
            }

            // find the group and all children
            var item = data.FirstOrDefault(g => g.GroupId == (int)tag);
            if (item is null)
            {
                return;
            }

            // The new state is the opposite of the group's derived state. With 2 of 3 children
            // selected the group reads false, so all 3 become selected; with all 3 selected they
            // all become unselected. An empty group reads true, so nothing changes, but the redraw
            // and the event still happen.
            var isSelected = !item.Selected;

            var changedItems = item.Child;

            foreach (ILogSessionInfo child in changedItems)
            {
                child.Selected = isSelected;
            }

            NotifyDataSetChanged();
            OnSelectionChanged?.Invoke(changedItems.ToArray());
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        /// <summary>
        /// Every redraw request, including those from the toggle handlers and SelectAll, first
        /// fetches the current device from the container.
        /// </summary>
        public override void NotifyDataSetChanged()
        {
            // Get the current instance of the selected locator type
            this.selectedLocator = IoC.Get<DxsDevice>();

            base.NotifyDataSetChanged();
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            try
            {
                LogGroup group = data[groupPosition];

                ILogSessionInfo child = null;
                // A group with no children reports no child rows, so this is not reached for it.
                if (group.Child.Count > 0)
                {
                    child = group.Child[childPosition];

                    LogViewHolder holder;
                    if (convertView?.Tag == null)
                    {
                        holder = new LogViewHolder();

                        var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
                        convertView = inflater.Inflate(Resource.Layout.galsatra_list_grouped_logs_item, null);
                        holder.FileNameTextView = convertView.FindViewById<TextView>(Resource.Id.log_item_filename);
                        holder.TimeTextView = convertView.FindViewById<TextView>(Resource.Id.log_item_time);
                        holder.SizeTextView = convertView.FindViewById<TextView>(Resource.Id.log_item_records);
                        holder.SelectedSwitchButton = convertView.FindViewById<BradaviaSwitchButton>(Resource.Id.log_item_switch);
                        holder.UploadedImage = convertView.FindViewById<ImageView>(Resource.Id.log_item_uploaded);
                        holder.SelectedSwitchButton.OnChangedValue -= OnIsSelectedChanged;
                        holder.SelectedSwitchButton.OnChangedValue += OnIsSelectedChanged;
                        convertView.Tag = holder;
                    }
                    else
                    {
                        holder = (LogViewHolder)convertView.Tag;
                    }

                    holder.FileNameTextView.Text = child.SessionName;
                    holder.TimeTextView.Text = child.SessionTime.ToLocalTime().ToString("T", CultureInfo.CurrentUICulture);
                    holder.SizeTextView.Text = child.NumberOfRecords.ToString();
                    // Resource id 0 clears the image, so sessions that were not uploaded show no
                    // icon.
                    holder.UploadedImage.SetImageResource(child.UploadedToDxManager ? Resource.Drawable.ic_upload : 0);
                    holder.SelectedSwitchButton.OnChangedValue -= OnIsSelectedChanged;
                    holder.SelectedSwitchButton.Checked = child.Selected;
                    holder.SelectedSwitchButton.OnChangedValue += OnIsSelectedChanged;
                    // OnIsSelectedChanged reads the child id back as a long.
                    holder.SelectedSwitchButton.Tag = child.Id;
                }
            }
            catch { }

            return convertView;
        }

        private void OnIsSelectedChanged(object sender, EventArgs e)
        {
            var tag = (sender as BradaviaSwitchButton)?.Tag;
            if (tag is null)
            {
                return;
            }

            // Searches the children of every group for the first session with the switch's id; if
            // two sessions share an id, only the first one found is flipped.
            var changedItem = data
               .SelectMany(group => group.Child)
               .FirstOrDefault(info => info.Id == (long)tag);
            if (changedItem is null)
            {
                return;
            }

            // Inverts the stored flag instead of reading the switch's state.
            changedItem.Selected = !changedItem.Selected;
            NotifyDataSetChanged();
            OnSelectionChanged?.Invoke(new[] { changedItem });
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return data[groupPosition].Child.Count;
        }

        // These methods aren't being used in this implementation
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition) => null;

        public override Java.Lang.Object GetGroup(int groupPosition) => null;

        public override bool IsChildSelectable(int groupPosition, int childPosition) => true;

        /// <summary>
        /// Ids are positions rather than item keys, so they are not stable.
        /// </summary>
        public override bool HasStableIds => false;

        /// <summary>
        /// The number of selected sessions across all groups, returned as a boxed int.
        /// </summary>
        public object SelectionCount => this.data.SelectMany(group => group.Child).Count(info => info.Selected);

        public object Count => this.data.SelectMany(group => group.Child).Count();

        public void SelectAll(bool isSelected)
        {
            var allChanges = this.data
                .SelectMany(group => group.Child)
                .ToArray();

            // Only items whose flag differs are changed and reported. For example, with 5 sessions
            // of which 2 are selected, SelectAll(true) changes and reports 3.
            var changedItems = allChanges
                .Where(i => i.Selected != isSelected)
                .ToArray();

            changedItems.Apply(i => i.Selected = isSelected);
            NotifyDataSetChanged();
            OnSelectionChanged?.Invoke(changedItems);
        }

        /// <summary>
        /// True when there are no sessions at all, since All over an empty sequence is true.
        /// </summary>
        public bool IsAllSelected() => this.data.SelectMany(group => group.Child).All(info => info.Selected);
    }

    public class LogGroup
    {
        public DateTime DateTimeStamp { get; set; }

        public int GroupId { get; set; }

        /// <summary>
        /// Derived on every read: true only when every child is selected, and also true for a group
        /// with no children.
        /// </summary>
        public bool Selected => this.Child.All(info => info.Selected);

        public List<ILogSessionInfo> Child { get; set; }

        /// <summary>
        /// Starts at DateTime.MinValue with an empty child list, so Child is not null unless its
        /// setter replaces it.
        /// </summary>
        public LogGroup()
        {
            DateTimeStamp = DateTime.MinValue;
            Child = new List<ILogSessionInfo>();
        }
    }

    /// <summary>
    /// Holds a group header's widgets and derives from Java.Lang.Object so it can be stored in a
    /// view's Tag.
    /// </summary>
    public class LogGroupHolder : Java.Lang.Object
    {
        public TextView DateTextView;
        public BradaviaSwitchButton SelectedSwitchButton;
    }

    /// <summary>
    /// Holds a session row's widgets and is stored in the row view's Tag for reuse.
    /// </summary>
    public class LogViewHolder : Java.Lang.Object
    {
        public TextView FileNameTextView;
        public TextView TimeTextView;
        public TextView SizeTextView;
        public BradaviaSwitchButton SelectedSwitchButton;
        public ImageView UploadedImage;
    }
}
