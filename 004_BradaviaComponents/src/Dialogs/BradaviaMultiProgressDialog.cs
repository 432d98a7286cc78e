/*
 * Shows a dialog that lists several work items while a caller-supplied delegate runs on an
 * AsyncTask background thread. Each item shows either a percentage or a completed/failed icon.
 * Show builds a BradaviaMultiProgressDialogTask, whose constructor inflates the layout and wires
 * the buttons. OnPreExecute shows the dialog, and RunInBackground calls the execute delegate with
 * UpdateProgressBar as its reporter, which moves each report onto the UI thread. The task, its
 * adapter and the caller share one item list, so updates change the caller's items in place.
 * OnPostExecute swaps the cancel button for the details and close buttons and then calls the
 * complete delegate.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using static Android.Widget.TextView;
using Bradavia.Core.Droid.Utils;
using AndroidX.ViewPager.Widget;
using AndroidX.AppCompat.App;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Bradavia.Components.Dialogs
{
    /// <summary>
    /// Class to display dialogs with a message during a task. For this, an async task must be created
    /// </summary>
    public class BradaviaMultiProgressDialog
    {
        /// <summary>
        /// None hides the row's status icon and shows the percentage; Completed and Error show the
        /// icon instead, the ok image for Completed and the failed image for anything else.
        /// </summary>
        public enum BradaviaMultiProgressDialogItemState
        {
            None,
            Completed,
            Error
        }

        /// <summary>
        /// Mutable row state: UpdateProgressBar writes Progress and State on the UI thread, and the
        /// adapter reads them on each redraw.
        /// </summary>
        public class BradaviaMultiProgressDialogItem
        {
            public int Progress
            {
                get;
                set;
            }
            public string Caption
            {
                get;
                set;
            }

            public BradaviaMultiProgressDialogItemState State
            {
                get;
                set;
            }

            public BradaviaMultiProgressDialogItem()
            {
                // A negative Progress means not started: GetView blanks the percentage text and
                // disables both labels. Progress 42, for example, shows "42%" with enabled labels.
                Progress = -1;
                State = BradaviaMultiProgressDialogItemState.None;
            }
        }

        /// <summary>
        /// Starts the task at once; the single empty string passed to Execute reaches the execute
        /// delegate as its params array. Must be called on the UI thread, as AsyncTask requires for
        /// Execute.
        /// </summary>
        static public void Show(Context context, string title, string message, List<BradaviaMultiProgressDialogItem> items, bool cancelable, string cancelButtonText, BradaviaMultiProgressDialog_Execute execute, BradaviaProgressDialog_Complete complete, BradaviaProgressDialog_Cancel cancel, 
            string detailsButtontext, string closeButtonText, BradaviaMultiProgressDialog_ShowDetails showDetails, BradaviaMultiProgressDialog_Close close, object param = null)
        {
            new BradaviaMultiProgressDialogTask(context, title, message, items, cancelButtonText, cancelable, execute, complete, cancel, 
                                            detailsButtontext, closeButtonText, showDetails, close, param).Execute("");
        }

        /// <summary>
        /// Renders the shared item list as dialog rows; the list is held by reference, so changes
        /// made in UpdateProgressBar followed by NotifyDataSetChanged redraw the rows.
        /// </summary>
        internal class BradaviaMultiProgressDialogTaskAdapter : BaseAdapter<BradaviaMultiProgressDialogItem>
        {
            /// <summary>
            /// Caches the three row views in the row's Tag, so recycled rows skip the FindViewById
            /// lookups.
            /// </summary>
            class BradaviaMultiProgressDialogTaskAdapterViewHolder : Java.Lang.Object
            {
                public ImageView Completed
                {
                    get;
                    set;
                }
                public TextView Progress
                {
                    get;
                    set;
                }
                public TextView Title
                {
                    get;
                    set;
                }
            }

            private Context m_context;
            private List<BradaviaMultiProgressDialogItem> m_items;

            public BradaviaMultiProgressDialogTaskAdapter(Context context, List<BradaviaMultiProgressDialogItem> items)
            {
                m_context = context;
                m_items = items;
            }
            public override Java.Lang.Object GetItem(int position)
            {
                return position;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override BradaviaMultiProgressDialogItem this[int position]
            {
                get
                {
                    // Count reports zero for a null list, so the list view does not request
                    // positions in that case.
                    if (m_items != null && m_items.Count > 0)
                        return m_items[position];

                    return null;
                }
            }

            public override int Count
            {
                get
                {
                    if (m_items != null)
                        return m_items.Count;

                    return 0;
                }
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View view = convertView;
                BradaviaMultiProgressDialogTaskAdapterViewHolder holder = null;

                if (view != null)
                    holder = view.Tag as BradaviaMultiProgressDialogTaskAdapterViewHolder;

                // A recycled view whose Tag is not a holder is treated like a missing view, and a
                // fresh row is inflated.
                if (holder == null)
                {
                    holder = new BradaviaMultiProgressDialogTaskAdapterViewHolder();
                    view = LayoutInflater.From(m_context).Inflate(Resource.Layout.bradavia_lyt_dialog_multiprogress_row, parent, false);
                    holder.Completed = view.FindViewById<ImageView>(Resource.Id.imgProgress);
                    holder.Progress = view.FindViewById<TextView>(Resource.Id.lbProgress);
                    holder.Title = view.FindViewById<TextView>(Resource.Id.lbProgressItem);
                    view.Tag = holder;
                }

                holder.Progress.Enabled = m_items[position].Progress >= 0;
                holder.Title.Enabled = m_items[position].Progress >= 0;
                holder.Progress.Text = m_items[position].Progress>=0? m_items[position].Progress.ToString()+"%":"";
                holder.Title.Text = m_items[position].Caption;
                // Exactly one of icon and percentage is visible: a None state shows the
                // percentage, and any other state shows the icon.
                holder.Completed.Visibility = m_items[position].State == BradaviaMultiProgressDialogItemState.None ? ViewStates.Gone : ViewStates.Visible;
                holder.Progress.Visibility = holder.Completed.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;

                // For a None row the failed image is set, but it stays hidden because the icon is
                // Gone.
                holder.Completed.SetImageResource(m_items[position].State == BradaviaMultiProgressDialogItemState.Completed ? Resource.Drawable.bradavia_ic_progress_ok : Resource.Drawable.bradavia_ic_progress_failed);

                return view;
            }
        }

        /// <summary>
        /// AsyncTask that owns the dialog for one run; the Boolean returned by the execute delegate
        /// decides in OnPostExecute whether the dialog closes.
        /// </summary>
        internal class BradaviaMultiProgressDialogTask : AsyncTask<Java.Lang.String, int, Boolean>
        {
            protected Context m_context;
            protected BradaviaMultiProgressDialog_Execute m_execute;
            protected BradaviaProgressDialog_Complete m_complete;
            protected BradaviaProgressDialog_Cancel m_cancel;
            protected Boolean m_bCancelable;
            protected AlertDialog m_dialog;

            protected TextView m_dialogMessage;
            protected Button m_dialogButton1;
            protected Button m_dialogButton2;
            protected Button m_dialogButton3;


            protected List<BradaviaMultiProgressDialogItem> m_Items;
            protected ListView m_ListProgress;
            protected BradaviaMultiProgressDialogTaskAdapter m_Adapter;

            /// <summary>
            /// Opaque caller value handed unchanged to both the execute and the complete delegates.
            /// </summary>
            protected object m_ExternalParameter;


            internal BradaviaMultiProgressDialogTask(Context context, string title, string message, List<BradaviaMultiProgressDialogItem> items, string cancelButtonText, bool cancelable, BradaviaMultiProgressDialog_Execute execute, 
                                                    BradaviaProgressDialog_Complete complete, BradaviaProgressDialog_Cancel cancel, string detailsButtontext, string closeButtonText, 
                                                    BradaviaMultiProgressDialog_ShowDetails showDetails, BradaviaMultiProgressDialog_Close close, object param=null)
            {

                m_context = context;
                m_execute = execute;
                m_complete = complete;
                m_cancel = cancel;
                m_bCancelable = cancelable;
                m_Items = items;
                m_ExternalParameter = param;

                AlertDialog.Builder builder = new AlertDialog.Builder(context, BradaviaDialogs.BradaviaDialogsStyle);

                // Back presses and outside taps cannot close the dialog; only the buttons and
                // OnPostExecute do.
                builder.SetCancelable(false);

                // Stays null until Create below, which is why each click handler checks it before
                // dismissing.
                m_dialog = null;

                
                {
                    View view = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_dialog_multiprogress, null);

                    BradaviaUtils.DisableMultiTouch(view);

                    TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.hxctdialog_title);
                    m_dialogMessage = view.FindViewById<TextView>(Resource.Id.hxctdialog_message);
                    m_ListProgress = view.FindViewById<ListView>(Resource.Id.ListProgress);

                    m_dialogButton1 = view.FindViewById<Button>(Resource.Id.hxctdialog_button1);
                    m_dialogButton2 = view.FindViewById<Button>(Resource.Id.hxctdialog_button2);
                    m_dialogButton3 = view.FindViewById<Button>(Resource.Id.hxctdialog_button3);

                    dialogTitle.Text = title;
                    m_dialogMessage.Text = message;
                    m_Adapter = new BradaviaMultiProgressDialogTaskAdapter(context, items);
                    m_ListProgress.Adapter = m_Adapter;

                    // All buttons start hidden but keep their space (Invisible, not Gone). Cancel
                    // appears only when cancelable, and details and close appear in OnPostExecute.
                    m_dialogButton1.Visibility = ViewStates.Invisible;
                    m_dialogButton2.Visibility = ViewStates.Invisible;
                    m_dialogButton3.Visibility = ViewStates.Invisible;

                    m_dialogButton1.Text = detailsButtontext;
                    m_dialogButton2.Text = cancelButtonText;
                    m_dialogButton3.Text = closeButtonText;

                    if (m_bCancelable)
                    {
                        m_dialogButton2.Visibility = ViewStates.Visible;
                        m_dialogButton2.Click += (object s, EventArgs e) =>
                        {
                            if (m_cancel != null)
                                m_cancel();
                            // Cancel(true) may interrupt the background thread. A cancelled
                            // AsyncTask calls OnCancelled instead of OnPostExecute, so the
                            // complete delegate is not invoked after this button.
                            Cancel(true);
                            if (m_dialog != null)
                                m_dialog.Dismiss();
                        };
                    }

                    // The handler is attached only when a showDetails delegate was given;
                    // OnPostExecute reveals the button in either case.
                    if (showDetails != null)
                    {
                        m_dialogButton1.Click += (object s, EventArgs e) =>
                        {
                            if (showDetails != null)
                                showDetails();
                        };
                    }

                    // The close button always dismisses the dialog, after the close callback when
                    // one was given.
                    m_dialogButton3.Click += (object s, EventArgs e) =>
                    {
                        if (close != null)
                            close();

                        if (m_dialog != null)
                            m_dialog.Dismiss();
                    };

                    builder.SetView(view);
                    m_dialog = builder.Create();
                }
            }

            protected override void OnPreExecute()
            {
                // Resets the first item to 0% with state None before showing; with an empty list,
                // the range check leaves everything untouched.
                UpdateProgressBar(0, "", 0, BradaviaMultiProgressDialogItemState.None);
                
                m_dialog.Show();
            }

            protected override Boolean RunInBackground(params Java.Lang.String[] @params)
            {
                // A background AsyncTask thread has no Looper; preparing one lets the execute
                // delegate use Looper-bound APIs. The null check matters because a second Prepare
                // on a pooled thread that already has one throws.
                if (Looper.MyLooper() == null)
                    Looper.Prepare();
                // The returned Boolean becomes the result passed to OnPostExecute.
                return m_execute(m_context, m_ExternalParameter, UpdateProgressBar, @params);
            }

            /// <summary>
            /// Progress reaches the UI through UpdateProgressBar and RunOnUiThread, not through
            /// PublishProgress and this hook.
            /// </summary>
            protected override void OnProgressUpdate(params int[] values)
            {
            }

            /// <summary>
            /// Handed to the execute delegate as its progress reporter and callable from any
            /// thread; without an Activity context nothing changes. An empty message keeps the
            /// current text, and an index outside the list touches no row. Example: (100, "", 2,
            /// Completed) marks the third row completed, redraws the list, and scrolls to that row
            /// if it lies below the last visible one.
            /// </summary>
            private void UpdateProgressBar(int iProgress, string message, int index, BradaviaMultiProgressDialogItemState state)
            {
                if (m_context as Activity != null)
                {
                    (m_context as Activity).RunOnUiThread(() =>
                    {
                        if (message.Length > 0)
                            m_dialogMessage.Text = message;

                        if (index >= 0 && index < m_Items.Count)
                        {
                            m_Items[index].State = state;
                            m_Items[index].Progress = iProgress;
                            m_Adapter.NotifyDataSetChanged();
                            if (index > m_ListProgress.LastVisiblePosition)
                            {
                                BradaviaListViewHelper.EnsureVisible(m_ListProgress, index);
                            }
                        }
                    });
                }
            }

            protected override void OnPostExecute(Boolean result)
            {
                // An exception from Dismiss (the activity was finished or recreated while the
                // task ran) is dropped, so the buttons and the complete callback still follow.
                try
                {
                    // Equivalent to result || !m_bCancelable: success closes the dialog, while
                    // failure closes it only when it is not cancelable. A cancelable run that
                    // returns false leaves the dialog open with the details and close buttons.
                    if (result || (!m_bCancelable && !result))
                    {
                        m_dialog.Dismiss();
                    }
                }
                catch
                {

                }

                // Cancel is hidden because the task has finished, leaving details and close as the
                // actions on a dialog that stayed open.
                m_dialogButton1.Visibility = ViewStates.Visible;
                m_dialogButton2.Visibility = ViewStates.Invisible;
                m_dialogButton3.Visibility = ViewStates.Visible;

                // Runs whether or not the dialog was dismissed, and receives the execute result
                // and the caller's parameter.
                if (m_complete != null)
                    m_complete(m_context, result,m_ExternalParameter);
            }
        }
    }
}
