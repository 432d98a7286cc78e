/*
 * Shared compile-time constants: three consecutive, distinct integer request codes and one fixed
 * text value.
 */
namespace Alrinor.GalsaTra.Misc;

public static class Constants
{
    public const int REQUEST_ENABLE_BLUETOOTH_MANUAL_DOWNLOAD = 0x1b59;
    public const int REQUEST_ENABLE_BLUETOOTH_AUTO_SYNC = 0x1b5a;
    public const int REQUEST_ENABLE_BLUETOOTH_LOCATOR_SEARCH = 0x1b5b;
    public const string TransferredBy = "DX Field Shield";
}
