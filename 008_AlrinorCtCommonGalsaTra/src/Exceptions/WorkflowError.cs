namespace Alrinor.Ct.Common.GalsaTra.Exceptions
{
    public enum WorkflowError
    {
        /// <summary>
        /// The device holds no logs in the period.
        /// </summary>
        NoLogsPresent,

        /// <summary>
        /// Every log of the period is already stored.
        /// </summary>
        NoLogsDownloaded
    }
}
