/*
 * Binds a list of employees to Android list rows and shows each one as "LastName, FirstName". The
 * constructor points both the full sequence and the filtered sequence at the same input. Filter
 * narrows FilteredEmployees to a lazy query over the full list, and ClearFilter resets it; both
 * then ask the list to redraw. Count and the indexer read FilteredEmployees, so each row lookup
 * runs that query again.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Alrinor.GalsaTra.Alrinor.GalsaTra.SoapApi;

namespace Alrinor.GalsaTra.Adapters
{
    public class EmployeesAdapter : BaseAdapter<string>
    {
        readonly Context context;
        readonly IEnumerable<ApiEmployee> employees;
        public IEnumerable<ApiEmployee> FilteredEmployees;

        public EmployeesAdapter(Context context, IEnumerable<ApiEmployee> employees)
        {
            this.employees = this.FilteredEmployees = employees;
            this.context = context;
        }

        public override long GetItemId(int position)
        {
            // Ids are row positions in the current filtered order, so they change when the filter
            // changes.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = (convertView ?? LayoutInflater.From(context).Inflate(Resource.Layout.galsatra_list_item_apple, parent, false));
            TextView content = view.FindViewById<TextView>(Resource.Id.ContactsListItemTextViewContent);
            content.Text = this[position];

            return view;
        }

        public void Filter(string filter)
        {
            if (filter == string.Empty)
            {
                ClearFilter();
                return;
            }

            // The fields are joined with no separator and compared in lower case, so a match can
            // span two fields: FirstName "Anna" and LastName "Smith" give "annasmith…", which
            // contains "nasmith".
            this.FilteredEmployees = this.employees.Where(employee => (employee.FirstName + employee.LastName + employee.Email + employee.ExUserName).ToLowerInvariant().Contains(filter.ToLowerInvariant()));
            this.NotifyDataSetChanged();
        }

        public void ClearFilter()
        {
            this.FilteredEmployees = this.employees;
            this.NotifyDataSetChanged();
        }

        public override int Count => this.FilteredEmployees.Count();

        public override string this[int position]
        {
            get 
            { 
                ApiEmployee entry = this.FilteredEmployees.ElementAt(position);
                return $"{entry.LastName}, {entry.FirstName}";
            }
        }
    }
}
