/*
 * Shows a dialog that offers items as icon-and-caption tiles in a horizontal RecyclerView and
 * reports the user's choice. SelectionDialog inflates the layout, builds a
 * BradaviaSelectionDialogAdapter over the caller's list, and wires its OnItemClick event: a tap
 * dismisses the dialog and passes the chosen item to selectItemClick. Each view holder forwards
 * its click position to the adapter through a private listener interface, which the adapter sets
 * on every bind. A non-empty skip text adds a button that dismisses the dialog and reports
 * BradaviaDialogsButton.Yes. AutofitRecyclerView supplies the horizontal layout manager and
 * derives a column width from ColumnCount.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Bradavia.Core.Droid.Utils;
using Bradavia.Core.Droid.Graphic;
using AndroidX.ViewPager.Widget;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace Bradavia.Components.Dialogs
{
    /// <summary>
    /// Data for one tile: OnBindViewHolder uses Image as a drawable resource id and Caption as its
    /// text. The whole item, including Id, is passed back to selectItemClick.
    /// </summary>
    public class BradaviaSelectionDialogItem
    {
        public BradaviaSelectionDialogItem(int id, string text, int icon)
        {
            Id = id;
            Caption = text;
            Image = icon;
        }

        public int Id
        {
            get;
            set;
        }

        public int Image
        {
            get;
            set;

        }
        public string Caption
        {
            get;
            set;
        }
    }

    public class BradaviaSelectionDialogs
    {
        /// <summary>
        /// message and buttonSkip must be non-null because their Length is read. An empty message
        /// hides the message view, and an empty buttonSkip removes the whole button bar.
        /// </summary>
        public static void SelectionDialog(Context context, string title, string message, string buttonSkip, List<BradaviaSelectionDialogItem> items, bool cancelable,
            BradaviaDialogEventHandler_SelectItemClick selectItemClick, BradaviaDialogEventHandler_ButtonClick buttonClick)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(context, BradaviaDialogs.BradaviaDialogsStyle);
            // cancelable controls dismissal by back press and outside tap and, below, whether the
            // close image button is shown.
            builder.SetCancelable(cancelable);

            // Captured by the click lambdas and assigned only after Create, so each lambda tests
            // it before dismissing.
            AlertDialog dialog = null;

            View view = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_dialog_selection, null);

            BradaviaUtils.DisableMultiTouch(view);

            ImageButton dialogButtonClose = view.FindViewById<ImageButton>(Resource.Id.hxctdialog_buttonClose);
            TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.hxctdialog_title);
            TextView dialogMessage = view.FindViewById<TextView>(Resource.Id.hxctdialog_message);
            AutofitRecyclerView recyclerView = view.FindViewById<AutofitRecyclerView>(Resource.Id.listSelection);
            Button dialogButton1 = view.FindViewById<Button>(Resource.Id.hxctdialog_button1);
            Button dialogButton2 = view.FindViewById<Button>(Resource.Id.hxctdialog_button2);
            Button dialogButton3 = view.FindViewById<Button>(Resource.Id.hxctdialog_button3);
            RelativeLayout lytButtons = view.FindViewById<RelativeLayout>(Resource.Id.lyt_Buttons);

            if (!cancelable)
                dialogButtonClose.Visibility = ViewStates.Gone;

            dialogTitle.Text = title;
            dialogMessage.Text = message;

            if (message.Length <= 0)
                dialogMessage.Visibility = ViewStates.Gone;

            dialogButton1.Visibility = ViewStates.Invisible;
            dialogButton2.Visibility = ViewStates.Invisible;
            dialogButton3.Visibility = ViewStates.Invisible;

            if (buttonSkip.Length > 0)
            {
                dialogButton3.Visibility = ViewStates.Visible;
                dialogButton3.Text = buttonSkip;
                // Skip is reported as BradaviaDialogsButton.Yes, after the dialog has been
                // dismissed.
                dialogButton3.Click += (object s, EventArgs e) =>
                {
                    if (dialog != null)
                        dialog.Dismiss();

                    if (buttonClick!= null)
                        buttonClick(context, BradaviaDialogsButton.Yes,null);
                };
            }

            // Only the skip button can become visible above, so the button bar is removed exactly
            // when buttonSkip is empty.
            if (dialogButton1.Visibility == ViewStates.Invisible && dialogButton2.Visibility == ViewStates.Invisible && dialogButton3.Visibility == ViewStates.Invisible)
                lytButtons.Visibility = ViewStates.Gone;


            BradaviaSelectionDialogAdapter adapter = new BradaviaSelectionDialogAdapter(items);
            // The dialog closes before the callback runs. A position outside the list, such as
            // RecyclerView's -1 for a holder being removed, closes the dialog without a callback.
            adapter.OnItemClick += (View v, int pos) =>
            {
                if (dialog != null)
                    dialog.Dismiss();

                if (selectItemClick != null)
                {
                    if (pos >= 0 && pos < items.Count)
                        selectItemClick(context, items[pos]);
                }
            };
            // Two or fewer items get 13 dp spacing and, in OnCreateViewHolder, the larger tile
            // layout; more items use the small layout with no spacing.
            if (items.Count<=2)
                recyclerView.AddItemDecoration(new Components.Separator.BradaviaSpaceItemDecoration(BradaviaDisplayConverter.DPToPixel(recyclerView.Context, 13, true), false, false));
            
            // One column per item: with 3 items and a measured width of 600 px, OnMeasure computes
            // a column width of 200 px.
            recyclerView.ColumnCount = adapter.ItemCount;
            recyclerView.HasFixedSize = true;

            recyclerView.SetAdapter(adapter);

            builder.SetView(view);
            dialog = builder.Create();
            dialog.Show();

            recyclerView.Measure(recyclerView.Width, recyclerView.Height);
            // The window size is set after Show, using the width and height from two dimension
            // resources.
            dialog.Window.SetLayout(context.Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_dialogselection_width),
                                    context.Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_dialogselection_height));
        }

        /// <summary>
        /// Lets view holders report clicks to the adapter without knowing about its event.
        /// </summary>
        private interface IBradaviaSelectionDialogListener
        {
            void OnClick(View itemView, int position);
        }

        internal class BradaviaSelectionDialogAdapter : RecyclerView.Adapter, IBradaviaSelectionDialogListener
        {
            private List<BradaviaSelectionDialogItem> m_items;

            public delegate void EventHandler_SelectionDialogAdapterClick(View view, int position);
            public event EventHandler_SelectionDialogAdapterClick OnItemClick;

            public BradaviaSelectionDialogAdapter(List<BradaviaSelectionDialogItem> items)
            {
                m_items = items;
            }

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                View view = null;

                // Uses the same threshold as the spacing decoration: more than two items use the
                // small layout.
                if (m_items.Count > 2)
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.bradavia_lyt_dialog_selection_item_small, parent, false);
                else
                    view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.bradavia_lyt_dialog_selection_item, parent, false);


                return new BradaviaSelectionDialogViewHolder(view);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                (holder as BradaviaSelectionDialogViewHolder).SetSelectionDialogListener(this);
                BradaviaSelectionDialogViewHolder actualHolder = holder as BradaviaSelectionDialogViewHolder;

                actualHolder.Image.SetImageResource(m_items[position].Image);
                actualHolder.Caption.Text = m_items[position].Caption;
            }

            /// <summary>
            /// Raises OnItemClick with the holder's adapter position; with no subscribers, the
            /// click is dropped.
            /// </summary>
            public void OnClick(View itemView, int position)
            {
                if (OnItemClick != null)
                    OnItemClick(itemView, position);
            }

            public override int ItemCount
            {
                get
                {
                    return m_items.Count;
                }
            }

            /// <summary>
            /// The whole item view is the click target. AdapterPosition is read at click time, so
            /// it reflects the holder's current position.
            /// </summary>
            private class BradaviaSelectionDialogViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
            {
                private IBradaviaSelectionDialogListener m_listener;
                public View MainView
                {
                    get;
                    private set;
                }

                public ImageView Image
                {
                    get;
                    private set;
                }

                public TextView Caption
                {
                    get;
                    private set;
                }
                public BradaviaSelectionDialogViewHolder(View itemView) : base(itemView)
                {
                    MainView = itemView;
                    Image = itemView.FindViewById<ImageView>(Resource.Id.imageView1);
                    Caption = itemView.FindViewById<TextView>(Resource.Id.textView1);
                    MainView.SetOnClickListener(this);
                }

                public void OnClick(View v)
                {
                    if (m_listener != null)
                        m_listener.OnClick(v, AdapterPosition);
                }

                public void SetSelectionDialogListener(IBradaviaSelectionDialogListener listener)
                {
                    m_listener = listener;
                }
            }
        }
    }
    /// <summary>
    /// RecyclerView that lays items out in a single horizontal row and keeps a per-column width
    /// derived from ColumnCount.
    /// </summary>
    public class AutofitRecyclerView : RecyclerView
    {
        private LinearLayoutManager manager;
        private int columnWidth = -1;
        public int ColumnCount;

        public AutofitRecyclerView(Context context) : base(context)
        {
            init(context, null);
        }

        public AutofitRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            init(context, attrs);
        }

        public AutofitRecyclerView(Context context, IAttributeSet attrs, int defStyle)
                : base(context, attrs, defStyle)
        {
            init(context, attrs);
        }

        /// <summary>
        /// Wraps an existing Java instance and, unlike the other constructors, installs no layout
        /// manager.
        /// </summary>
        public AutofitRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            
        }

        private void init(Context context, IAttributeSet attrs)
        {
            manager = new LinearLayoutManager(base.Context, LinearLayout.Horizontal, false);
            SetLayoutManager(manager);
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // A ColumnCount of zero or less gives -1 instead of dividing by zero. Integer division
            // drops the remainder, so 601 px over 3 columns gives 200.
            columnWidth = ColumnCount > 0 ? MeasuredWidth / ColumnCount : -1;
        }
    }
}
