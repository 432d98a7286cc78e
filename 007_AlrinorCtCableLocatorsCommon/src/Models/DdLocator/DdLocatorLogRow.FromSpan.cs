using System;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator;

public partial struct DdLocatorLogRow
{
    /// <summary>
    /// Convert from a span of bytes holding the given number of rows back to back.
    /// </summary>
    /// <param name="bytes">The array of bytes.</param>
    /// <param name="numberOfRecords">The number expected records.</param>
    /// <returns>The decoded rows.</returns>
    public static unsafe DdLocatorLogRow[] FromSpan(ReadOnlySpan<byte> bytes, int numberOfRecords)
    {
        // Like the header, any length but exactly numberOfRecords rows is rejected before copying.
        if (numberOfRecords < 0 || bytes.Length != numberOfRecords * sizeof(DdLocatorLogRow))
        {
            throw new ArgumentException(string.Format("Cable locator log rows must have exactly {0} bytes each",
                                                      sizeof(DdLocatorLogRow)));
        }

        var rows = new DdLocatorLogRow[numberOfRecords];

        // The array is filled in place, so the rows get the file bytes in file order.
        fixed (DdLocatorLogRow* rowsPtr = rows)
        {
            bytes.CopyTo(new Span<byte>(rowsPtr, bytes.Length));
        }

        return rows;
    }
}
