/*
 * Exception tied to one DdLocatorStatus, exposed as Status. Its message is the status's GetText
 * result, and an inner exception can be chained.
 */
using System;
using Alrinor.Ct.CableLocators.Common.Models.DdLocator;

namespace Alrinor.Ct.CableLocators.Common.Exceptions
{
    public class DdLocatorException : Exception
    {
        public DdLocatorStatus Status { get; }

        public DdLocatorException(DdLocatorStatus status, Exception innerException = null) 
            : base (GetExceptionMessage(status), innerException)
        {
            Status = status;
        }

        private static string GetExceptionMessage(DdLocatorStatus status)
        {
            return status.GetText();
        }
    }
}
