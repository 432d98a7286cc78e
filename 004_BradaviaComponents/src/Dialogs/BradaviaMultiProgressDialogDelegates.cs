/*
 * Declares the callbacks of a multi-step progress dialog: an execute step that gets a progress
 * reporter and returns success, plus close and show-details.
 */
using System;
using Android.Content;

namespace Bradavia.Components.Dialogs
{
    public delegate bool BradaviaMultiProgressDialog_Execute(Context context, object param, BradaviaProgressDialog_UpdateProgress procUpdateProgress, params Java.Lang.String[] @params);
    public delegate void BradaviaMultiProgressDialog_Close();
    public delegate void BradaviaMultiProgressDialog_ShowDetails();
}
