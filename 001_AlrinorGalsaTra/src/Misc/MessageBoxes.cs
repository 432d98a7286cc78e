using System.Threading.Tasks;
using Android.Content;
using Bradavia.Components.Dialogs;

namespace Alrinor.GalsaTra.Misc;

/// <summary>
/// The app's message boxes, drawn by BradaviaDialogs; call them on the UI thread.
/// </summary>
public static class MessageBoxes
{
    public static void ShowMessageBoxWithOkButton(Context context, string title, string message)
    {
        BradaviaDialogs.InformationOK(context, BradaviaDialogsType.Error, title, message);
    }

    /// <summary>
    /// Completes with true when Yes is tapped and with false for No.
    /// </summary>
    public static Task<bool> ShowYesNoMessageBox(Context context, string title, string message)
    {
        var answer = new TaskCompletionSource<bool>();
        BradaviaDialogs.InformationYesNo(context, BradaviaDialogs.BradaviaDialogsStyle, BradaviaDialogsType.Warning,
            title, message, "Yes", "No",
            (_, button, _) => answer.TrySetResult(button == BradaviaDialogsButton.Yes), false);
        return answer.Task;
    }
}
