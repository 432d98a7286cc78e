namespace Alrinor.Ct.Common.GalsaTra.Contracts.Models
{
    /// <summary>
    /// A stored log header.
    /// </summary>
    public interface IAlrinorLogHeader
    {
        long Id { get; }
    }
}
