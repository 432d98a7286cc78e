/*
 * Fixed English message texts, each a read-only static property that returns the same literal
 * every time. Some are errors for the locator messages, log data and text fields. Others cover the
 * Bluetooth state and screen labels. NumberOfLogs and LastUpdated are composite format strings
 * whose {0} is filled with string.Format.
 */
namespace Alrinor.Ct.CableLocators.Common.Localization
{
    /// <summary>
    /// The English texts of the cable locator library and of the screens that use it.
    /// </summary>
    public static class CableLocatorTextStrings
    {
        public static string IncompleteDdLocatorMessage => "The message from the cable locator is incomplete.";

        public static string DdLocatorMessageMismatch => "The reply from the cable locator does not belong to the message sent.";

        public static string FileIsNotADdLocatorLogSession => "The data is not a cable locator log session.";

        public static string StringTooLong => "The text is too long for its field.";

        /// <summary>
        /// ISO 8859-1 is a single-byte character set, so characters above U+00FF cannot be written
        /// in it.
        /// </summary>
        public static string MustBeIso8859Charset => "The text must only contain ISO 8859-1 characters.";

        public static string LoginFailed => "Logging in to the cable locator failed.";

        public static string CouldNotGetStartAndEndDate => "Could not get the start and end date of the logs from the cable locator.";

        public static string CommunicationsError => "Communications error";

        public static string BluetoothDisabled => "Bluetooth is switched off. Switch it on to connect to a cable locator.";

        public static string NoBluetooth => "This device has no Bluetooth.";

        public static string Error => "Error";

        public static string ChooseDevice => "Choose device";

        /// <summary>{0}: the number of logs.</summary>
        public static string NumberOfLogs => "Logs: {0}";

        /// <summary>{0}: the date of the last download.</summary>
        public static string LastUpdated => "Last updated: {0}";
    }
}
