namespace Alrinor.Ct.CableLocators.Common.Contracts.Services.Bluetooth
{
    /// <summary>
    /// What a platform needs to open a connection to a locator; each platform defines its own.
    /// </summary>
    public interface IConnectionParameters
    {
    }
}
