/*
 * Shows the log sessions stored locally for one chosen cable locator, downloads new sessions from
 * it over Bluetooth, and uploads, shares or deletes the sessions the user selects. Sessions for
 * the chosen period are read from SQLite and grouped by local calendar day into
 * groupedLocatorLogs, the collection the expandable list adapter displays. A manual download runs
 * as awaited calls behind a cancellable progress dialog. Auto sync starts two threads: a download
 * loop that queues the id of each newly stored session in uploadQueue and sets uploadEvent, and an
 * upload loop that drains that queue to the server. Work that runs off the main thread reaches the
 * views through the main-looper handler, and the download, upload, delete and auto sync flows all
 * share the single statusDialog field.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using GalsaTra.Resources;
using Bradavia.Components;
using Bradavia.Components.Buttons;
using Bradavia.Components.Dialogs;
using Bradavia.Components.Toast;
using Bradavia.Components.Toolbar;
using Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.CableLocators.Common.Localization;
using Alrinor.Ct.CableLocators.Common.Models.MultipleLocators;
using Alrinor.Ct.Common.GalsaTra;
using Alrinor.Ct.Common.GalsaTra.Contracts.Models;
using Alrinor.Ct.Common.GalsaTra.Contracts.Repositories;
using Alrinor.Ct.Common.GalsaTra.Contracts.Services.Download;
using Alrinor.Ct.Common.GalsaTra.Exceptions;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.Ct.Common.GalsaTra.Models;
using Alrinor.GalsaTra.Adapters.GroupedLogsAdapter;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Extensions;
using Alrinor.GalsaTra.Alrinor.GalsaTra.SoapApi;
using Alrinor.GalsaTra.Locator.Dialogs;
using Alrinor.GalsaTra.Misc;
using Alrinor.GalsaTra.Models;
using Alrinor.GalsaTra.Services;
using Alrinor.GalsaTra.Unity;
using SQLite;
using Unity;
using IBluetoothService = Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth.IBluetoothService;
using DdLogSessionInfo = Alrinor.Ct.Common.GalsaTra.Models.DdLogSessionInfo;
using DdLogHeader = Alrinor.Ct.Common.GalsaTra.Models.DdLogHeader;
using DdLogRow = Alrinor.Ct.Common.GalsaTra.Models.DdLogRow;
using SeriesILogHeader = Alrinor.Ct.Common.GalsaTra.Models.SeriesILogHeader;
using SeriesILogRow = Alrinor.Ct.Common.GalsaTra.Models.SeriesILogRow;
using SeriesILogSessionInfo = Alrinor.Ct.Common.GalsaTra.Models.SeriesILogSessionInfo;
using DxsDevice = Alrinor.Ct.Common.GalsaTra.Models.DxsDevice;
using AppSetting = Alrinor.Ct.Common.GalsaTra.Models.AppSetting;
using Environment = System.Environment;

// ReSharper disable FunctionNeverReturns

namespace Alrinor.GalsaTra.Locator
{
    /// <summary>
    /// Views are bound only in InflateLayout, so the properties that write to views (FromDate,
    /// ToDate, IsInAutoSync, ConnectionState) and OnLoggedInUserChanged need that method to have
    /// run first.
    /// </summary>
    public class LocatorUploadFragment : BradaviaFragment
    {
        /// <summary>
        /// These ids are passed to the sidebar items and switched on in ActionBar_OnItemClick. The
        /// order of the buttons on screen comes from the list in InflateLayout, not from these
        /// values.
        /// </summary>
        private const int ACTION_BAR_DOWNLOAD_ID = 1;
        private const int ACTION_BAR_UPLOAD_ID = 2;
        private const int ACTION_BAR_DELETE_ID = 3;
        private const int ACTION_BAR_SHARE_ID = 4;
        /// <summary>
        /// Bound to the main looper, so each Post runs its action on the UI thread, in the order
        /// the actions were posted. Background loops and Bluetooth callbacks use it to touch views
        /// and dialogs.
        /// </summary>
        private readonly Handler dispatcher = new Handler(Looper.MainLooper);
        /// <summary>
        /// The adapter holds this exact instance, so GroupLogs clears and refills it and never
        /// replaces it.
        /// </summary>
        private readonly ObservableCollection<LogGroup> groupedLocatorLogs = new ObservableCollection<LogGroup>();
        /// <summary>
        /// Wakes the upload loop. The download callback queues an id before setting this event, so
        /// the loop finds the id once it wakes.
        /// </summary>
        private readonly ManualResetEventSlim uploadEvent = new ManualResetEventSlim();
        /// <summary>
        /// Ids of sessions waiting to be uploaded during auto sync. StartAutoSync skips ids that
        /// are already queued, but the download callback and the upload retry paths enqueue without
        /// that check.
        /// </summary>
        private readonly ConcurrentQueue<long> uploadQueue = new ConcurrentQueue<long>();
        /// <summary>
        /// Shared by the auto sync download loop and the Cancel button of its progress dialog. When
        /// the loop sees the cancellation, it swaps in a new source so the next auto sync starts
        /// uncancelled.
        /// </summary>
        private CancellationTokenSource autoSyncDownloadTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Cancelled by the download loop when auto sync ends. The upload loop then disposes it and
        /// swaps in a new source before it exits.
        /// </summary>
        private CancellationTokenSource autoSyncUploadTokenSource = new CancellationTokenSource();
        private readonly SQLiteAsyncConnection connection;
        private readonly IUnityContainer container;

        /// <summary>
        /// Holds the last status text from the auto sync download, so the upload loop can put it
        /// back into the shared dialog after its own progress text has replaced it.
        /// </summary>
        private string currentDownloadThreadMessage = GalsaTraTextStrings.PleaseWait;
        private Button selectLocatorButton;

        private BradaviaSidebar actionBar;
        private Thread autoSyncDownloadThread;

        private Thread autoSyncUploadThread;
        private ChooseLocatorDialog chooseLocatorDialog;
        private ConnectionState connectionState;
        private IDxManagerService dxManagerService;
        private TextView employeeNameTextView;
        private TextView footerTextView;
        private DateTime fromDate;
        private GroupedLogsAdapter groupedListAdapter;
        /// <summary>
        /// True only while DownloadFromLocator has a Bluetooth session open. OnIsConnectChanged
        /// reads it to show a dropped link as an error.
        /// </summary>
        private bool isInManualDownload;

        /// <summary>
        /// Subscribes to the static logged-in-user event, and Dispose removes that subscription.
        /// The handler writes to employeeNameTextView, which exists only after InflateLayout.
        /// </summary>
        public LocatorUploadFragment(SQLiteAsyncConnection connection, IUnityContainer container,
            IDxManagerService dxManagerService)
        {
            this.connection = connection;
            this.container = container;
            this.dxManagerService = dxManagerService;
            TitleType = BradaviaToolbarTitleType.ApplicationVersion;
            Title = GalsaTraTextStrings.LocatorUpload;
            DxManagerService.OnLoggedInUserChanged += OnLoggedInUserChanged;
        }

        public ExpandableListView GroupedList { get; set; }

        public ConnectionState ConnectionState
        {
            get => connectionState;
            set
            {
                connectionState = value;
                // Any state outside the three handled ones throws before the colour is posted. The
                // colour change itself is posted because this setter is also called from Bluetooth
                // callbacks off the main thread; it reads the bar's own context, which a pass that ends
                // after the screen has closed still finds.
                var color = value switch
                {
                    ConnectionState.Connected => Resource.Color.connect_green,
                    ConnectionState.DisconnectedError => Resource.Color.accent_red,
                    ConnectionState.DisconnectedOk => Resource.Color.background_dark_grey,
                    _ => throw new ArgumentException("Unknown connection state")
                };
                dispatcher.Post(() =>
                {
                    autoSyncBar.SetBackgroundColor(new Color(autoSyncBar.Context.GetColor(color)));
                });
            }
        }

        private BradaviaActionLinkButton autoSyncFromDateButton;

        /// <summary>
        /// Holds the start of the period in UTC, since callers convert before assigning. The setter
        /// also shows the value as a local short date on the From button.
        /// </summary>
        public DateTime FromDate
        {
            get => fromDate;
            set
            {
                fromDate = value;
                autoSyncFromDateButton.Text = $"{value.ToLocalTime():d}";
            }
        }

        private BradaviaActionLinkButton autoSyncToDateButton;

        /// <summary>
        /// Holds the end of the period in UTC. Callers set it to the last tick of a day, so that
        /// whole day is included.
        /// </summary>
        public DateTime ToDate
        {
            get => toDate;
            set
            {
                toDate = value;
                autoSyncToDateButton.Text = $"{value.ToLocalTime():d}";
            }
        }

        /// <summary>
        /// Has no backing field. The auto sync switch itself is the state, so reading or writing
        /// this property reads or writes the switch.
        /// </summary>
        public bool IsInAutoSync
        {
            get => autoSyncRow.Checked;
            set => autoSyncRow.Checked = value;
        }

        private TextView autoSyncLabelTextView;
        private TextView employeeLabelTextView;
        private TextView autoSyncPeriodLabelTextView;
        private TextView autoSyncToLabelTextView;
        private TextView logHeaderFileLabelTextView;
        private TextView logHeaderSizeLabelTextView;
        private TextView logHeaderTimeLabelTextView;

        private TextView deviceNameTextView;
        private TextView deviceLastContactTextView;
        private LinearLayout autoSyncMasterLayout;
        private LinearLayout autoSyncEmployeeLayout;

        private LinearLayout autoSyncPeriodLayout;

        private RelativeLayout autoSyncBar;

        private BradaviaSwitchButton autoSyncRow;

        private BradaviaSwitchButton locatorLogsHeaderSwitch;

        private ApiEmployee selectedEmployee;

        private DxsDevice selectedLocator;

        private AlertDialog statusDialog;
        private DateTime toDate;

        /// <summary>
        /// A static event would otherwise keep a reference to this fragment, so the handler is
        /// removed before the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DxManagerService.OnLoggedInUserChanged -= OnLoggedInUserChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tables are created before any query can run. If a user is already logged in, the
        /// employee name is filled in once both awaits have finished.
        /// </summary>
        public override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Creates any of these tables that do not exist yet, so the repositories and the
            // direct connection calls below can rely on them.
            await connection.CreateTablesAsync(CreateFlags.None, typeof(DdLogSessionInfo), typeof(DdLogHeader),
                typeof(DdLogRow), typeof(SeriesILogHeader), typeof(SeriesILogRow), typeof(SeriesILogSessionInfo),
                typeof(DxsDevice), typeof(AppSetting));
            var loggedIn = await dxManagerService.IsLoggedIn();
            if (loggedIn)
            {
                OnLoggedInUserChanged(this, dxManagerService.LoggedInUser);
            }
        }

        /// <summary>
        /// Handles the result of the Bluetooth enable request. When the user accepts, it resumes
        /// the action that asked for it; request codes outside the Bluetooth range go straight to
        /// the base.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // The range test assumes the manual-download and locator-search codes are the lowest
            // and highest of the three Bluetooth request codes.
            if (requestCode is >= Constants.REQUEST_ENABLE_BLUETOOTH_MANUAL_DOWNLOAD and <= Constants.REQUEST_ENABLE_BLUETOOTH_LOCATOR_SEARCH)
            {
                if ((Result) resultCode == Result.Ok)
                {
                    switch (requestCode)
                    {
                        case Constants.REQUEST_ENABLE_BLUETOOTH_MANUAL_DOWNLOAD:
                            DownloadFromLocator();
                            break;
                        case Constants.REQUEST_ENABLE_BLUETOOTH_AUTO_SYNC:
                            StartAutoSync(BluetoothAdapter.DefaultAdapter);
                            break;
                        case Constants.REQUEST_ENABLE_BLUETOOTH_LOCATOR_SEARCH:
                            // The search resumes only if a locator dialog is still referenced.
                            // Otherwise nothing happens.
                            chooseLocatorDialog?.OnSearchClicked(this, EventArgs.Empty);
                            break;
                    }
                }
                else
                {
                    // The auto sync switch is turned off whichever request was refused, because an
                    // auto sync start may have been the one waiting.
                    IsInAutoSync = false;
                    MessageBoxes.ShowMessageBoxWithOkButton(Context, CableLocatorTextStrings.CommunicationsError,
                        CableLocatorTextStrings.BluetoothDisabled);
                }
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Builds the view, binds every widget field, sets the default texts and period, and wires
        /// the events. The adapter must exist before UpdateFooter runs, because the footer reads
        /// its counts.
        /// </summary>
        public override View InflateLayout(LayoutInflater inflater, ViewGroup viewGroup, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.locator_upload, viewGroup, false);

            actionBar = view.FindViewById<BradaviaSidebar>(Resource.Id.dualbar_locator_logs);
            actionBar.SetItemDimension(Resources.GetDimensionPixelSize(Resource.Dimension.sidebar_item_dimension));
            selectLocatorButton = view.FindViewById<Button>(Resource.Id.btn_locator_description);


            actionBar.AddItems(new List<BradaviaBarItem>
            {
                new BradaviaBarItem(Context, ACTION_BAR_DOWNLOAD_ID, string.Empty, Resource.Drawable.ic_dualbar_download),
                new BradaviaBarItem(Context, ACTION_BAR_UPLOAD_ID, string.Empty, Resource.Drawable.ic_dualbar_upload),
                new BradaviaBarItem(Context, ACTION_BAR_SHARE_ID, string.Empty, Resource.Drawable.ic_dualbar_share),
                new BradaviaBarItem(Context, ACTION_BAR_DELETE_ID, string.Empty, Resource.Drawable.ic_dualbar_delete)
            }, false);

            // Every bar click is routed through one handler by item id.
            actionBar.OnItemClick += ActionBar_OnItemClick;

            // Status bar
            autoSyncBar = view.FindViewById<RelativeLayout>(Resource.Id.sync_bar);
            deviceNameTextView = view.FindViewById<TextView>(Resource.Id.tv_locator_name);
            deviceLastContactTextView = view.FindViewById<TextView>(Resource.Id.tv_locator_info);

            autoSyncMasterLayout = view.FindViewById<LinearLayout>(Resource.Id.ll_sync_row);
            autoSyncLabelTextView = view.FindViewById<TextView>(Resource.Id.tv_sync_row);
            autoSyncRow = view.FindViewById<BradaviaSwitchButton>(Resource.Id.swch_sync_row);

            autoSyncPeriodLabelTextView = view.FindViewById<TextView>(Resource.Id.tv_sync_row_period);
            autoSyncPeriodLayout = view.FindViewById<LinearLayout>(Resource.Id.ll_sync_row_period);
            autoSyncEmployeeLayout = view.FindViewById<LinearLayout>(Resource.Id.ll_sync_row_employee);

            autoSyncFromDateButton = view.FindViewById<BradaviaActionLinkButton>(Resource.Id.btn_locator_date_from);
            autoSyncToLabelTextView = view.FindViewById<TextView>(Resource.Id.tv_sync_row_to);
            autoSyncToDateButton = view.FindViewById<BradaviaActionLinkButton>(Resource.Id.btn_locator_date_to);
            employeeLabelTextView = view.FindViewById<TextView>(Resource.Id.tv_sync_row_employee);
            employeeNameTextView = view.FindViewById<TextView>(Resource.Id.tv_sync_row_employee_name);

            // Stays hidden until SetStatusBar shows it, once a locator has been chosen.
            autoSyncMasterLayout.Visibility = ViewStates.Gone;

            logHeaderFileLabelTextView = view.FindViewById<TextView>(Resource.Id.tv_log_header_file);
            logHeaderTimeLabelTextView = view.FindViewById<TextView>(Resource.Id.tv_log_header_time);
            logHeaderSizeLabelTextView = view.FindViewById<TextView>(Resource.Id.tv_log_header_size);

            locatorLogsHeaderSwitch = view.FindViewById<BradaviaSwitchButton>(Resource.Id.swch_locator_logs_header);

            GroupedList = view.FindViewById<ExpandableListView>(Resource.Id.grpLocatorLogs);
            GroupedList.FastScrollEnabled = true;

            groupedListAdapter = new GroupedLogsAdapter(Context, groupedLocatorLogs);
            groupedListAdapter.OnSelectionChanged += GroupedListAdapter_OnSelectionChanged;

            GroupedList.SetAdapter(groupedListAdapter);

            footerTextView = view.FindViewById<TextView>(Resource.Id.tv_foot_locator_log);

            // values
            selectLocatorButton.Text = GalsaTraTextStrings.SelectDevice;
            autoSyncLabelTextView.Text = GalsaTraTextStrings.AutoSync + ":";
            autoSyncPeriodLabelTextView.Text = GalsaTraTextStrings.Period + ":";
            employeeLabelTextView.Text = GalsaTraTextStrings.Employee + ":";
            // The default start is local midnight one month before today, stored in UTC.
            FromDate = DateTime.Now.Date.AddMonths(-1).ToUniversalTime();
            // A day is 864,000,000,000 ticks of 100 ns, so adding 863,999,999,999 gives
            // 23:59:59.9999999 local time today. That moment is then stored in UTC.
            ToDate = DateTime.Now.Date.AddTicks(863999999999L).ToUniversalTime();
            autoSyncToLabelTextView.Text = GalsaTraTextStrings.To;
            logHeaderFileLabelTextView.Text = GalsaTraTextStrings.FileCaption;
            logHeaderTimeLabelTextView.Text = GalsaTraTextStrings.TimeCaption;
            logHeaderSizeLabelTextView.Text = GalsaTraTextStrings.SizeCaption;

            // styles
            employeeNameTextView.PaintFlags = PaintFlags.UnderlineText;

            // events
            selectLocatorButton.Click += BtnSelectLocatorButtonClick;
            locatorLogsHeaderSwitch.OnChangedValue += SwLocatorLogsButtonHeaderOnChangedValue;
            autoSyncRow.OnChangedValue += OnAutoSyncChangedByUser;
            autoSyncFromDateButton.Click += BtnAutoSyncFromDateButtonClick;
            autoSyncToDateButton.Click += BtnAutoSyncToDateButtonClick;
            employeeNameTextView.Click += EmployeeNameTextViewOnClick;

            // The status bar starts hidden. The call is posted, so it applies after the view has
            // been returned.
            SetStatusBar(string.Empty, DateTime.Now, ViewStates.Gone);
            // With an empty list, the footer shows zero selected out of zero.
            UpdateFooter();
            return view;
        }

        /// <summary>
        /// Buckets sessions by the local calendar date of SessionTime. Groups keep the order of the
        /// input, and GroupId is each group's index. For example, sessions at 23:30 and 00:10 local
        /// time fall into two groups, and each group key is that local midnight converted back to
        /// UTC.
        /// </summary>
        private void GroupLogs(IEnumerable<ILogSessionInfo> logs)
        {
            // The local variable shadows the field of the same name, which is why the field is
            // written with this. below.
            var groupedLocatorLogs = logs
                .GroupBy(info => info.SessionTime.ToLocalTime().Date)
                .Select((infos, i) => new LogGroup
                {
                    DateTimeStamp = infos.Key.ToUniversalTime(),
                    Child = infos.ToList(),
                    GroupId = i
                })
                .ToList();

            // The list is refilled in place because the adapter keeps this instance.
            this.groupedLocatorLogs.Clear();
            this.groupedLocatorLogs.AddRange(groupedLocatorLogs);
        }

        /// <summary>
        /// Shows a non-cancelable dialog, stores it in statusDialog and returns it. Its Cancel
        /// button cancels the given token and puts up a "cancel requested" dialog in statusDialog,
        /// so the finally block of the running operation dismisses that dialog instead.
        /// </summary>
        private AlertDialog CreateProgressStatusDialog(CancellationTokenSource tokenSource, string title, string message)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Context);

            builder.SetTitle(title);
            builder.SetMessage(message);
            // Android closes the dialog when a button is clicked, so the Dismiss below only
            // matters if statusDialog refers to another dialog.
            builder.SetNegativeButton(GalsaTraTextStrings.Cancel, (s, e) =>
            {
                tokenSource.Cancel();
                AlertDialog.Builder cancelBuilder = new AlertDialog.Builder(Context);
                cancelBuilder.SetTitle(GalsaTraTextStrings.CancelRequested);
                cancelBuilder.SetMessage(GalsaTraTextStrings.PleaseWait);
                statusDialog?.Dismiss();
                statusDialog?.Dispose();
                statusDialog = cancelBuilder.Create();
                statusDialog?.SetCancelable(false);
                statusDialog?.Show();
            });

            statusDialog = builder.Create();
            statusDialog.SetCancelable(false);
            statusDialog.Show();
            return statusDialog;
        }

        /// <summary>
        /// Returns null on a device without Bluetooth, after showing a message. Every caller stops
        /// on null.
        /// </summary>
        private BluetoothAdapter GetBluetoothAdapter()
        {
            var bluetoothAdapter = BluetoothAdapter.DefaultAdapter;

            if (bluetoothAdapter == null)
            {
                MessageBoxes.ShowMessageBoxWithOkButton(Context, CableLocatorTextStrings.CommunicationsError,
                    CableLocatorTextStrings.NoBluetooth);
            }

            return bluetoothAdapter;
        }

        /// <summary>
        /// Runs on a dedicated thread and loops until cancelled: each pass opens the Bluetooth port
        /// and downloads, and any error other than cancellation shows a message and then retries
        /// from the top. Each pass closes the port again; a cancel also ends the upload thread.
        /// </summary>
        private async void AutoSyncDownloadThread()
        {
            while (true)
            {
                // Resolved again at the start of each pass, and disposed in that pass's finally
                // block.
                IBluetoothService bluetoothService = IoC.Get<IBluetoothService>();
                try
                {
                    // wait for connection
                    dispatcher.Post(() =>
                    {
                        // The last pass's dialog is replaced, not left on screen.
                        statusDialog?.Dismiss();
                        statusDialog = CreateProgressStatusDialog(autoSyncDownloadTokenSource, GalsaTraTextStrings.AutoSyncCaption,
                            GalsaTraTextStrings.WaitForConnect);
                    });

                    var localConnectionParameters =
                        new AndroidBluetoothConnectionParameters
                        {
                            Context = Context,
                            MacAddress = selectedLocator.MacAddress
                        };
                    // Subscribed before the port opens, so the first connect event already updates
                    // the colour and shows a toast.
                    bluetoothService.OnIsConnectChanged += OnIsConnectChanged;
                    await bluetoothService.OpenPort(localConnectionParameters, autoSyncDownloadTokenSource.Token);
                    // Hands the workflow the sessions already listed on screen. This query is not
                    // copied into an array, so it reads the list whenever the workflow enumerates
                    // it.
                    var autoSyncLogSessionsToLocal = this.groupedLocatorLogs
                        .SelectMany(item => item.Child);
                    // For each newly stored session, the callback adds it to the list, queues its
                    // id, and then sets the event, so the upload loop can start on it right away.
                    await ((IDdLocatorWorkflowService) IoC.Get<ILocatorWorkflowService>()).AutoSync(autoSyncDownloadTokenSource, selectedLocator, autoSyncLogSessionsToLocal,
                        DispatchMessageToDialogAndUpdateDownloadThreadMessage, logSessionInfo =>
                        {
                            AddLogSessionToAdapter(logSessionInfo);
                            uploadQueue.Enqueue(logSessionInfo.Id);
                            uploadEvent.Set();
                        });
                }
                catch (OperationCanceledException)
                {
                    // On cancellation, the switch and dialog are reset on the UI thread. The
                    // upload loop is told to stop, and a new download token source is installed
                    // before the loop exits.
                    dispatcher.Post(() =>
                    {
                        IsInAutoSync = false;
                        statusDialog?.Dismiss();
                        statusDialog?.Dispose();
                        statusDialog = null;
                    });
                    autoSyncUploadTokenSource.Cancel();
                    autoSyncDownloadTokenSource.Dispose();
                    autoSyncDownloadTokenSource = new CancellationTokenSource();
                    break;
                }
                catch (Exception ex)
                {
                    // Other errors drop the dialog and show the message. The loop then starts a
                    // new pass, which posts a fresh dialog and reconnects.
                    dispatcher.Post(() =>
                    {
                        statusDialog?.Dismiss();
                        statusDialog?.Dispose();
                        statusDialog = null;
                        MessageBoxes.ShowMessageBoxWithOkButton(Context, CableLocatorTextStrings.Error, ex.Message);
                    });
                }
                finally
                {
                    // The handler is removed before disposing, so closing the port raises no toast
                    // here. The state is then set to grey directly, after an error as well as
                    // after a cancel.
                    bluetoothService.OnIsConnectChanged -= OnIsConnectChanged;
                    bluetoothService.Dispose();
                    ConnectionState = ConnectionState.DisconnectedOk;
                }
            }
        }

        /// <summary>
        /// Runs its checks in order (adapter present, locator chosen, valid period, auto sync off)
        /// and stops at the first that fails, each showing its own message. If Bluetooth is off, it
        /// asks the system to enable it, and OnActivityResult calls this method again.
        /// </summary>
        private async void DownloadFromLocator()
        {
            var bluetoothAdapter = GetBluetoothAdapter();
            if (bluetoothAdapter == null)
            {
                return;
            }

            if (!CheckForSelectedLocator()
                || !CheckForCorrectPeriod()
                || !CheckForAutoSyncOff())
            {
                return;
            }

            if (!bluetoothAdapter.IsEnabled)
            {
                var activateBluetoothIntent = new Intent(BluetoothAdapter.ActionRequestEnable);
                StartActivityForResult(activateBluetoothIntent, Constants.REQUEST_ENABLE_BLUETOOTH_MANUAL_DOWNLOAD);
                return;
            }

            isInManualDownload = true;
            // Shown red until OnIsConnectChanged reports the connection. If the link drops during
            // the download, it stays red.
            ConnectionState = ConnectionState.DisconnectedError;
            var tokenSource = new CancellationTokenSource();
            try
            {
                // Created before the inner try, so its finally block always has a dialog to
                // dismiss.
                statusDialog = CreateProgressStatusDialog(tokenSource, GalsaTraTextStrings.DownloadingData,
                    string.Format(GalsaTraTextStrings.ConnectingTo, selectedLocator.Name));

                var bluetoothService = IoC.Get<IBluetoothService>();
                var locatorWorkflowService = IoC.Get<ILocatorWorkflowService>();
                var localConnectionParameters =
                    new AndroidBluetoothConnectionParameters
                    {
                        Context = Context,
                        MacAddress = selectedLocator.MacAddress
                    };
                try
                {
                    bluetoothService.OnIsConnectChanged += OnIsConnectChanged;
                    await bluetoothService.OpenPort(localConnectionParameters, tokenSource.Token);
                    // The contact time is written to the database and to the status bar as soon as
                    // the port is open, before anything is downloaded.
                    selectedLocator.LastUpdated = DateTime.UtcNow;
                    await connection.UpdateAsync(selectedLocator);
                    SetStatusBar(selectedLocator.Name, selectedLocator.LastUpdated, ViewStates.Visible);
                    // A Cancel pressed while connecting stops the download here, before it begins.
                    tokenSource.Token.ThrowIfCancellationRequested();

                    // Copied into an array, so later list updates from AddLogSessionToAdapter do
                    // not change what the workflow sees.
                    var manualLogSessionsToLocal = this.groupedLocatorLogs
                        .SelectMany(item => item.Child)
                        .ToArray();
                    // Progress text goes to the dialog, and each stored session is added to the
                    // list. The last callback receives the date range the locator actually holds.
                    await locatorWorkflowService.DownloadAndWriteToDatabase(tokenSource, selectedLocator, manualLogSessionsToLocal,
                        FromDate, ToDate, DispatchMessageToDialog, AddLogSessionToAdapter,
                        (localFromDate, localToDate) =>
                        {
                            // If the chosen period reaches beyond the locator's range, a toast
                            // names the missing side or sides. For example, a start one month back
                            // with the oldest log one week back gives the "no logs before" line.
                            // The period is always replaced with the locator's range, with or
                            // without a toast.
                            dispatcher.Post(() =>
                            {
                                var adjustMessage = string.Empty;
                                if (FromDate < localFromDate)
                                {
                                    adjustMessage +=
                                        $"{string.Format(GalsaTraTextStrings.NoLogsBefore, localFromDate)}{Environment.NewLine}";
                                }

                                if (ToDate > localToDate)
                                {
                                    adjustMessage +=
                                        $"{string.Format(GalsaTraTextStrings.NoLogsAfter, localToDate)}{Environment.NewLine}";
                                }

                                if (!string.IsNullOrEmpty(adjustMessage))
                                {
                                    adjustMessage += GalsaTraTextStrings.DatesAdjusted;
                                    BradaviaToast.MakeText(Context, adjustMessage, ToastLength.Long).Show();
                                }

                                FromDate = localFromDate;
                                ToDate = localToDate;
                            });
                        });
                    // Shown only after the workflow has returned without throwing.
                    BradaviaToast.MakeText(Context, GalsaTraTextStrings.DownloadFinished, ToastLength.Long).Show();
                }
                catch (OperationCanceledException)
                {
                    BradaviaToast.MakeText(Context, GalsaTraTextStrings.DownloadCancelled, ToastLength.Long).Show();
                }
                catch (WorkflowException ex) when (ex.Error is WorkflowError.NoLogsPresent or WorkflowError.NoLogsDownloaded)
                {
                    // Dismissed early so the message box does not open beneath the progress
                    // dialog. The finally block dismisses it again.
                    statusDialog.Dismiss();
                    MessageBoxes.ShowMessageBoxWithOkButton(Context, GalsaTraTextStrings.NoLogsDownloadedCaption,
                        ex.Message + ".");
                }
                catch (Exception ex)
                {
                    statusDialog.Dismiss();
                    MessageBoxes.ShowMessageBoxWithOkButton(Context, CableLocatorTextStrings.CommunicationsError,
                        ex.Message);
                }
                finally
                {
                    // The flag is cleared and the handler removed before the service is disposed,
                    // so closing the port does not turn the bar red.
                    isInManualDownload = false;
                    bluetoothService.OnIsConnectChanged -= OnIsConnectChanged;
                    bluetoothService.Dispose();
                    statusDialog.Dismiss();
                    statusDialog.Dispose();
                    statusDialog = null;
                    ConnectionState = ConnectionState.DisconnectedOk;
                }
            }
            finally
            {
                // Runs after the inner finally block, so the token source lives until the dialog
                // and the port are closed.
                tokenSource?.Dispose();
            }
        }

        /// <summary>
        /// May be raised off the UI thread, so the toast and status bar are posted. The colour is
        /// green when connected. A drop turns it red while a manual download or auto sync is
        /// running, and grey otherwise.
        /// </summary>
        private void OnIsConnectChanged(object sender, bool isConnected)
        {
            if (selectedLocator != null)
            {
                dispatcher.Post(() =>
                {
                    var toastMessage = isConnected
                        ? GalsaTraTextStrings.ConnectionEstablished
                        : GalsaTraTextStrings.DisconnectedFromLocator;
                    BradaviaToast.MakeText(Context, string.Format(toastMessage, selectedLocator.Name), ToastLength.Long)
                        .Show();
                    SetStatusBar(selectedLocator.Name, selectedLocator.LastUpdated, ViewStates.Visible);
                });
            }

            ConnectionState = isConnected
                ? ConnectionState.Connected
                : isInManualDownload || IsInAutoSync
                    ? ConnectionState.DisconnectedError
                    : ConnectionState.DisconnectedOk;
        }

        /// <summary>
        /// Keeps a copy so the auto sync upload loop can restore this text after showing its own
        /// progress.
        /// </summary>
        private void DispatchMessageToDialogAndUpdateDownloadThreadMessage(string message)
        {
            currentDownloadThreadMessage = message;
            DispatchMessageToDialog(message);
        }

        /// <summary>
        /// Posted to the UI thread. The empty catch ignores a dialog that was disposed between
        /// posting and running.
        /// </summary>
        private void DispatchMessageToDialog(string message)
        {
            dispatcher.Post(() =>
            {
                try
                {
                    statusDialog?.SetMessage(message);
                }
                catch (ObjectDisposedException)
                {
                }
            });
        }

        /// <summary>
        /// Rebuilds every group from the current sessions plus the new one, newest first, with ties
        /// ordered by name descending. It then expands the group holding the new session and
        /// refreshes the list, status bar and footer.
        /// </summary>
        private void AddLogSessionToAdapter(ILogSessionInfo dbLogSession)
        {
            dispatcher.Post(() =>
            {
                var curData = groupedLocatorLogs.SelectMany(item => item.Child);
                var orderedLogSessionInfos = curData.Concat(new[] {dbLogSession})
                    .OrderByDescending(si => si.SessionTime)
                    .ThenByDescending(si => si.SessionName)
                    .ToArray();

                GroupLogs(orderedLogSessionInfos);
                // Exactly one group can contain the session, because it was just added and all
                // copies share one SessionTime.
                var lastGroup = groupedLocatorLogs.Single(g => g.Child.Contains(dbLogSession));
                // ReSharper disable once AccessToModifiedClosure
                GroupedList.ExpandGroup(lastGroup.GroupId);
                groupedListAdapter.NotifyDataSetChanged();
                SetStatusBar(selectedLocator.Name, selectedLocator.LastUpdated, ViewStates.Visible);
                UpdateFooter();
            });
        }

        /// <summary>
        /// Posted, so it can be called from any thread. The device bar and the auto sync row are
        /// shown or hidden together, and the last contact time appears as a local short time.
        /// </summary>
        private void SetStatusBar(string deviceName, DateTime lastContact, ViewStates visibility)
        {
            dispatcher.Post(() =>
            {
                autoSyncBar.Visibility = visibility;
                deviceNameTextView.Text = GalsaTraTextStrings.Device + " " + deviceName;
                deviceLastContactTextView.Text =
                    $"{GalsaTraTextStrings.LastContact}: {lastContact.ToLocalTime():t}";

                autoSyncMasterLayout.Visibility = visibility;
            });
        }

        /// <summary>
        /// Not posted, so it must run on the UI thread. The call in AddLogSessionToAdapter is
        /// inside its posted action.
        /// </summary>
        private void UpdateFooter()
        {
            footerTextView.Text = string.Format(GalsaTraTextStrings.SelectedFooter,
                groupedListAdapter.SelectionCount, groupedListAdapter.Count);
        }

        private void BtnSelectLocatorButtonClick(object sender, EventArgs e)
        {
            // A new dialog is made on each click. It is kept in the field so OnActivityResult can
            // resume its search once Bluetooth is enabled.
            chooseLocatorDialog = new ChooseLocatorDialog(Context, this);
            chooseLocatorDialog.OnSelectItem += OnBluetoothDeviceSelected;
            chooseLocatorDialog.Show();
        }

        private void ActionBar_OnItemClick(int id)
        {
            switch (id)
            {
                case ACTION_BAR_DOWNLOAD_ID:
                    DownloadFromLocator();
                    break;
                case ACTION_BAR_UPLOAD_ID:
                    LoginAndUploadSelectedSessionsToDxManager();
                    break;
                case ACTION_BAR_DELETE_ID:
                    DeleteSelectedSessions();
                    break;
                case ACTION_BAR_SHARE_ID:
                    ShareSelectedSessions();
                    break;
            }
        }

        /// <summary>
        /// Needs a chosen locator and a valid period. It collects the selected sessions across all
        /// groups and passes their ids to the sharing service.
        /// </summary>
        private async void ShareSelectedSessions()
        {
            if (!CheckForSelectedLocator() || !CheckForCorrectPeriod())
            {
                return;
            }

            var selectedLogSessions = this.groupedLocatorLogs
                .SelectMany(item => item.Child)
                .Where(info => info.Selected)
                .ToArray();

            // If nothing is selected, the user is told and nothing is shared.
            if (!selectedLogSessions.Any())
            {
                MessageBoxes.ShowMessageBoxWithOkButton(Context, GalsaTraTextStrings.Error,
                    GalsaTraTextStrings.SelectLogFilesToSendByEmail);
                return;
            }

            var logSharingService =
                container.Resolve<ILogSharingService>();
            await logSharingService.ShareLogs(selectedLocator, selectedLogSessions.Select(info => info.Id).ToArray());
        }

        /// <summary>
        /// Hides the period and employee rows while auto sync is on and shows them when it is off.
        /// Nothing in this handler stops running loops; they end through the Cancel button of the
        /// auto sync dialog.
        /// </summary>
        private void OnAutoSyncChangedByUser(object sender, EventArgs e)
        {
            autoSyncPeriodLayout.Visibility =
                autoSyncRow.Checked ? ViewStates.Gone : ViewStates.Visible;
            autoSyncEmployeeLayout.Visibility =
                autoSyncRow.Checked ? ViewStates.Gone : ViewStates.Visible;

            if (!IsInAutoSync)
            {
                return;
            }

            var bluetoothAdapter = GetBluetoothAdapter();
            // Auto sync is allowed only for Dd locators; otherwise the switch is reset.
            if (bluetoothAdapter == null || !CheckForDdLocator())
            {
                IsInAutoSync = false;
                return;
            }

            // Starts at once if already logged in. Otherwise it starts after login and the choice
            // of an employee.
            EnsureLogin(() => StartAutoSync(bluetoothAdapter));
        }

        /// <summary>
        /// If Bluetooth is off, it asks the system to enable it, and OnActivityResult restarts this
        /// method with the default adapter. Otherwise it queues the ids still marked as not
        /// uploaded, so leftovers from an earlier run are sent, then starts the download and upload
        /// threads.
        /// </summary>
        private async void StartAutoSync(BluetoothAdapter bluetoothAdapter)
        {
            if (!bluetoothAdapter.IsEnabled)
            {
                var activateBluetoothIntent = new Intent(BluetoothAdapter.ActionRequestEnable);
                StartActivityForResult(activateBluetoothIntent, Constants.REQUEST_ENABLE_BLUETOOTH_AUTO_SYNC);
                return;
            }

            var uploadableSessionIds = await IoC.Get<ILocatorRepository>().GetNonUploadedAutoSyncSessionIds(selectedLocator.Id);
            // Ids already in the queue are skipped, so a session left over from the previous run
            // is not queued twice.
            uploadableSessionIds
                .Where(id => !uploadQueue.Contains(id))
                .Apply(id => uploadQueue.Enqueue(id));

            autoSyncDownloadThread = new Thread(AutoSyncDownloadThread);
            autoSyncDownloadThread.Start();

            autoSyncUploadThread = new Thread(AutoSyncUploadThread);
            autoSyncUploadThread.Start();
        }

        private void BtnAutoSyncFromDateButtonClick(object sender, EventArgs e)
        {
            BradaviaDialogs.SelectDate(Context, FromDate.ToLocalTime(), SelectFromDateCallback);
        }

        /// <summary>
        /// The chosen day becomes the start of the period. A reversed order only raises a warning,
        /// and the list is reloaded anyway.
        /// </summary>
        private async void SelectFromDateCallback(object sender, DatePickerDialog.DateSetEventArgs args)
        {
            FromDate = args.Date.ToUniversalTime();
            WarnOnIncorrectDateOrder();
            await UpdateSessionsFromDataBase();
        }

        private void BtnAutoSyncToDateButtonClick(object sender, EventArgs e)
        {
            BradaviaDialogs.SelectDate(Context, ToDate.ToLocalTime(), SelectToDateCallback);
        }

        private async void SelectToDateCallback(object sender, DatePickerDialog.DateSetEventArgs args)
        {
            // Adding one day minus one tick makes the chosen day count in full.
            ToDate = args.Date.ToUniversalTime().AddTicks(863999999999L);
            WarnOnIncorrectDateOrder();
            await UpdateSessionsFromDataBase();
        }

        /// <summary>
        /// Only warns. Download, upload, share and delete are refused by CheckForCorrectPeriod
        /// instead.
        /// </summary>
        private void WarnOnIncorrectDateOrder()
        {
            if (FromDate <= ToDate)
            {
                return;
            }

            BradaviaToast.MakeText(Context, GalsaTraTextStrings.PeriodWarning, ToastLength.Long).Show();
        }

        private void SwLocatorLogsButtonHeaderOnChangedValue(object sender, EventArgs e)
        {
            // Selects or clears every session through the adapter. The adapter then raises its
            // selection event, and that handler keeps this switch in step.
            groupedListAdapter.SelectAll(locatorLogsHeaderSwitch.Checked);
        }

        /// <summary>
        /// Detaches from the dialog, stores the locator and shows it as grey. The locator is
        /// inserted when new or updated when known. Locator-specific services are then registered
        /// and dxManagerService is re-resolved, so later uploads use them, and finally the list is
        /// reloaded.
        /// </summary>
        private async void OnBluetoothDeviceSelected(DxsDevice item)
        {
            if (chooseLocatorDialog != null)
            {
                chooseLocatorDialog.OnSelectItem -= OnBluetoothDeviceSelected;
                chooseLocatorDialog = null;
            }

            selectedLocator = item;
            ConnectionState = ConnectionState.DisconnectedOk;

            // An Id of 0 means the device has never been stored.
            if (item.Id == 0)
            {
                await connection.InsertAsync(item);
            }
            else
            {
                await connection.UpdateAsync(item);
            }

            this.container.RegisterLocatorServices(item);
            this.dxManagerService = container.Resolve<IDxManagerService>();
 
            SetStatusBar(item.Name, selectedLocator.LastUpdated, ViewStates.Visible);

            await UpdateSessionsFromDataBase();
        }

        /// <summary>
        /// Does nothing until a locator is chosen. Otherwise it reloads that locator's sessions for
        /// the current period, regroups them and refreshes the list and footer.
        /// </summary>
        private async Task UpdateSessionsFromDataBase()
        {
            if (selectedLocator == null)
            {
                return;
            }

            var locatorRepository =
                container.Resolve<ILocatorRepository>();
            var logSessions = await locatorRepository.GetLogSessionsByLocatorId(selectedLocator.Id, FromDate, ToDate);
            GroupLogs(logSessions);
            groupedListAdapter.NotifyDataSetChanged();
            UpdateFooter();
        }

        /// <summary>
        /// The header switch's handler is detached while Checked is set, so that setting it does
        /// not call SelectAll and undo single choices. The Selected flags of the changed sessions
        /// are then saved, inside a transaction.
        /// </summary>
        private async void GroupedListAdapter_OnSelectionChanged(IEnumerable<ILogSessionInfo> changedItems)
        {
            locatorLogsHeaderSwitch.OnChangedValue -= SwLocatorLogsButtonHeaderOnChangedValue;
            locatorLogsHeaderSwitch.Checked = groupedListAdapter.IsAllSelected();
            locatorLogsHeaderSwitch.OnChangedValue += SwLocatorLogsButtonHeaderOnChangedValue;

            await connection.UpdateAllAsync(changedItems, true);

            UpdateFooter();
        }

        private void OnLoggedInUserChanged(object sender, ApiEmployee user)
        {
            selectedEmployee = user;
            // With a null user, the label shows just ", ".
            employeeNameTextView.Text = $"{user?.LastName ?? string.Empty}, {user?.FirstName ?? string.Empty}";
        }

        /// <summary>
        /// Needs a locator, a valid period and a selection, plus a yes to the confirmation. The
        /// deletion runs behind a cancellable dialog, and the list is reloaded whatever the
        /// outcome.
        /// </summary>
        private async void DeleteSelectedSessions()
        {
            if (!CheckForSelectedLocator()
                || !CheckForCorrectPeriod())
            {
                return;
            }

            var selectedLogSessions = groupedLocatorLogs
                .SelectMany(group => group.Child)
                .Where(info => info.Selected)
                .ToArray();
            if (!selectedLogSessions.Any())
            {
                MessageBoxes.ShowMessageBoxWithOkButton(Context, GalsaTraTextStrings.Error,
                    GalsaTraTextStrings.SelectLogFilesToDelete);
                return;
            }

            // The wording depends on the count. For example, five selected sessions use the plural
            // text formatted with 5.
            var deleteMessage =
                selectedLogSessions.Length switch
                {
                    1 => GalsaTraTextStrings.WantDeleteLogsSingular,
                    2 => GalsaTraTextStrings.WantDeleteLogsDual,
                    _ => GalsaTraTextStrings.WantDeleteLogsPlural
                }; 

            var result = await MessageBoxes.ShowYesNoMessageBox(Context, GalsaTraTextStrings.AreYouSureCaption,
                string.Format(deleteMessage, selectedLogSessions.Length));
            if (!result)
            {
                return;
            }

            var tokenSource = new CancellationTokenSource();

            try
            {
                statusDialog = CreateProgressStatusDialog(tokenSource, GalsaTraTextStrings.DeletingLogs, "");
                var ids = selectedLogSessions
                    .Select(data => data.Id)
                    .ToList();
                var locatorRepository =
                    container.Resolve<ILocatorRepository>();
                try
                {
                    // The token source is passed so the dialog's Cancel button can stop the
                    // deletion.
                    await locatorRepository.DeleteByIds(ids, tokenSource);
                    BradaviaToast.MakeText(Context, GalsaTraTextStrings.SelectedLogsDeleted, ToastLength.Long).Show();
                }
                catch (OperationCanceledException)
                {
                    BradaviaToast.MakeText(Context, GalsaTraTextStrings.LogDeletionCancelled, ToastLength.Long).Show();
                }
                catch (Exception ex)
                {
                    MessageBoxes.ShowMessageBoxWithOkButton(Context, CableLocatorTextStrings.Error,
                        ex.Message);
                }
                finally
                {
                    statusDialog.Dismiss();
                    statusDialog.Dispose();
                    statusDialog = null;
                    // Reloaded even after a failure or cancel, so the list shows whatever was
                    // actually deleted.
                    await UpdateSessionsFromDataBase();
                }
            }
            finally
            {
                tokenSource?.Dispose();
            }
        }

        /// <summary>
        /// Equal dates pass. Only a start after the end is refused.
        /// </summary>
        private bool CheckForCorrectPeriod()
        {
            var bad = FromDate > ToDate;
            if (bad)
            {
                MessageBoxes.ShowMessageBoxWithOkButton(Context, GalsaTraTextStrings.Error,
                    GalsaTraTextStrings.IncorrectPeriod);
            }

            return !bad;
        }

        private bool CheckForSelectedLocator()
        {
            if (selectedLocator == null)
            {
                MessageBoxes.ShowMessageBoxWithOkButton(Context, GalsaTraTextStrings.Error,
                    GalsaTraTextStrings.MustSelectLocator);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fails both when no locator is chosen and when the chosen one is not a Dd locator.
        /// </summary>
        private bool CheckForDdLocator()
        {
            if (selectedLocator == null || selectedLocator.LocatorType != LocatorType.Dd)
            {
                MessageBoxes.ShowMessageBoxWithOkButton(Context, GalsaTraTextStrings.Error,
                    GalsaTraTextStrings.MustBeDdLocator);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Download is refused while auto sync runs, since both would use the locator's Bluetooth
        /// link.
        /// </summary>
        private bool CheckForAutoSyncOff()
        {
            if (!IsInAutoSync)
            {
                return true;
            }

            MessageBoxes.ShowMessageBoxWithOkButton(Context, GalsaTraTextStrings.Error,
                GalsaTraTextStrings.CannotUseInAutoSync);
            return false;
        }

        /// <summary>
        /// Runs the action at once if already logged in. Otherwise it shows the login dialog and
        /// then the employee dialog, and runs the action only after an employee is picked. Closing
        /// that dialog without a pick removes the handler, so the action never runs.
        /// </summary>
        private async void EnsureLogin(Action action = null)
        {
            var loggedIn = await dxManagerService.IsLoggedIn();
            if (loggedIn)
            {
                action?.Invoke();
                return;
            }

            var loginDialog = new DxManagerLoginDialog(Context);
            loginDialog.LoginSuccessfulEvent += () =>
            {
                // After logging in, present the employee dialog
                var employeeDialog = new DxManagerEmployeeDialog(Context);
                // These events are static, so each handler removes itself after one use and does
                // not fire for later dialogs.
                DxManagerEmployeeDialog.EmployeeSelectedEvent += OnEmployeeSelected;
                DxManagerEmployeeDialog.Closed += OnEmployeeDialogClosed;

                employeeDialog.Show();
            };
            loginDialog.Show();

            void OnEmployeeSelected(object sender, ApiEmployee employee)
            {
                DxManagerEmployeeDialog.EmployeeSelectedEvent -= OnEmployeeSelected;
                // DialogOnEmployeeSelectedEvent sets selectedEmployee before its first await, so
                // the action already sees the new employee.
                DialogOnEmployeeSelectedEvent(sender, employee);
                action?.Invoke();
            }

            void OnEmployeeDialogClosed(object sender, EventArgs e)
            {
                DxManagerEmployeeDialog.EmployeeSelectedEvent -= OnEmployeeSelected;
            }
        }

        /// <summary>
        /// Needs a chosen locator, a valid period and at least one selected session. It then makes
        /// sure a user is logged in before uploading.
        /// </summary>
        private void LoginAndUploadSelectedSessionsToDxManager()
        {
            if (!CheckForSelectedLocator()
                || !CheckForCorrectPeriod())
            {
                return;
            }

            var selectedUploadLogSessions =groupedLocatorLogs
                .SelectMany(group => group.Child)
                .Where(info => info.Selected)
                .ToArray();
            if (!selectedUploadLogSessions.Any())
            {
                BradaviaDialogs.InformationOK(Context, BradaviaDialogsType.Error, GalsaTraTextStrings.Error,
                    GalsaTraTextStrings.Error_SelectLogFileToUploadToDxManager);
                return;
            }

            // The async lambda is passed as an Action, so the caller does not wait for the upload.
            EnsureLogin(async () =>
            {
                await UploadSelectedSessionsToDxManager();
            });
        }

        /// <summary>
        /// Companion loop to the download thread; it drains uploadQueue whenever uploadEvent is set
        /// and ends only on cancellation, which the download thread raises when auto sync ends.
        /// </summary>
        private async void AutoSyncUploadThread()
        {
            while (true)
            {
                try
                {
                    // The workflow drains the queue while the event is set, calling the callback
                    // once per session. It stops by throwing OperationCanceledException when the
                    // token is cancelled.
                    await ((IDdLocatorWorkflowService) IoC.Get<ILocatorWorkflowService>()).UploadCurrentQueue(uploadQueue, autoSyncUploadTokenSource.Token, 
                        uploadEvent, async logSessionInfo =>
                        {
                            // With no employee chosen, the empty Guid is sent as the employee id.
                            var employeeObjectId = selectedEmployee?.ObjectId?.ToString() ?? Guid.Empty.ToString();
                            var instrumentEmployeeId = new Guid(employeeObjectId);
                            try
                            {
                                // Subscribed for this one session and removed in finally, so
                                // handlers do not pile up across sessions.
                                dxManagerService.OnFileUploadProgress += OnFileUploadProgressInAutoSync;
                                var errorList = await dxManagerService.UploadLogs(selectedLocator,
                                    new[] {logSessionInfo.Id},
                                    instrumentEmployeeId, autoSyncUploadTokenSource.Token);
                                // A session the server rejects is queued again and its errors are
                                // shown. The pause is cancellable, and a cancel during it lands in
                                // the OperationCanceledException catch below.
                                if (errorList.Count > 0)
                                {
                                    uploadQueue.Enqueue(logSessionInfo.Id);
                                    dispatcher.Post(() =>
                                    {
                                        BradaviaToast.MakeText(Context, string.Join(Environment.NewLine, errorList),
                                            ToastLength.Long).Show();
                                    });
                                    await Task.Delay(500, autoSyncUploadTokenSource.Token);
                                    return;
                                }
                            
                            }
                            catch (OperationCanceledException)
                            {
                                // Auto sync ended; the session stays not uploaded and the next
                                // start queues it again.
                                return;
                            }
                            catch (Exception ex)
                            {
                                // A server that cannot be reached is reported like a refused file,
                                // and the session is queued again.
                                uploadQueue.Enqueue(logSessionInfo.Id);
                                dispatcher.Post(() =>
                                {
                                    BradaviaToast.MakeText(Context, ex.Message, ToastLength.Long).Show();
                                });
                                return;
                            }
                            finally
                            {
                                dxManagerService.OnFileUploadProgress -= OnFileUploadProgressInAutoSync;
                                // Restores the download loop's last status text after the upload
                                // progress has overwritten it.
                                DispatchMessageToDialog(currentDownloadThreadMessage);
                            }

                            // Runs only after a successful upload, so the list picks up the new
                            // upload state.
                            dispatcher.Post(async () => await UpdateSessionsFromDataBase());

                            // Shows the session's name and how many ids are still queued.
                            void OnFileUploadProgressInAutoSync(object sender, (int scannedFiles, int totalFiles) progress)
                            {
                                // In autoSync, there is only one log and there is a dequeue, so we display the count in the queue
                                var message = string.Format(GalsaTraTextStrings.AutoSyncUploadStatus,
                                    logSessionInfo.SessionName, Environment.NewLine, uploadQueue.Count);
                                DispatchMessageToDialog(message);
                            }
                        });
                }
                catch (OperationCanceledException)
                {
                    // A new source is installed so the next auto sync starts uncancelled. The
                    // thread field is cleared as this loop ends.
                    autoSyncUploadTokenSource.Dispose();
                    autoSyncUploadTokenSource = new CancellationTokenSource();
                    autoSyncUploadThread = null;
                    break;
                }
                catch
                {
                    // The failed pass is dropped; the half-second delay keeps a repeating failure
                    // from retrying in a tight loop.
                    await Task.Delay(500);
                }
            }
        }

        /// <summary>
        /// Needs a chosen employee. It uploads the ids of all selected sessions in one call behind
        /// a cancellable dialog, toasts each error returned, and finally reloads the list and the
        /// header switch.
        /// </summary>
        private async Task UploadSelectedSessionsToDxManager()
        {
            if (selectedEmployee == null)
            {
                BradaviaToast.MakeText(Context, GalsaTraTextStrings.Error_AuthenticationError, ToastLength.Long).Show();
                return;
            }

            // The employee's ObjectId is turned into text and parsed back into a Guid.
            var instrumentEmployeeId = new Guid(selectedEmployee.ObjectId.ToString());

            var selectedUploadLogSessions = groupedLocatorLogs
                .SelectMany(group => group.Child)
                .Where(info => info.Selected)
                .Select(data => data.Id)
                .ToList();
            using (var tokenSource = new CancellationTokenSource())
            {
                statusDialog = CreateProgressStatusDialog(tokenSource,
                    GalsaTraTextStrings.UploadingLogsToDxManager,
                    string.Empty);
                try
                {
                    dxManagerService.OnFileUploadProgress += OnFileUploadProgress;
                    // A Cancel pressed before the upload begins stops it here.
                    tokenSource.Token.ThrowIfCancellationRequested();

                    var errorList = await dxManagerService.UploadLogs(selectedLocator, selectedUploadLogSessions,
                        instrumentEmployeeId, tokenSource.Token);
                    if (errorList.Any())
                    {
                        foreach (var error in errorList)
                        {
                            BradaviaToast.MakeText(Context, error, ToastLength.Long).Show();
                        }
                    }
                    else
                    {
                        BradaviaToast.MakeText(Context, GalsaTraTextStrings.UploadFinished, ToastLength.Long).Show();
                    }
                }
                catch (OperationCanceledException)
                {
                    BradaviaToast.MakeText(Context, GalsaTraTextStrings.UploadCancelled, ToastLength.Long).Show();
                }
                catch (Exception ex)
                {
                    MessageBoxes.ShowMessageBoxWithOkButton(Context, CableLocatorTextStrings.Error,
                        ex.Message);
                }
                finally
                {
                    dxManagerService.OnFileUploadProgress -= OnFileUploadProgress;
                    statusDialog.Dismiss();
                    statusDialog.Dispose();
                    statusDialog = null;
                    await UpdateSessionsFromDataBase();
                    // The switch is set with its handler detached, for the same reason as in
                    // GroupedListAdapter_OnSelectionChanged.
                    locatorLogsHeaderSwitch.OnChangedValue -= SwLocatorLogsButtonHeaderOnChangedValue;
                    locatorLogsHeaderSwitch.Checked = groupedListAdapter.IsAllSelected();
                    locatorLogsHeaderSwitch.OnChangedValue += SwLocatorLogsButtonHeaderOnChangedValue;
                }
            }

            // For example, progress (3, 7) shows the "file 3 of 7" text in the dialog.
            void OnFileUploadProgress(object sender, (int scannedFiles, int totalFiles) progress)
            {
                var message = string.Format(
                    GalsaTraTextStrings.UploadedFileXOfY, progress.scannedFiles, progress.totalFiles);
                DispatchMessageToDialog(message);
            }
        }

        /// <summary>
        /// Works only once an employee is known. The Closed handler removes the selection handler
        /// if no new employee is picked.
        /// </summary>
        private void EmployeeNameTextViewOnClick(object sender, EventArgs e)
        {
            if (selectedEmployee == null)
            {
                return;
            }

            var employeeSelectionDialog = new DxManagerEmployeeDialog(Context);
            DxManagerEmployeeDialog.Closed += OnClosedOnce;
            DxManagerEmployeeDialog.EmployeeSelectedEvent += DialogOnEmployeeSelectedEvent;
            employeeSelectionDialog.Show();

            void OnClosedOnce(object sender, EventArgs e)
            {
                DxManagerEmployeeDialog.EmployeeSelectedEvent -= DialogOnEmployeeSelectedEvent;
            }
        }

        /// <summary>
        /// Removes itself from the static event, stores the employee and saves it as the last user,
        /// then updates the shown name.
        /// </summary>
        private async void DialogOnEmployeeSelectedEvent(object sender, ApiEmployee employee)
        {
            DxManagerEmployeeDialog.EmployeeSelectedEvent -= DialogOnEmployeeSelectedEvent;
            selectedEmployee = employee;
            var lastUserSetting = new AppSetting(AppSetting.LastUserId, employee.ObjectId.ToString());
            // Insert-or-replace, so an existing row with the same primary key is overwritten
            // instead of duplicated.
            await connection.InsertOrReplaceAsync(lastUserSetting);

            OnLoggedInUserChanged(this, employee);
        }
    }
}
