using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Bradavia.Core.Droid.Utils;

using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Bradavia.Components.Dialogs
{
	/// <summary>
	/// A popup with a spinning image, a title and a message, shown while work runs elsewhere; the
	/// caller closes it with Dismiss.
	/// </summary>
	public class BradaviaBasicPogressDialog
	{
		private AlertDialog m_dialog;
		private ImageView m_image;

		/// <summary>
		/// A style of 0 takes BradaviaDialogs.BradaviaDialogsStyle. An empty title is hidden.
		/// </summary>
		public BradaviaBasicPogressDialog(Context context, string title, string message, int style, bool cancelable)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(context, style != 0 ? style : BradaviaDialogs.BradaviaDialogsStyle);
			builder.SetCancelable(cancelable);

			View view = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_dialog_progress, null);
			BradaviaUtils.DisableMultiTouch(view);

			TextView dialogTitle = view.FindViewById<TextView>(Resource.Id.hxctdialog_title);
			TextView dialogMessage = view.FindViewById<TextView>(Resource.Id.hxctdialog_message);
			m_image = view.FindViewById<ImageView>(Resource.Id.hxctdialog_Image);

			dialogTitle.Text = title;
			dialogTitle.Visibility = (title.Length > 0) ? ViewStates.Visible : ViewStates.Gone;
			dialogMessage.Text = message;

			// No percentage and no buttons here.
			view.FindViewById<TextView>(Resource.Id.hxctdialog_progress).Visibility = ViewStates.Gone;
			view.FindViewById<RelativeLayout>(Resource.Id.lytDialogBottom).Visibility = ViewStates.Gone;

			builder.SetView(view);
			m_dialog = builder.Create();
		}

		public void Show()
		{
			m_dialog.Show();

			// One turn every 800 ms, as in the other progress dialogs.
			RotateAnimation rotate = new RotateAnimation(0.0f, 360.0f, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
			rotate.Duration = 800;
			rotate.RepeatCount = Animation.Infinite;
			m_image.StartAnimation(rotate);
		}

		public void Dismiss()
		{
			m_dialog.Dismiss();
		}
	}
}
