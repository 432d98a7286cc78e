/*
 * Builds a demo screen from the example_main layout, sets up each library control in code and
 * hooks its event to Say, which shows a short toast, so every interaction can be seen. Buttons
 * found by id open dialogs through the Click helper. The dialog calls share Answer for button
 * presses, and the progress-style dialogs share Work as their job and Done as their finish
 * callback. OnCreate sets the static dialog style before any dialog can open, because clicks only
 * arrive after it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Bradavia.Components.Buttons;
using Bradavia.Components.Dialogs;
using Bradavia.Components.Input;
using Bradavia.Components.Toast;
using Bradavia.Components.Toolbar;
using Bradavia.Core.Units;

namespace Bradavia.Components.Example
{
	/// <summary>
	/// The library's example: its controls on one screen and a button for each dialog. Each effect
	/// shows as a toast.
	/// </summary>
	[Activity(Label = "Bradavia components", MainLauncher = true, Theme = "@style/BradaviaTheme")]
	public class MainActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.example_main);
			// The style is static on BradaviaDialogs, so it holds for every dialog built later in
			// the process with a style of 0, such as BradaviaBasicPogressDialog.
			BradaviaDialogs.BradaviaDialogsStyle = Components.Resource.Style.BradaviaDialog;

			var toolbar = FindViewById<BradaviaToolbar>(Resource.Id.ex_toolbar);
			toolbar.TitleType = BradaviaToolbarTitleType.Text;
			toolbar.Title = "Bradavia components";
			// The chained assignment sets all three to false.
			toolbar.BackActionVisible = toolbar.UndoVisible = toolbar.RedoVisible = false;
			FindViewById<BradaviaNotification>(Resource.Id.ex_notification).Show(BradaviaNotificationType.Guidance, "Tap a control or a button", 0);

			var sidebar = FindViewById<BradaviaSidebar>(Resource.Id.ex_sidebar);
			sidebar.AddItems(new List<BradaviaBarItem> { new BradaviaBarItem(this, 1, "Home", 0), new BradaviaBarItem(this, 2, "Settings", 0) }, true);
			sidebar.OnItemClick += id => Say("Sidebar item " + id);

			var tabs = FindViewById<BradaviaTabButtonToolbar>(Resource.Id.ex_tabs);
			tabs.AddItem(0, "Maps", true);
			tabs.AddItem(0, "Logs", true);
			tabs.OnChangeSelecedtItem += index => Say("Tab " + index);

			var switchButton = FindViewById<BradaviaSwitchButton>(Resource.Id.ex_switch);
			// The handler reads switchButton.Checked when the event fires, so the toast shows the
			// state after the change and uses nothing from e.
			switchButton.OnChangedValue += (s, e) => Say("Switch " + (switchButton.Checked ? "on" : "off"));
			// The date picker opens on today's date, and its callback formats the chosen date as a
			// four-digit year, month and day joined by dashes.
			FindViewById<BradaviaActionLinkButton>(Resource.Id.ex_date).Click += (s, e) =>
				BradaviaDialogs.SelectDate(this, DateTime.Today, (d, a) => Say("Date " + a.Date.ToString("yyyy-MM-dd")));

			var checkedButton = FindViewById<BradaviaCheckedImageButton>(Resource.Id.ex_checked);
			checkedButton.Label.Text = "Pin";
			checkedButton.OnCheckedChanged += value => Say("Pin " + value);
			FindViewById<BradaviaTileButton>(Resource.Id.ex_tile).Label.Text = "Tile";
			var toggle = FindViewById<BradaviaToggleButtonVertical>(Resource.Id.ex_toggle);
			toggle.AddButton(0);
			toggle.AddButton(0);

			var group = FindViewById<BradaviaGroupCheckedButtons>(Resource.Id.ex_group);
			group.Title = "Units";
			group.AddButton(1, "Metric", 0, 0, 0);
			group.AddButton(2, "Imperial", 0, 0, 8);
			group.OnSelectedItemIndex += index => Say("Units " + index);

			var text = FindViewById<BradaviaEditText>(Resource.Id.ex_text);
			text.Text = "Hello";
			// Returning true from OnCheckNewValue accepts every new text, so the toast is the only
			// effect.
			text.OnCheckNewValue += value => { Say("Text " + value); return true; };
			var integer = FindViewById<BradaviaEditInteger>(Resource.Id.ex_integer);
			// The chained assignment turns on both checks; 42 lies inside the 1 to 100 range set
			// before it.
			integer.CheckMinValue = integer.CheckMaxValue = true;
			integer.MinValue = 1;
			integer.MaxValue = 100;
			integer.Value = 42;
			var distance = FindViewById<BradaviaEditDistance>(Resource.Id.ex_distance);
			distance.DistanceType = BradaviaDistanceUnits.duFeetFractional;
			distance.Value = 1.6764;
			// Three slices of 50, 30 and 20, which add up to 100, each with a colour packed as an
			// ARGB int.
			FindViewById<Chart.BradaviaPieChart>(Resource.Id.ex_chart).PieChartData = new Chart.BradaviaPieChartData(new List<Chart.BradaviaSliceValue> { new Chart.BradaviaSliceValue(50f, Android.Graphics.Color.Red.ToArgb()), new Chart.BradaviaSliceValue(30f, Android.Graphics.Color.Green.ToArgb()), new Chart.BradaviaSliceValue(20f, Android.Graphics.Color.Blue.ToArgb()) });

			// Answer receives whichever BradaviaDialogsButton was pressed and shows it in a toast.
			Click(Resource.Id.ex_info, () => BradaviaDialogs.InformationOK(this, BradaviaDialogsType.Positive, "Information", "The logs are saved.", "OK", Answer));
			// This call passes the dialog style itself instead of relying on the static one set
			// above.
			Click(Resource.Id.ex_yesno, () => BradaviaDialogs.InformationYesNo(this, Components.Resource.Style.BradaviaDialog, BradaviaDialogsType.Warning, "Question", "Delete the logs?", "Yes", "No", Answer, true));
			Click(Resource.Id.ex_report, () => BradaviaDialogs.ReportMessages(this, BradaviaDialogsType.Error, "Errors", "", "Back", "Next", "Close", new ArrayList { "Log 1 failed", "Log 2 failed" }, Answer));
			Click(Resource.Id.ex_progress, () => BradaviaProgressDialog.Show(this, "Progress", "Working", true, "Cancel", Work, Done, () => Say("Cancelled")));
			Click(Resource.Id.ex_waiting, () => BradaviaWaitingDialog.Show(this, "Waiting", "Working", "Cancel", true, Work, Done, () => Say("Cancelled")));
			// Two items, Download and Upload; Work sends step indices 0 and 1 with its updates,
			// one for each item.
			Click(Resource.Id.ex_multiprogress, () => BradaviaMultiProgressDialog.Show(this, "Steps", "", new List<BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItem>
				{ new BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItem { Caption = "Download" }, new BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItem { Caption = "Upload" } },
				true, "Cancel", Work, Done, () => Say("Cancelled"), "Details", "Close", () => Say("Details"), () => Say("Closed")));
			Click(Resource.Id.ex_selection, () => BradaviaSelectionDialogs.SelectionDialog(this, "Locator", "Choose the locator type", "Skip",
				new List<BradaviaSelectionDialogItem> { new BradaviaSelectionDialogItem(1, "DD", 0), new BradaviaSelectionDialogItem(2, "SeriesI", 0) }, true,
				(c, item) => Say("Selected " + item.Caption), Answer));
			Click(Resource.Id.ex_wizard, () => BradaviaWizardDialog.Show(this, Components.Resource.Style.BradaviaDialog, new List<BradaviaWizardDialogPage>
				{ new BradaviaWizardDialogPage("Step 1", "Switch the locator on.", 0), new BradaviaWizardDialogPage("Step 2", "Pair it over Bluetooth.", 0) }));
		}

		/// <summary>
		/// FindViewById returns null for an id that is not in the layout, and the += then throws.
		/// The lambda drops the sender and event args so that callers can pass a plain Action.
		/// </summary>
		private void Click(int id, Action action)
		{
			FindViewById<Button>(id).Click += (s, e) => action();
		}

		/// <summary>
		/// Two steps of 300 ms, reported to whichever progress dialog runs it.
		/// </summary>
		private bool Work(Context context, object param, BradaviaProgressDialog_UpdateProgress update, params Java.Lang.String[] args)
		{
			// Two passes: the updates carry 50 and then 100 as the percentage, the texts Step 1 of
			// 2 and Step 2 of 2, and indices 0 and 1, each marked Completed.
			for (int i = 0; i < 2; i++)
			{
				// Thread.Sleep blocks the calling thread for about 600 ms over both passes.
				Thread.Sleep(300);
				update((i + 1) * 50, "Step " + (i + 1) + " of 2", i, BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItemState.Completed);
			}
			// Work always returns true, so nothing here reports a failed run.
			return true;
		}

		private void Done(Context context, bool result, object param) => Say("Done " + result);

		private void Answer(Context context, BradaviaDialogsButton button, object param) => Say("Pressed " + button);

		/// <summary>
		/// Every effect on the screen ends here as a short BradaviaToast on this activity.
		/// </summary>
		private void Say(string text) => BradaviaToast.MakeText(this, text, ToastLength.Short).Show();
	}
}
