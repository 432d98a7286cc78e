namespace Alrinor.Ct.Common.GalsaTra.Contracts.Models
{
    /// <summary>
    /// A stored log row; LogHeaderId links it to its header.
    /// </summary>
    public interface IAlrinorLogRow
    {
        long Id { get; }

        long LogHeaderId { get; }
    }
}
