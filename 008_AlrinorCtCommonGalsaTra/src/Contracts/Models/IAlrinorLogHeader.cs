namespace Alrinor.Ct.Common.GalsaTra.Contracts.Models
{
    /// <summary>
    /// A stored log header; LogSessionId links it to its session.
    /// </summary>
    public interface IAlrinorLogHeader
    {
        long Id { get; }

        long LogSessionId { get; }
    }
}
