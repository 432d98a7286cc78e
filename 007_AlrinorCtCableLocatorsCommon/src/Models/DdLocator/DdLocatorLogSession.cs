using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.CableLocators.Common.Localization;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator;

/// <summary>
///     Defines a data distribution log file for one session.
/// </summary>
public class DdLocatorLogSession
{
    /// <summary>
    /// A copy of the header struct; adding to Rows does not update its NumberOfRows.
    /// </summary>
    private readonly DdLocatorLogHeader header;

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="header">The <see cref="DdLocatorLogHeader"/>.</param>
    public DdLocatorLogSession(DdLocatorLogHeader header)
    {
        this.header = header;
        // Capacity is taken from the header count. A uint above int.MaxValue becomes negative in
        // the cast and the List constructor throws.
        Rows        = new List<DdLocatorLogRow>((int)header.NumberOfRows);
    }

    /// <summary>
    ///     Gets the session header.
    /// </summary>
    public DdLocatorLogHeader Header => header;

    /// <summary>
    ///     Gets the recoded rows.
    /// </summary>
    public IList<DdLocatorLogRow> Rows { get; }

    /// <summary>
    ///     Serializes asynchronously to a binary stream.
    /// </summary>
    /// <param name="stream">The stream.</param>
    /// <param name="closeAfterWrite">Optional value that indicates whether the stream should be closed after writing.</param>
    public async Task SerializeAsync(Stream stream,
                                     bool   closeAfterWrite = false)
    {
        try
        {
            // The header goes first and the rows follow back to back, with no count or separators.
            // This is the order DeserializeAsync expects.
            await stream.WriteAsync(header.ToMemory()).ConfigureAwait(false);
            foreach (DdLocatorLogRow row in Rows)
            {
                await stream.WriteAsync(row.ToMemory()).ConfigureAwait(false);
            }
        }
        finally
        {
            // The stream is disposed even when a write fails, but only when the caller asked for
            // it.
            if (closeAfterWrite)
            {
                await stream.DisposeAsync().ConfigureAwait(false);
            }
        }
    }

    /// <summary>
    ///     Serializes asynchronously to a binary file.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    public async Task SerializeAsync(string fileName)
    {
        // FileMode.Create truncates an existing file. Opening runs through Task.Run so the
        // constructor does not block the caller.
        Stream fileStream = await Task.Run<Stream>(() => new FileStream(fileName,
                                                                        FileMode.Create,
                                                                        FileAccess.Write,
                                                                        FileShare.None)).ConfigureAwait(false);

        // Passing true makes the stream opened here be disposed after writing.
        await SerializeAsync(fileStream, true).ConfigureAwait(false);
    }

    /// <summary>
    ///     Serializes to a binary stream.
    /// </summary>
    /// <param name="stream">The stream.</param>
    /// <param name="closeAfterWrite">Optional value that indicates whether the stream should be closed after writing.</param>
    public void Serialize(Stream stream,
                          bool   closeAfterWrite = false) =>
        SerializeAsync(stream, closeAfterWrite).GetAwaiter().GetResult();

    /// <summary>
    ///     Serializes to a binary file.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    public void Serialize(string fileName) =>
        SerializeAsync(fileName).GetAwaiter().GetResult();

    /// <summary>
    ///     Deserializes asynchronously from a stream.
    /// </summary>
    /// <param name="stream">The stream.</param>
    /// <param name="closeAfterRead">Optional value that indicates whether the stream should be closed after a reading.</param>
    /// <returns>The<see cref="DdLocatorLogSession" /></returns>
    public static async Task<DdLocatorLogSession> DeserializeAsync(Stream stream,
                                                                   bool   closeAfterRead = false)
    {
        try
        {
            byte[] bytes = new byte[DdLocatorLogHeader.GetSize()];

            // Reads into whatever array `bytes` refers to at call time, so reassigning `bytes`
            // before a call selects the target buffer and size.
            async Task Read()
            {
                int bytesRead = 0;
                // ReadAsync may return fewer bytes than requested, so it loops until the buffer is
                // full.
                while (bytesRead < bytes.Length)
                {
                    int read = await stream.ReadAsync(bytes,
                                                      bytesRead,
                                                      bytes.Length - bytesRead).ConfigureAwait(false);

                    // Zero means the stream ended early. A truncated header or row is reported as
                    // a non-log file rather than returned partially filled.
                    if (read < 1)
                    {
                        throw new InvalidDataException(CableLocatorTextStrings.FileIsNotADdLocatorLogSession);
                    }

                    bytesRead += read;
                }
            }

            await Read().ConfigureAwait(false);
            // Validation of size, session time, row count and schema version happens here, before
            // any rows are read.
            DdLocatorLogHeader header = DdLocatorLogHeader.FromSpan(bytes);
            DdLocatorLogSession logSession = new(header);

            // The loop trusts the header count, capped at 100000 by FromSpan. Bytes after the last
            // row are never read.
            for (int i = 0; i < header.NumberOfRows; i++)
            {
                // A fresh array per row, because the arrays are handed to FromSpan. The
                // reassignment must come before Read so the row bytes land in the new buffer.
                bytes = new byte[DdLocatorLogRow.GetSize()];
                await Read().ConfigureAwait(false);
                logSession.Rows.AddRange(DdLocatorLogRow.FromSpan(bytes, 1));
            }

            return logSession;
        }
        finally
        {
            // Disposal happens on success and on failure alike, including when the header is
            // rejected.
            if (closeAfterRead)
            {
                await stream.DisposeAsync().ConfigureAwait(true);
            }
        }
    }

    /// <summary>
    ///     Deserializes asynchronously from a binary file.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    public static async Task<DdLocatorLogSession> DeserializeAsync(string fileName)
    {
        Stream fileStream = await Task.Run<Stream>(() => new FileStream(fileName,
                                                                        FileMode.Open,
                                                                        FileAccess.Read,
                                                                        FileShare.Read)).ConfigureAwait(false);

        return await DeserializeAsync(fileStream, true).ConfigureAwait(true);
    }

    /// <summary>
    ///     Deserializes from a stream.
    /// </summary>
    /// <param name="stream">The stream.</param>
    /// <param name="closeAfterRead">Optional value that indicates whether the stream should be closed after reading.</param>
    /// <returns>The<see cref="DdLocatorLogSession" /></returns>
    public static DdLocatorLogSession Deserialize(Stream stream,
                                                  bool   closeAfterRead = false) =>
        DeserializeAsync(stream, closeAfterRead).Result;

    /// <summary>
    ///     Deserializes from a binary file.
    /// </summary>
    /// <param name="fileName">The file.</param>
    public static DdLocatorLogSession Deserialize(string fileName) =>
        DeserializeAsync(fileName).Result;
}
