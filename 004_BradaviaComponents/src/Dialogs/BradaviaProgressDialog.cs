/*
 * Runs caller-supplied work on a background thread while a non-cancelable dialog shows a spinning
 * image and a percentage. Show builds a BradaviaProgressDialogTask and starts it. The task shows
 * the dialog in OnPreExecute, runs execute in RunInBackground with UpdateProgressBar as its
 * progress reporter, then dismisses the dialog and calls complete in OnPostExecute. When
 * cancelable is set, a Cancel button calls the cancel callback, cancels the task and closes the
 * dialog.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;

using Android.Content.PM;
using Android.Content.Res;

using Bradavia.Core.Droid.Utils;
using Bradavia.Core.Conversion;

using Bradavia.Components.Input;

using AndroidX.ViewPager.Widget;
using Android.Text.Style;
using Android.Graphics;
using Java.Lang;
using Android.Animation;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Views.Animations;

using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Bradavia.Components.Dialogs
{
    public class BradaviaProgressDialog
    {
        /// <summary>
        /// Keeps the callbacks, the dialog and its views for all of AsyncTask's steps; the
        /// constructor runs on the caller's thread and builds the dialog without showing it.
        /// </summary>
        internal class BradaviaProgressDialogTask : AsyncTask<Java.Lang.String, int, bool>
        {
            protected Context m_context;
            protected BradaviaProgressDialog_Execute m_execute;
            protected BradaviaProgressDialog_Complete m_complete;
            protected BradaviaProgressDialog_Cancel m_cancel;
            protected AlertDialog m_dialog;
            protected TextView m_textProgress;
            protected ImageView dialogImage;
            protected object m_ExternalParameter;

            internal BradaviaProgressDialogTask(Context context, string title, string message, string cancelButtonText, bool cancelable, BradaviaProgressDialog_Execute execute, BradaviaProgressDialog_Complete complete, BradaviaProgressDialog_Cancel cancel, object param = null)
            {
                m_context = context;
                m_execute = execute;
                m_complete = complete;
                m_cancel = cancel;
                m_ExternalParameter = param;

                AlertDialog.Builder builder = new AlertDialog.Builder(context, BradaviaDialogs.BradaviaDialogsStyle);

                // Back and taps outside cannot close the dialog; before the work ends the Cancel
                // button, when shown, is the only way out.
                builder.SetCancelable(false);
                m_dialog = null;


                var view = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_dialog_progress, null);

                // Eliminar el multitouch cuando aparece el diálogo de mensaje
                BradaviaUtils.DisableMultiTouch(view);

                TextView messageTitle = view.FindViewById<TextView>(Resource.Id.hxctdialog_title);
                TextView messageText = view.FindViewById<TextView>(Resource.Id.hxctdialog_message);
                dialogImage = view.FindViewById<ImageView>(Resource.Id.hxctdialog_Image);

                Button buttonNo = view.FindViewById<Button>(Resource.Id.hxctdialog_button1);
                Button buttonCancel = view.FindViewById<Button>(Resource.Id.hxctdialog_button2);
                Button buttonYes = view.FindViewById<Button>(Resource.Id.hxctdialog_button3);
                m_textProgress = view.FindViewById<TextView>(Resource.Id.hxctdialog_progress);


                messageTitle.Text = title;
                messageText.Text = message;

                buttonNo.Visibility = ViewStates.Invisible;
                buttonCancel.Visibility = ViewStates.Invisible;
                buttonYes.Visibility = ViewStates.Invisible;

                buttonCancel.Text = cancelButtonText;

                if (cancelable == true)
                {
                    buttonCancel.Visibility = ViewStates.Visible;

                    // Si le damos al botón de Cancelar, cancelamos la tarea
                    buttonCancel.Click += delegate {
                        if (m_cancel != null)
                            m_cancel();

                        // Cancel(true) also interrupts the worker thread; under AsyncTask's rules
                        // a cancelled task runs OnCancelled instead of OnPostExecute, so complete
                        // is not called after this.
                        Cancel(true);
                        if (m_dialog != null)
                            m_dialog.Dismiss();
                    };
                }


                // Establecemos los datos en la ventana que lanzará el diálogo
                builder.SetView(view);


                // Creamos el diálogo de progreso
                m_dialog = builder.Create();
            }

            protected override void OnPreExecute()
            {
                // Starts the text at 0% before the dialog appears.
                UpdateProgressBar(0, ""); 
                
                m_dialog.Show();

                // Animación del loader
                RotateAnimation rotate = new RotateAnimation( 
                    0.0f, 360.0f,
                    Dimension.RelativeToSelf, 0.5f,
                    Dimension.RelativeToSelf, 0.5f
                    );
                rotate.Duration = 800; 
                rotate.RepeatCount = Animation.Infinite; 
                dialogImage.StartAnimation(rotate);
            }

            protected override bool RunInBackground(params Java.Lang.String[] @params)
            {
                // Gives the worker thread a Looper when it has none, so code in execute that needs
                // one on its own thread can run.
                if (Looper.MyLooper() == null)
                    Looper.Prepare();
                
                // Whatever execute returns becomes the result passed to OnPostExecute and then to
                // complete.
                return m_execute(m_context, m_ExternalParameter, UpdateProgressBar, @params);
            }

            /// <summary>
            /// Left empty because progress reaches the screen through UpdateProgressBar and
            /// RunOnUiThread, not through PublishProgress.
            /// </summary>
            protected override void OnProgressUpdate(params int[] values)
            {
            }

            /// <summary>
            /// Only the percentage is shown: iProgress 42 sets the text to "42%", and message,
            /// index and state are accepted but not used. When the context is not an Activity,
            /// nothing is updated.
            /// </summary>
            private void UpdateProgressBar(int iProgress, string message = "", int index = 0, BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItemState state = BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItemState.None)
            {
                if (m_context is Activity)
                {
                    ((Activity)m_context).RunOnUiThread(() => {
                        // Establecemos la posición de progreso
                        m_textProgress.Text = iProgress.ToString() + "%";
                    });
                }
            }

            protected override void OnPostExecute(bool result)
            {
                try
                {
                    // An error from dismissing (the activity was finished or recreated while the
                    // task ran) is dropped, so the complete callback still runs.
                    m_dialog.Dismiss();
                }
                catch { }

                if (m_complete != null)
                    m_complete(m_context, result, m_ExternalParameter);
            }
        }

        public static void Show(Context context, string title, string message, bool cancelable, string cancelButtonText, BradaviaProgressDialog_Execute execute, BradaviaProgressDialog_Complete complete, BradaviaProgressDialog_Cancel cancel, object param = null)
        {
            BradaviaProgressDialogTask task = new BradaviaProgressDialogTask(context, title, message, cancelButtonText, cancelable, execute, complete, cancel, param);
            // Execute returns at once; the dialog shows from OnPreExecute and the work runs on
            // AsyncTask's worker thread.
            task.Execute("");
        }
    }
}
