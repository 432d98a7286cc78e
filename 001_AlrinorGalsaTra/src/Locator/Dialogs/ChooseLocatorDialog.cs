/*
 * Shows a dialog that cannot be cancelled and lists locator devices: first those stored in the
 * SQLite database, newest LastUpdated first, each with a count of its log sessions, then devices
 * found by Bluetooth discovery. The devices collection is shared with the adapter, so inserts,
 * re-sorts and search-box filtering all show up in the list. Show registers the Bluetooth receiver
 * and starts discovery, so broadcasts only arrive after it has run. Dispose detaches every
 * handler, unregisters the receiver, dismisses the dialog and cancels discovery; the close button,
 * the back key and an item click all lead to it. An item click raises OnSelectItem with the item
 * the filtered list shows at that position, then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Android.Bluetooth;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Bradavia.Components.Utils;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.CableLocators.Common.Localization;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.GalsaTra.Locator.Dialogs.Adapter;
using Alrinor.GalsaTra.Misc;
using Alrinor.GalsaTra.Services.CableLocators;
using Alrinor.GalsaTra.Unity;
using SQLite;

namespace Alrinor.GalsaTra.Locator.Dialogs
{
    public class ChooseLocatorDialog : IDisposable
    {
        /// <summary>
        /// Shared with the adapter, which reads it directly, so every change here reaches the list;
        /// it stays ordered newest LastUpdated first, and newly found devices go in at index 0.
        /// </summary>
        private readonly ObservableCollection<DxsDevice> devices = new ObservableCollection<DxsDevice>();
        private readonly Context context;
        private readonly AlertDialog.Builder builder;
        private AlertDialog dialog;
        private readonly ListView devicesListView;
        private readonly ChooseLocatorDialogAdapter adapter;
        private readonly EventBroadcastReceiver bluetoothReceiver;
        private readonly LocatorUploadFragment fragment;

        private readonly ImageView bluetoothSearchCircle;
        private readonly ImageButton btnSearch;
        private readonly RotateAnimation bluetoothSearchAnimation;
        private readonly SQLiteAsyncConnection db = IoC.Get<SQLiteAsyncConnection>();

        public event ChooseLocatorDialogSelectItem OnSelectItem;

        private readonly ImageButton closeButton;
        /// <summary>
        /// Set by Dispose and checked by Show after its database awaits, so a dialog closed during
        /// loading never registers the receiver.
        /// </summary>
        private bool isClosed;
        /// <summary>
        /// Guards UnregisterReceiver in Dispose, because Show may not have reached registration or
        /// Dispose may run more than once.
        /// </summary>
        private bool isReceiverRegistered;

        public ChooseLocatorDialog(Context context, LocatorUploadFragment fragment)
        {
            bluetoothReceiver = new EventBroadcastReceiver();
            this.context = context;
            this.fragment = fragment;
            dialog = null;

            builder = new AlertDialog.Builder(context, Resource.Style.BradaviaDialog);
            // With this off, an outside tap does not dismiss the dialog; the back key is handled
            // in OnKeyPressed.
            builder.SetCancelable(false);

            View view = LayoutInflater.From(context)?.Inflate(Resource.Layout.dialog_choose_device, null);
            closeButton = view.FindViewById<ImageButton>(Resource.Id.button_close);
            TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.title);
            btnSearch = view.FindViewById<ImageButton>(Resource.Id.button_search);
            bluetoothSearchCircle = view.FindViewById<ImageView>(Resource.Id.image_search);
            // One full turn about the image's centre every 2500 ms, repeated until the
            // discovery-finished broadcast clears the animation.
            bluetoothSearchAnimation = new RotateAnimation(0, 360, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f) { Duration = 2500, RepeatCount = Animation.Infinite };
            dialogTitle.Text = CableLocatorTextStrings.ChooseDevice;

            SearchView searchView = view.FindViewById<SearchView>(Resource.Id.search_view);
            searchView.SetQueryHint(GalsaTraTextStrings.Search);
            searchView.QueryTextChange += SearchView_QueryTextChange;

            devicesListView = view.FindViewById<ListView>(Resource.Id.listView);

            adapter = new ChooseLocatorDialogAdapter(context, devices);
            devicesListView.Adapter = adapter;
            devicesListView.FastScrollEnabled = true;

            closeButton.Click += OnCloseClicked;
            devicesListView.ItemClick += DevicesListView_ItemClick;
            btnSearch.Click += OnSearchClicked;

            builder.SetView(view);
        }

        /// <summary>
        /// Async void, so callers cannot await it: the dialog appears at once with an empty list,
        /// which fills once the database reads finish.
        /// </summary>
        public async void Show()
        {
            dialog = builder.Create();
            dialog.KeyPress += OnKeyPressed;
            dialog.Show();

            // Log counts are then read one device at a time, with one query per device.
            List<DxsDevice> dbDevices = await db.Table<DxsDevice>().OrderByDescending(d => d.LastUpdated).ToListAsync();

            foreach (DxsDevice dbDevice in dbDevices)
            {
                // Only Dd and SeriesI have log session tables; any other type shows zero
                // logs.
                dbDevice.Logs = dbDevice.LocatorType switch
                {
                    LocatorType.Dd => await db.Table<DdLogSessionInfo>().Where(si => si.DeviceId == dbDevice.Id).CountAsync(),
                    LocatorType.SeriesI => await db.Table<SeriesILogSessionInfo>().Where(si => si.DeviceId == dbDevice.Id).CountAsync(),
                    _ => 0
                };
            }

            // Closed while the database was read: nothing is registered or searched.
            if (isClosed)
            {
                return;
            }

            devices.AddRange(dbDevices);

            //Initialize Bluetooth receiver
            IntentFilter filter =
                new IntentFilter();
            filter.AddAction(BluetoothAdapter.ActionDiscoveryStarted);
            filter.AddAction(BluetoothAdapter.ActionDiscoveryFinished);
            filter.AddAction(BluetoothDevice.ActionFound);

            bluetoothReceiver.OnBroadCastReceived += OnBluetoothEventReceived;
            // Registered only in Show; Dispose unregisters it only when it was registered.
            context.RegisterReceiver(bluetoothReceiver, filter);
            isReceiverRegistered = true;
            // With no Bluetooth adapter, discovery is skipped and the search button stays as it
            // is.
            BluetoothAdapter.DefaultAdapter?.StartDiscovery();
        }

        /// <summary>
        /// Discovery started swaps the search button for the spinning circle and discovery finished
        /// swaps it back; a found device is either refreshed in the list or added to it.
        /// </summary>
        private void OnBluetoothEventReceived(Context receiverContext, Intent intent)
        {
            string action = intent.Action;

            if (action == BluetoothAdapter.ActionDiscoveryStarted)
            {
                btnSearch.Visibility = ViewStates.Gone;
                bluetoothSearchCircle.Visibility = ViewStates.Visible;
                bluetoothSearchCircle.StartAnimation(bluetoothSearchAnimation);
            }
            else if (action == BluetoothAdapter.ActionDiscoveryFinished)
            {
                bluetoothSearchCircle.Animation = null;
                btnSearch.Visibility = ViewStates.Visible;
                bluetoothSearchCircle.Visibility = ViewStates.Gone;
            }
            else if (action == BluetoothDevice.ActionFound)
            {
                var extraDevice = intent.GetParcelableExtra(BluetoothDevice.ExtraDevice);

                // Devices without a name or address, and devices whose name maps to no locator
                // type, are ignored.
                if (!(extraDevice is BluetoothDevice bluetoothDevice)
                    || bluetoothDevice.Name == null
                    || bluetoothDevice.Address == null
                    || DxsDevice.GetLocatorTypeFromBluetoothName(bluetoothDevice.Name) == LocatorType.Unknown)
                {
                    return;
                }

                // Stored entries are matched against the found address in upper case, so "aa:bb"
                // found matches a stored "AA:BB".
                DxsDevice[] oldDevices = devices.Where(device => device.MacAddress == bluetoothDevice.Address.ToUpperInvariant()).ToArray();

                if (oldDevices.Length != 0)
                {
                    // Every matching entry is stamped with the current time; the list is then
                    // cleared and refilled in sorted order so the adapter sees the new order and
                    // the rediscovered device moves to the top.
                    oldDevices.Apply(device => { device.LastUpdated = DateTime.UtcNow; });

                    DxsDevice[] sorted = devices.OrderByDescending(device => device.LastUpdated).ToArray();
                    devices.Clear();
                    devices.AddRange(sorted);

                    return;
                }

                // The new entry is only kept in memory here, and its log count is left at its
                // default.
                DxsDevice newDevice = new DxsDevice
                {
                    Name = bluetoothDevice.Name,
                    MacAddress = bluetoothDevice.Address,
                    LastUpdated = DateTime.UtcNow
                };

                // Index 0 keeps the newest-first order without a re-sort.
                devices.Insert(0, newDevice);
            }
        }

        private void OnKeyPressed(object sender, DialogKeyEventArgs e)
        {
            if (e.KeyCode != Keycode.Back) return;

            // Marked handled so the back key closes through Dispose, which also releases the
            // receiver; the key comes down, then up, and the dialog closes once, on the up.
            e.Handled = true;
            if (e.Event.Action == KeyEventActions.Up) Dispose();
        }

        /// <summary>
        /// Handlers are detached first so no further clicks or broadcasts reach a closing dialog,
        /// and isClosed stops a Show that is still loading; the null check on dialog covers a
        /// Dispose that runs before Show.
        /// </summary>
        public void Dispose()
        {
            closeButton.Click -= OnCloseClicked;
            devicesListView.ItemClick -= DevicesListView_ItemClick;
            btnSearch.Click -= OnSearchClicked;

            bluetoothReceiver.OnBroadCastReceived -= OnBluetoothEventReceived;
            isClosed = true;
            if (isReceiverRegistered)
            {
                context.UnregisterReceiver(bluetoothReceiver);
                isReceiverRegistered = false;
            }

            adapter.Dispose();

            dialog?.Dismiss();
            BluetoothAdapter.DefaultAdapter?.CancelDiscovery();
        }

        /// <summary>
        /// CanClick throttles rapid taps, so a double tap does not dispose twice.
        /// </summary>
        private void OnCloseClicked(object sender, EventArgs e)
        {
            if (!BradaviaClickHelper.CanClick())
            {
                return;
            }

            Dispose();
        }

        /// <summary>
        /// With no adapter, a message box is shown; with Bluetooth off, enabling is requested;
        /// otherwise discovery starts, and its broadcasts reach OnBluetoothEventReceived.
        /// </summary>
        internal void OnSearchClicked(object sender, EventArgs e)
        {
            BluetoothAdapter bluetoothAdapter = BluetoothAdapter.DefaultAdapter;

            if (bluetoothAdapter == null)
            {
                MessageBoxes.ShowMessageBoxWithOkButton(context, CableLocatorTextStrings.CommunicationsError, CableLocatorTextStrings.NoBluetooth);
                return;
            }

            if (!bluetoothAdapter.IsEnabled)
            {
                Intent enableBtIntent = new Intent(BluetoothAdapter.ActionRequestEnable);
                // The request code goes to the fragment's activity result, which calls this
                // method again once Bluetooth is on, so discovery then starts.
                fragment.StartActivityForResult(enableBtIntent, Constants.REQUEST_ENABLE_BLUETOOTH_LOCATOR_SEARCH);
                return;
            }

            bluetoothAdapter.StartDiscovery();
        }

        private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Null query text is treated as empty.
            adapter.Filter(e.NewText ?? string.Empty);
        }

        private void DevicesListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The position is one of the filtered list the adapter shows.
            if (e.Position >= 0 && e.Position < adapter.Count)
            {
                OnSelectItem?.Invoke(adapter[e.Position]);
            }

            // Runs even when the position is out of range, so every item click closes the dialog.
            Dispose();
        }
    }
}
