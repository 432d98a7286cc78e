/*
 * Declares a callback that receives a context, the sender and a selected item index.
 */
using Android.Content;

namespace Bradavia.Components.Dialogs
{
	public delegate void BradaviaDialogEventHandler_CarouselChangeValue(Context context, object sender, int itemIndex);
}
