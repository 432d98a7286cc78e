/*
 * Declares a callback that judges a value and returns true or false.
 */
namespace Bradavia.Components.Dialogs
{
	public delegate bool BradaviaDialogEventHandler_CheckValue(object value);
}
