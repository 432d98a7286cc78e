/*
 * Shows a non-cancelable, multi-page wizard dialog built from a layout resource, with a title, a
 * message, a dot indicator and Back and Next buttons. All state lives in local variables captured
 * by the click lambdas: the page index, the dialog and the views. Back and Next move the index,
 * show that page and refresh the buttons and indicator. Next past the last page closes the dialog,
 * and so does the close button.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Bradavia.Components.Indicator;
using Bradavia.Core.Droid.Utils;

namespace Bradavia.Components.Dialogs
{
	public class BradaviaWizardDialog
	{
		public static void Show(Context context, int style, List<BradaviaWizardDialogPage> pages)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(context, style);

			builder.SetCancelable(false);

			// Declared before the lambdas so they can capture it. It is assigned only after
			// Create, and the null-conditional Dismiss calls do nothing before then.
			AlertDialog dialog = null;

			// Get custom layout view for dialog
			View viewDialog = LayoutInflater.From(context).Inflate(Resource.Layout.bradavia_lyt_wizarddialog, null);

			BradaviaUtils.DisableMultiTouch(viewDialog);

			// Get references to controls
			View buttonClose = viewDialog.FindViewById<ImageButton>(Resource.Id.hxctdialog_buttonClose);

			TextView pageTitle = viewDialog.FindViewById<TextView>(Resource.Id.hxctdialog_title);
			TextView pageMessage = viewDialog.FindViewById<TextView>(Resource.Id.hxctdialog_message);

			Button btnBack = viewDialog.FindViewById<Button>(Resource.Id.hxctwzrdialog_buttonBack);
			Button btnNext = viewDialog.FindViewById<Button>(Resource.Id.hxctwzrdialog_buttonNext);

			btnBack.Text = "Back";
			btnNext.Text = "Next";

			BradaviaDotsIndicator indicator = viewDialog.FindViewById<BradaviaDotsIndicator>(Resource.Id.hxctwzrdialog_indicator);
			indicator.SetDotsCount(pages.Count);

			// Show close button
			buttonClose.Visibility = ViewStates.Visible;
			buttonClose.Click += (object s, System.EventArgs e) =>
			{
				// Close dialog
				dialog?.Dismiss();
			};

			int iPageIndex = 0;

			// Page 0 is read directly, so an empty page list throws here.
			pageTitle.Text = pages[iPageIndex].Title;
			pageMessage.Text = pages[iPageIndex].Message;

			SetButtonState(btnBack, btnNext, iPageIndex, pages.Count);

			// Wizard back button
			btnBack.Click += (object s, System.EventArgs e) =>
			{
				iPageIndex--;

				if (iPageIndex >= 0 && iPageIndex < pages.Count)
				{
					pageTitle.Text = pages[iPageIndex].Title;
					pageMessage.Text = pages[iPageIndex].Message;
				}
				else
				{
					// Stepping below page 0 clamps the index back to 0 and leaves the shown text
					// unchanged.
					iPageIndex = 0;
				}

				SetButtonState(btnBack, btnNext, iPageIndex, pages.Count);
				indicator.SetSelection(iPageIndex);
			};

			// Wizard next button
			btnNext.Click += (object s, System.EventArgs e) =>
			{
				iPageIndex++;

				if (iPageIndex >= 0 && iPageIndex < pages.Count)
				{
					pageTitle.Text = pages[iPageIndex].Title;
					pageMessage.Text = pages[iPageIndex].Message;
				}
				else
				{
					// Next on the last page clamps the index and closes the dialog. With 3 pages,
					// index 2 becomes 3, is reset to 2, and the dialog is dismissed.
					iPageIndex = pages.Count - 1;

					if (iPageIndex == pages.Count - 1)
						dialog?.Dismiss();						
				}

				SetButtonState(btnBack, btnNext, iPageIndex, pages.Count);
				indicator.SetSelection(iPageIndex);
			};

			builder.SetView(viewDialog);
			dialog = builder.Create();
			dialog.Show();

			// After Show, the window is sized from two dimension resources, and the root view's
			// height is set to the same height resource.
			dialog.Window.SetLayout(context.Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_dialog_width_large), context.Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_dialog_height_large));
			viewDialog.LayoutParameters.Height = context.Resources.GetDimensionPixelSize(Resource.Dimension.bradavia_dialog_height_large);
		}

		private static void SetButtonState(Button back, Button next, int pageIndex, int pageCount) 
		{
			// Back is invisible on the first page or when there is a single page. Next stays
			// visible on every page, since on the last page it dismisses the dialog.
			if (pageIndex == 0 || pageCount == 1)
			{
				back.Visibility = ViewStates.Invisible;
			}
			else 
			{
				back.Visibility = ViewStates.Visible;
			}

			next.Visibility = ViewStates.Visible;
		}
	}
}
