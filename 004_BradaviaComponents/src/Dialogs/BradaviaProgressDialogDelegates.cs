/*
 * Declares the progress dialog callbacks: cancel; an execute step that returns success; a progress
 * reporter whose message, item index and item state default to empty, 0 and None; and a completion
 * call that gets the result and the parameter.
 */
using System;
using Android.Content;

namespace Bradavia.Components.Dialogs
{
    public delegate void BradaviaProgressDialog_Cancel();
    public delegate bool BradaviaProgressDialog_Execute(Context context, object param, BradaviaProgressDialog_UpdateProgress procUpdateProgress, params Java.Lang.String[] @params);
    public delegate void BradaviaProgressDialog_UpdateProgress(int progress, string message = "", int index = 0, BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItemState state = BradaviaMultiProgressDialog.BradaviaMultiProgressDialogItemState.None);
    public delegate void BradaviaProgressDialog_Complete(Context context, bool result, object param);
}
