/*
 * Lists the kinds of dialog: none, positive, warning and error.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;

namespace Bradavia.Components.Dialogs
{
    public enum BradaviaDialogsType
    {
        None,
        Positive,
        Warning,
        Error
    }
}
