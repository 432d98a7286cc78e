/*
 * Each user-facing English text is a static read-only property whose getter returns a string
 * literal, so no text is built or changed at run time. Texts with numbered placeholders are
 * templates for string.Format-style formatting, and callers must pass the arguments in the order
 * their comments give. Texts without placeholders are shown as they stand. Some properties hold
 * the same words under different names, and editing one never changes another.
 */
namespace Alrinor.Ct.Common.GalsaTra.Localization
{
    /// <summary>
    /// The app's English texts; the comment on a text with placeholders says what its callers pass.
    /// </summary>
    public static class GalsaTraTextStrings
    {
        public static string AreYouSureCaption => "Are you sure?";
        public static string AutoSync => "Auto sync";
        /// <summary>
        /// Same words as AutoSync. Callers choose a name by where the text appears, so a change to
        /// one name leaves the other as it is.
        /// </summary>
        public static string AutoSyncCaption => "Auto sync";
        /// <summary>{0} session name, {1} new line, {2} sessions still queued.</summary>
        public static string AutoSyncUploadStatus => "Uploading session {0}{1}{2} more in the queue";
        public static string Cancel => "Cancel";
        /// <summary>
        /// Reports that cancellation was asked for, in other words than the Cancel button text
        /// above it.
        /// </summary>
        public static string CancelRequested => "Cancel requested";
        public static string CannotConnectToDxManager => "Cannot connect to DX Manager";
        /// <summary>
        /// Holds no placeholder, so it does not say which action was refused.
        /// </summary>
        public static string CannotUseInAutoSync => "This cannot be used while auto sync is on";
        /// <summary>{0} locator name.</summary>
        public static string ConnectingTo => "Connecting to {0}";
        /// <summary>{0} locator name.</summary>
        public static string ConnectionEstablished => "Connected to {0}";
        /// <summary>
        /// Holds no placeholder. The new bounds go into NoLogsBefore and NoLogsAfter, which take
        /// the new start and the new end.
        /// </summary>
        public static string DatesAdjusted => "The dates were adjusted";
        public static string DeletingLogs => "Deleting logs";
        public static string Device => "Device";
        /// <summary>{0} locator name.</summary>
        public static string DisconnectedFromLocator => "Disconnected from {0}";
        public static string DownloadCancelled => "Download cancelled";
        public static string DownloadFinished => "Download finished";
        public static string DownloadingData => "Downloading data";
        public static string DxManagerLoginFailed => "DX Manager login failed";
        public static string DxManagerLoginSuccessful => "Logged in to DX Manager";
        public static string Employee => "Employee";
        public static string EnterPassword => "Enter the password";
        public static string EnterUserName => "Enter the user name";
        public static string Error => "Error";
        /// <summary>
        /// The Error_ prefix groups this text with Error_SelectLogFileToUploadToDxManager. The part
        /// after the colon names the cause, which is that no employee is selected.
        /// </summary>
        public static string Error_AuthenticationError => "Authentication error: no employee is selected";
        public static string Error_SelectLogFileToUploadToDxManager => "Select the logs to upload to DX Manager";
        public static string FileCaption => "File";
        /// <summary>
        /// Says the same thing as PeriodWarning, a start after the end, in other words. Each
        /// property can be edited on its own.
        /// </summary>
        public static string IncorrectPeriod => "The period is incorrect: its start is after its end";
        public static string LastContact => "Last contact";
        public static string LocatorUpload => "Locator upload";
        public static string LogDeletionCancelled => "Log deletion cancelled";
        public static string LoginToDxManager => "Log in to DX Manager";
        /// <summary>
        /// Matches the DD-only steps of IDdLocatorWorkflowService, auto sync among them.
        /// </summary>
        public static string MustBeDdLocator => "This needs a DD locator";
        public static string MustSelectLocator => "Select a locator first";
        /// <summary>{0} the new end of the period.</summary>
        public static string NoLogsAfter => "No logs after {0}";
        /// <summary>{0} the new start of the period.</summary>
        public static string NoLogsBefore => "No logs before {0}";
        /// <summary>
        /// Same words as the WorkflowError.NoLogsDownloaded case, which marks a period whose logs
        /// are all stored already. The caption alone does not give that reason.
        /// </summary>
        public static string NoLogsDownloadedCaption => "No logs downloaded";
        public static string Period => "Period";
        public static string PeriodWarning => "The start date is after the end date";
        /// <summary>
        /// Ends in three full stops, not a single ellipsis character, like the progress texts
        /// further down.
        /// </summary>
        public static string PleaseWait => "Please wait...";
        public static string Search => "Search";
        public static string SelectDevice => "Select device";
        /// <summary>{0} selected sessions, {1} all sessions.</summary>
        public static string SelectedFooter => "{0} of {1} selected";
        public static string SelectedLogsDeleted => "The selected logs were deleted";
        public static string SelectLogFilesToDelete => "Select the logs to delete";
        public static string SelectLogFilesToSendByEmail => "Select the logs to send by e-mail";
        public static string SizeCaption => "Size";
        public static string TimeCaption => "Time";
        /// <summary>
        /// A single lowercase word with no placeholder, so it reads correctly between two values.
        /// </summary>
        public static string To => "to";
        public static string UnsupportedLocatorType => "Unsupported locator type";
        public static string UploadCancelled => "Upload cancelled";
        /// <summary>{0} files done, {1} all files.</summary>
        public static string UploadedFileXOfY => "Uploaded file {0} of {1}";
        public static string UploadFinished => "Upload finished";
        public static string UploadingLogsToDxManager => "Uploading logs to DX Manager";
        /// <summary>
        /// Also ends in three full stops. Unlike ConnectingTo, it has no placeholder for the
        /// locator name.
        /// </summary>
        public static string WaitForConnect => "Waiting for the locator to connect...";
        /// <summary>{0} number of logs (2).</summary>
        public static string WantDeleteLogsDual => "Do you want to delete these {0} logs?";
        /// <summary>{0} number of logs.</summary>
        public static string WantDeleteLogsPlural => "Do you want to delete these {0} logs?";
        /// <summary>{0} number of logs (1).</summary>
        public static string WantDeleteLogsSingular => "Do you want to delete this log?";

