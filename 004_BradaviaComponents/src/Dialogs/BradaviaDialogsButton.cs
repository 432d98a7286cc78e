/*
 * Lists the buttons a dialog can report, and declares a click callback whose extra parameter
 * defaults to null.
 */
namespace Bradavia.Components.Dialogs
{
    public enum BradaviaDialogsButton
    {
        None,
        No,
        Yes,

        Cancel
    }

    public delegate void BradaviaDialogEventHandler_ButtonClick(Android.Content.Context context, BradaviaDialogsButton button, object parameter = null);
}
