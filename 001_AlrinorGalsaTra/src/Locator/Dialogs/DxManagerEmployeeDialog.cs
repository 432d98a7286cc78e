/*
 * Shows a dialog that cannot be cancelled by back or outside taps. It lists the employees
 * IDxManagerService already holds, narrows them as the user types, and reports the tapped one
 * through a static event. The constructor inflates the layout, wires the handlers and prepares the
 * builder. Show creates and displays the AlertDialog. The close button and a pick both end in
 * Close, which unhooks the handlers, dismisses the dialog and raises Closed.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Bradavia.Components.Utils;
using Alrinor.Ct.Common.GalsaTra.Localization;
using Alrinor.GalsaTra.Adapters;
using Alrinor.GalsaTra.Alrinor.GalsaTra.SoapApi;
using Alrinor.GalsaTra.Contracts.Services;
using Alrinor.GalsaTra.Unity;

namespace Alrinor.GalsaTra.Locator.Dialogs
{
    /// <summary>
    /// Employee pick for DX Manager uploads, listing the employees of the logged-in user. The
    /// events are static: EmployeeSelectedEvent subscribers remove themselves, Closed subscribers
    /// are dropped once the dialog has closed.
    /// </summary>
    public class DxManagerEmployeeDialog
    {
        private readonly AlertDialog.Builder builder;
        /// <summary>
        /// Null until Show runs, and Close dismisses it, so Show must come before any tap can reach
        /// Close.
        /// </summary>
        private AlertDialog dialog;
        private readonly ListView employeesListView;
        private readonly EmployeesAdapter adapter;
        private readonly SearchView searchView;
        private readonly ImageButton closeButton;

        public static event EventHandler<ApiEmployee> EmployeeSelectedEvent;
        public static event EventHandler Closed;

        private readonly IDxManagerService dxManagerService = IoC.Get<IDxManagerService>();

        public DxManagerEmployeeDialog(Context context)
        {
            builder = new AlertDialog.Builder(context, Resource.Style.BradaviaDialog);
            // Back and outside taps do nothing, so the close button or a pick are the only ways
            // the dialog ends and Closed is raised.
            builder.SetCancelable(false);

            View view = LayoutInflater.From(context).Inflate(Resource.Layout.dialog_dx_employees, null);
            closeButton = view.FindViewById<ImageButton>(Resource.Id.button_close);
            TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.title);
            dialogTitle.Text = GalsaTraTextStrings.Employee;

            searchView = view.FindViewById<SearchView>(Resource.Id.search_view);
            searchView.SetQueryHint(GalsaTraTextStrings.Search);
            searchView.QueryTextChange += SearchView_QueryTextChange;

            employeesListView = view.FindViewById<ListView>(Resource.Id.listView);
            // The list is read once, when the dialog is built; employees loaded by a later login
            // appear only in a new dialog.
            adapter = new EmployeesAdapter(context, dxManagerService.GetEmployees());
            employeesListView.Adapter = adapter;

            closeButton.Click += OnCloseClicked;
            employeesListView.ItemClick += EmployeesListView_ItemClick;

            builder.SetView(view);
        }

        public void Show()
        {
            dialog = builder.Create();
            dialog.Show();
        }

        private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // A null query becomes the empty string, so the adapter's Filter always receives a
            // string.
            adapter.Filter(e.NewText ?? string.Empty);
        }

        private void EmployeesListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The position is a row of the filtered list.
            EmployeeSelectedEvent?.Invoke(this, adapter.FilteredEmployees.ElementAt(e.Position));
            // Close runs after the event, so Closed handlers see a pick that has already been
            // reported.
            Close();
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            // When BradaviaClickHelper.CanClick returns false, the tap is ignored and the dialog
            // stays open.
            if (!BradaviaClickHelper.CanClick())
            {
                return;
            }

            Close();
        }

        /// <summary>
        /// Raised after a pick too, so Closed subscribers always run once and are then dropped.
        /// </summary>
        private void Close()
        {
            // The handlers are removed before dismissing, so a tap arriving while the dialog
            // closes cannot run a pick or Close a second time.
            closeButton.Click -= OnCloseClicked;
            employeesListView.ItemClick -= EmployeesListView_ItemClick;
            searchView.QueryTextChange -= SearchView_QueryTextChange;
            dialog.Dismiss();

            Closed?.Invoke(this, EventArgs.Empty);
            // The events are static, so without this the next dialog's close would call these
            // subscribers again.
            Closed = null;
        }
    }
}
