/*
 * Status codes 0 to 23 for a message's status field, backed by int and not byte like the
 * neighbouring enums.
 */
namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator
{
    public enum DdLocatorStatus
    {
        /// <summary>
        /// DdLocatorMessage.Parse returns a message only for Success, Eof and NoDataAvailable, and
        /// throws every other code as a DdLocatorException.
        /// </summary>
        Success = 0,
        UnknownCommand = 1,
        CommandNotAllowed = 2,
        UnknownParameterName = 3,
        InvalidDataInPayLoad = 4,
        ResendBlock = 5,
        AbortFile = 6,
        Eof = 7,
        InvalidSessionId = 8,
        InvalidChecksum = 9,
        BadlyFormedMessage = 10,
        BadMessageLength = 11,
        MissingInformation = 12,
        Duplication = 13,
        NotFound = 14,
        NoSuchModule = 15,
        TooManyUsers = 16,
        UnknownUser = 17,
        NoDataAvailable = 18,
        NoCommandSupplied = 19,
        DatabaseFailure = 20,
        DatabaseQueryAlreadyInProgress = 21,
        IllegalValueReceived = 22,
        BatteryLow = 23
    }
}
