/*
 * Declares a callback delegate that receives a new checked state as a bool.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Bradavia.Components.Buttons
{
	public delegate void BradaviaCheckedImageButtonEventHandler_CheckedChanged(bool value);
}
