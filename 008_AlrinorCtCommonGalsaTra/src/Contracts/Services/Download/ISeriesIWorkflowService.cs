namespace Alrinor.Ct.Common.GalsaTra.Contracts.Services.Download
{
    /// <summary>
    /// Marks the Series I workflow; it adds nothing to <see cref="ILocatorWorkflowService" />.
    /// </summary>
    public interface ISeriesIWorkflowService
    {
    }
}
