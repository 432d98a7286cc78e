// Stand-in for the Android platform (Android.Widget.SearchView): a query field that reports each change of its text.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public partial class SearchView : LinearLayout
    {
        readonly EditText m_query;

        public SearchView(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public SearchView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            m_query = new EditText(context);
            // Handled starts false and is never read back; in Android, a listener's result decides
            // whether suggestions are shown.
            m_query.TextChanged += (s, e) => QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, m_query.Text));
            AddView(m_query);
        }

        public void SetQueryHint(string hint) => m_query.Hint = hint;

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public partial class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText)
            {
                Handled = handled;
                NewText = newText;
            }

            public bool Handled { get; set; }
            public string NewText { get; }
        }
    }
}
