using System;

namespace Alrinor.Ct.Common.GalsaTra.Exceptions
{
    /// <summary>
    /// A download that ends without new logs; Error tells why.
    /// </summary>
    public class WorkflowException : Exception
    {
        public WorkflowException(string message, WorkflowError error) : base(message)
        {
            Error = error;
        }

        public WorkflowError Error { get; }
    }
}
