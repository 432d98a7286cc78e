/*
 * Declares a callback that receives a context and the selection dialog item that was clicked.
 */
using Android.Content;

namespace Bradavia.Components.Dialogs
{
	public delegate void BradaviaDialogEventHandler_SelectItemClick(Context context, BradaviaSelectionDialogItem item);
}
