namespace Alrinor.Ct.Common.GalsaTra.Contracts.Models
{
    /// <summary>
    /// A stored log row, as the CSV export takes it.
    /// </summary>
    public interface IAlrinorLogRow
    {
    }
}
