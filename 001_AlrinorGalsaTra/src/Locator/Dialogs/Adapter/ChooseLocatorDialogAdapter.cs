/*
 * Lists the known Dxs devices in the choose-locator dialog, filtered by name, and redraws on any
 * change to the device collection until the adapter is disposed. Each access to FilteredDxsDevices
 * rebuilds the filtered array, so Count, the indexer and GetItemId reflect the current collection
 * and filter string. Each row shows the device name, its log count and the date of its last
 * download. That date is looked up in a repository chosen by the device's locator type.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Alrinor.Ct.CableLocators.Common.Localization;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.GalsaTra.Extensions;
using Alrinor.GalsaTra.Unity;
using Unity;

namespace Alrinor.GalsaTra.Locator.Dialogs.Adapter
{
    public class ChooseLocatorDialogAdapter : BaseAdapter<DxsDevice>
    {
        private readonly Context context;
        private readonly ObservableCollection<DxsDevice> unfilteredDxsDevices;
        /// <summary>
        /// Resolved once when the adapter is created and used to build a repository for each row.
        /// </summary>
        private readonly IUnityContainer container = IoC.Get<IUnityContainer>();
        private string filterString = string.Empty;

        public ChooseLocatorDialogAdapter(Context context, ObservableCollection<DxsDevice> dxsDevices)
        {
            this.context = context;
            this.unfilteredDxsDevices = dxsDevices;
            this.unfilteredDxsDevices.CollectionChanged += DxsDevicesChanged;
        }

        /// <summary>
        /// A blank or whitespace filter shows every device. Otherwise the filter is a
        /// case-insensitive substring match on the name in the current culture, so "dd" matches a
        /// device named "My DD-1".
        /// </summary>
        private System.Collections.Generic.IReadOnlyList<DxsDevice> FilteredDxsDevices => unfilteredDxsDevices.Where(
            item => string.IsNullOrWhiteSpace(filterString) || item.Name.ToUpper(CultureInfo.CurrentCulture).Contains(filterString.ToUpper(CultureInfo.CurrentCulture))).ToArray();

        public override int Count => this.FilteredDxsDevices.Count;

        public override DxsDevice this[int position] => this.FilteredDxsDevices[position];

        protected override void Dispose(bool disposing)
        {
            // Detaching here stops the collection from holding a reference to the adapter and
            // redrawing it after disposal.
            unfilteredDxsDevices.CollectionChanged -= DxsDevicesChanged;
            base.Dispose(disposing);
        }

        private void DxsDevicesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged();
        }

        public override long GetItemId(int position)
        {
            return this.FilteredDxsDevices[position].GetHashCode();
        }

        public override View GetView(int position, View view, ViewGroup parent)
        {
            DxsDevice item = this[position];

            DxsChooseLocatorDialogAdapterViewHolder holder = view?.Tag as DxsChooseLocatorDialogAdapterViewHolder;
            // If there is no view to use create one
            if (holder is null)
            {
                holder = new DxsChooseLocatorDialogAdapterViewHolder();

                view = LayoutInflater.From(context).Inflate(Resource.Layout.galsatra_list_item_choose_locator, parent, false);
                holder.TextViewName = view.FindViewById<TextView>(Resource.Id.choose_locator_item_name);
                holder.TextViewLog = view.FindViewById<TextView>(Resource.Id.choose_locator_item_log);
                holder.TextViewLastUpdated = view.FindViewById<TextView>(Resource.Id.choose_locator_item_last_updated);

                view.Tag = holder;
            }

            // Dxs database info

            string dateTimeString = "---";
            // A device with Id 0 skips the lookup and keeps the "---" placeholder. Otherwise the
            // code waits on the repository's task for the last download session, and a null result
            // also keeps the placeholder.
            if (item.Id != 0)
            {
                var repository = container.GetLocatorRepositoryForLocatorType(item.LocatorType);
                var lastSessionInfo = repository.GetLastDownloadSession(item.Id).Result;
                if (lastSessionInfo != null)
                {
                    var dateTime = lastSessionInfo.DownloadTime;
                    // The stored time is converted to local time and shown as a short date in the
                    // current culture.
                    dateTime = dateTime.ToLocalTime();
                    dateTimeString = dateTime.ToString("d", CultureInfo.CurrentCulture);
                }
            }

            holder.TextViewName.Text = item.Name;
            holder.TextViewLog.Text = string.Format(CableLocatorTextStrings.NumberOfLogs, item.Logs);
            holder.TextViewLastUpdated.Text = string.Format(CableLocatorTextStrings.LastUpdated, dateTimeString);

            // Return the view
            return view;
        }

        /// <summary>
        /// Stores the filter and redraws; the filtering itself happens lazily in
        /// FilteredDxsDevices.
        /// </summary>
        public void Filter(string filterTextParameter)
        {
            this.filterString = filterTextParameter;
            NotifyDataSetChanged();
        }

        private class DxsChooseLocatorDialogAdapterViewHolder : Java.Lang.Object
        {
            internal TextView TextViewName { get; set; }

            internal TextView TextViewLog { get; set; }

            internal TextView TextViewLastUpdated { get; set; }
        }
    }
}