        /// <summary>{0} start, {1} end of the period (local).</summary>
        public static string AlreadyDownloaded => "All logs from {0} to {1} are already downloaded";
        /// <summary>
        /// A running-step text with no placeholder, ending in three full stops like the others in
        /// this group.
        /// </summary>
        public static string EnteringLogRetrievalMode => "Entering log retrieval mode...";
        /// <summary>{0} locator name.</summary>
        public static string GetLocatorInfo => "Reading the locator information of {0}...";
        public static string InitiateAutoSync => "Starting auto sync...";
        public static string LoggingInToLocator => "Logging in to the locator...";
        /// <summary>{0} start, {1} end of the period (local).</summary>
        public static string NoLogsAvailable => "No logs available from {0} to {1}";
        /// <summary>{0} new line, {1} records done, {2} all records.</summary>
        public static string RecordXofY => "{0}Record {1} of {2}";
        /// <summary>
        /// The DD link picks up the frame the locator sends on its own, such as the handle release,
        /// when SendAndWait gets a null request. This text asks the user for the event that such a
        /// call waits for.
        /// </summary>
        public static string ReleaseHandle => "Release the locator handle to start the download";
        /// <summary>{0} session name.</summary>
        public static string RetrievingFile => "Retrieving file {0}";
        /// <summary>{0} headers done, {1} all headers.</summary>
        public static string RetrievingLogHeader => "Retrieving log header {0} of {1}";
        public static string RetrievingLogHeaders => "Retrieving log headers...";
        /// <summary>{0} session name.</summary>
        public static string WritingFileToDataBase => "Writing file {0} to the database";
    }
}
