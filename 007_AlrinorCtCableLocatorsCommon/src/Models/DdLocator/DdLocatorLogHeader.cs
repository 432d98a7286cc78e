using System;
using System.IO;
using System.Runtime.InteropServices;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.CableLocators.Common.Localization;
using Alrinor.Ct.CableLocators.Common.Services.Locators;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator;

/// <summary>
///     Defines a data distribution cable locator log file header.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct DdLocatorLogHeader
{
    /// <summary>
    ///     The minimum allowed date for the <see cref="LogRetrievalTime" /> or <see cref="LogSessionTime" />.
    /// </summary>
    public static DateTime MinDate = new(2017, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    ///     The maximum allowed date for the <see cref="LogRetrievalTime" /> or <see cref="LogSessionTime" />.
    /// </summary>
    public static DateTime MaxDate = new(2042, 12, 31, 23, 59, 59, DateTimeKind.Utc);

    /// <summary>
    ///     Gets or sets the schema version for the given log format.
    /// </summary>
    [FieldOffset(0)]
    private uint schemaVersion;

    /// <summary>
    ///     Gets or sets the date time when the log data were retrieved from the locator.
    /// </summary>
    [FieldOffset(4)]
    private uint logRetrievalTime;

    /// <summary>
    ///     Gets or sets the date time when the log session started.
    /// </summary>
    [FieldOffset(8)]
    private uint logSessionTime;

    /// <summary>
    ///     Gets or sets the number of rows in logging session.
    /// </summary>
    [FieldOffset(12)]
    private uint numberOfRows;

    /// <summary>
    ///     Gets or sets the date time for the next device calibration.
    /// </summary>
    [FieldOffset(16)]
    private uint calibrationDueTime;

    /// <summary>
    ///     Gets or sets the email address of the organization using the locator.
    /// </summary>
    [FieldOffset(20)]
    private TEmailAddress emailAddress;

    /// <summary>
    ///     Gets or sets the website of the organization using the locator.
    /// </summary>
    [FieldOffset(120)]
    private TCompanyUrl companyUrl;

    /// <summary>
    ///     Gets or sets the name of the organization using the locator.
    /// </summary>
    [FieldOffset(220)]
    private TCompanyName companyName;

    /// <summary>
    ///     Gets or sets comments or notes.
    /// </summary>
    [FieldOffset(320)]
    private TNotes notes;

    /// <summary>
    ///     Gets or sets the user name using the device.
    /// </summary>
    [FieldOffset(370)]
    private TUserName userName;

    /// <summary>
    ///     Gets or sets the name of the locator model.
    /// </summary>
    [FieldOffset(400)]
    private TModelName modelName;

    /// <summary>
    ///     Gets or sets the company phone number.
    /// </summary>
    [FieldOffset(420)]
    private TCompanyPhoneNumber companyPhoneNumber;

    /// <summary>
    ///     Gets or sets the phone number used by the operator.
    /// </summary>
    [FieldOffset(440)]
    private TUserPhoneNumber userPhoneNumber;

    /// <summary>
    ///     Gets or sets the manufactory serial number of the locator.
    /// </summary>
    /// <remarks>Only the last 6 digits.</remarks>
    [FieldOffset(460)]
    private TSerialNumber serialNumber;

    /// <summary>
    ///     Gets or sets the firmware version of the device.
    /// </summary>
    [FieldOffset(466)]
    private TFirmwareVersion firmwareVersion;

    /// <summary>
    ///     Gets or sets the hour offset to add to log time when exporting CSV.
    /// </summary>
    [FieldOffset(485)]
    private DdLocatorTimeOffset timeOffset;

    /// <summary>
    ///     Gets or sets a value that indicates whether the exported data should contain the maintenance is due date.
    /// </summary>
    [FieldOffset(486), MarshalAs(UnmanagedType.I1)]
    private bool hasMaintenanceReminder;

    /// <summary>
    ///     Gets or sets the padding bytes.
    /// </summary>
    [FieldOffset(487)]
    private readonly byte padding;

    /// <summary>
    ///     Gets or sets the schema version.
    /// </summary>
    public uint SchemaVersion
    {
        // Any value round-trips here, but FromSpan only accepts schema versions 1 and 2, so a
        // header written with another value cannot be read back.
        get => schemaVersion;
        set => schemaVersion = value;
    }

    /// <summary>
    ///     Gets or sets the date time when the log data were retrieved from locator.
    /// </summary>
    public DateTime LogRetrievalTime
    {
        // Stored as a 32-bit unsigned count of Unix seconds in UTC, so sub-second precision is
        // lost on write.
        get => logRetrievalTime.FromUnixUtc();
        // FromSpan rejects a session time outside MinDate..MaxDate; that range fits well inside
        // what a uint of Unix seconds can hold.
        set => logRetrievalTime = value.ToUnixUtc<uint>();
    }

    /// <summary>
    ///     Gets or sets the date time when the log session had started.
    /// </summary>
    public DateTime LogSessionTime
    {
        // FromSpan checks this value against MinDate and MaxDate, so a header with a session time
        // outside that range cannot be read back.
        get => logSessionTime.FromUnixUtc();
        set => logSessionTime = value.ToUnixUtc<uint>();
    }

    /// <summary>
    ///     Gets or sets the number of logged rows.
    /// </summary>
    public uint NumberOfRows
    {
        // FromSpan rejects values above 100000. DeserializeAsync reads exactly this many rows
        // after the header, whatever Rows holds.
        get => numberOfRows;
        set => numberOfRows = value;
    }

    /// <summary>
    ///     Gets or sets the next calibration time.
    /// </summary>
    public DateTime CalibrationDueTime
    {
        // Stored as uint Unix seconds like the other header times, but FromSpan does not
        // range-check it.
        get => calibrationDueTime.FromUnixUtc();
        set => calibrationDueTime = value.ToUnixUtc<uint>();
    }

    /// <summary>
    ///     Gets or sets a value indicating whether should use the maintenance reminder.
    /// </summary>
    public bool HasMaintenanceReminder
    {
        // Marshalled as one byte (I1) so it fits at offset 486 within the file layout.
        get => hasMaintenanceReminder;
        set => hasMaintenanceReminder = value;
    }

    /// <summary>
    ///     Gets or sets the email address.
    /// </summary>
    public unsafe string EmailAddress
    {
        get
        {
            // The fixed buffer must be pinned because the header is a movable value; the pointer
            // is only valid inside this block.
            fixed (byte* emailAddressPtr = emailAddress.FixedElementField)
            {
                // 100 is the size of TEmailAddress and of the gap between offsets 20 and 120;
                // changing one without the other breaks the layout.
                return DdLocatorService.GetStringFromDdLocatorPointer(emailAddressPtr, 100);
            }
        }

        set
        {
            fixed (byte* emailAddressPtr = emailAddress.FixedElementField)
            {
                // At most 100 bytes are written, matching the fixed buffer, so longer text cannot
                // spill into the next field at offset 120.
                DdLocatorService.PutStringToDdLocatorPointer(emailAddressPtr, 100, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the website of the organization using the locator.
    /// </summary>
    public unsafe string CompanyUrl
    {
        get
        {
            fixed (byte* companyUrlPtr = companyUrl.FixedElementField)
            {
                // The 100-byte length matches TCompanyUrl and the span from offset 120 to 220.
                return DdLocatorService.GetStringFromDdLocatorPointer(companyUrlPtr, 100);
            }
        }

        set
        {
            fixed (byte* companyUrlPtr = companyUrl.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(companyUrlPtr, 100, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the name of the organization using the locator.
    /// </summary>
    public unsafe string CompanyName
    {
        get
        {
            fixed (byte* organizationPtr = companyName.FixedElementField)
            {
                // The 100-byte length matches TCompanyName and the span from offset 220 to 320.
                return DdLocatorService.GetStringFromDdLocatorPointer(organizationPtr, 100);
            }
        }

        set
        {
            fixed (byte* organizationPtr = companyName.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(organizationPtr, 100, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the comments or notes.
    /// </summary>
    public unsafe string Notes
    {
        get
        {
            fixed (byte* notesPtr = notes.FixedElementField)
            {
                // Notes take only 50 bytes (offsets 320 to 370), half the size of the company
                // fields.
                return DdLocatorService.GetStringFromDdLocatorPointer(notesPtr, 50);
            }
        }

        set
        {
            fixed (byte* notesPtr = notes.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(notesPtr, 50, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the user name.
    /// </summary>
    public unsafe string UserName
    {
        get
        {
            fixed (byte* userNamePtr = userName.FixedElementField)
            {
                // 30 bytes, matching TUserName and the span from offset 370 to 400.
                return DdLocatorService.GetStringFromDdLocatorPointer(userNamePtr, 30);
            }
        }

        set
        {
            fixed (byte* userNamePtr = userName.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(userNamePtr, 30, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the name of the locator model.
    /// </summary>
    public unsafe string ModelName
    {
        get
        {
            fixed (byte* modelNamePtr = modelName.FixedElementField)
            {
                // 20 bytes, matching TModelName and the span from offset 400 to 420.
                return DdLocatorService.GetStringFromDdLocatorPointer(modelNamePtr, 20);
            }
        }

        set
        {
            fixed (byte* modelNamePtr = modelName.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(modelNamePtr, 20, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the company phone number.
    /// </summary>
    public unsafe string CompanyPhoneNumber
    {
        get
        {
            fixed (byte* companyPhoneNumberPtr = companyPhoneNumber.FixedElementField)
            {
                // 20 bytes, matching TCompanyPhoneNumber and the span from offset 420 to 440.
                return DdLocatorService.GetStringFromDdLocatorPointer(companyPhoneNumberPtr, 20);
            }
        }

        set
        {
            fixed (byte* companyPhoneNumberPtr = companyPhoneNumber.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(companyPhoneNumberPtr, 20, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the user phone number.
    /// </summary>
    public unsafe string UserPhoneNumber
    {
        get
        {
            fixed (byte* userPhoneNumberPtr = userPhoneNumber.FixedElementField)
            {
                // 20 bytes, matching TUserPhoneNumber and the span from offset 440 to 460.
                return DdLocatorService.GetStringFromDdLocatorPointer(userPhoneNumberPtr, 20);
            }
        }

        set
        {
            fixed (byte* userPhoneNumberPtr = userPhoneNumber.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(userPhoneNumberPtr, 20, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the serial number.
    /// </summary>
    public unsafe string SerialNumber
    {
        get
        {
            fixed (byte* serialNumberPtr = serialNumber.FixedElementField)
            {
                // Only 6 bytes (offsets 460 to 466), so just the last six characters of a serial
                // number fit.
                return DdLocatorService.GetStringFromDdLocatorPointer(serialNumberPtr, 6);
            }
        }

        set
        {
            fixed (byte* serialNumberPtr = serialNumber.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(serialNumberPtr, 6, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the firmware version.
    /// </summary>
    public unsafe string FirmwareVersion
    {
        get
        {
            fixed (byte* firmwareVersionPtr = firmwareVersion.FixedElementField)
            {
                // 19 bytes (offsets 466 to 485); the odd length leaves TimeOffset at the single
                // byte 485.
                return DdLocatorService.GetStringFromDdLocatorPointer(firmwareVersionPtr, 19);
            }
        }

        set
        {
            fixed (byte* firmwareVersionPtr = firmwareVersion.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(firmwareVersionPtr, 19, value);
            }
        }
    }

    /// <summary>
    ///     Gets or sets the time offset.
    /// </summary>
    public DdLocatorTimeOffset TimeOffset
    {
        get => timeOffset;
        set => timeOffset = value;
    }

    /// <summary>
    /// Convert from a Base64-encoded string of bytes.
    /// </summary>
    /// <param name="base64data">The Base64-encoded string.</param>
    /// <returns>The decoded header.</returns>
    public static DdLocatorLogHeader FromBase64(string base64data) => FromSpan(Convert.FromBase64String(base64data));

    /// <summary>
    /// Convert from a span of bytes.
    /// </summary>
    /// <param name="bytes">The array of bytes.</param>
    public static unsafe DdLocatorLogHeader FromSpan(ReadOnlySpan<byte> bytes)
    {
        // With the explicit layout the header is 488 bytes: the padding byte at offset 487 is the
        // last one. Any other length is rejected before copying.
        if (bytes.Length != sizeof(DdLocatorLogHeader))
        {
            throw new ArgumentException(string.Format("Cable locator log header must have exactly {0} bytes",
                                                      sizeof(DdLocatorLogHeader)));
        }

        // Starting from default means every byte, including padding, is overwritten by the copy
        // below.
        DdLocatorLogHeader header = default;

        // The span points at the local struct itself, so the copy fills the header fields directly
        // in file byte order.
        Span<byte> span = new(&header, sizeof(DdLocatorLogHeader));
        bytes.CopyTo(span);

        // Clamping and then comparing accepts only versions 1 and 2. For example, 3 clamps to 2
        // and 0 clamps to 1, and both then fail the comparison. A value above int.MaxValue turns
        // negative in the cast, clamps to 1 and fails too.
        var  version = Math.Clamp((int)header.SchemaVersion, 1, 2);
        // These checks run after the copy, on the decoded values, so a wrong-sized or wrong-format
        // file is reported with the same localized message.
        if (header.LogSessionTime < MinDate
         || header.LogSessionTime > MaxDate
         || header.NumberOfRows > 100000
         || version != header.SchemaVersion
          )
        {
            throw new InvalidDataException(CableLocatorTextStrings.FileIsNotADdLocatorLogSession);
        }

        return header;
    }

    /// <summary>
    ///     Gets the size of the header in bytes.
    /// </summary>
    public static unsafe int GetSize() => sizeof(DdLocatorLogHeader);

    /// <summary>
    ///     Gets a copy of the header bytes.
    /// </summary>
    public unsafe ReadOnlyMemory<byte> ToMemory()
    {
        fixed (DdLocatorLogHeader* thisPtr = &this)
        {
            // ToArray copies the bytes, so the returned memory stays valid after the pin ends and
            // does not change with later edits to the header.
            return new ReadOnlySpan<byte>(thisPtr, sizeof(DdLocatorLogHeader)).ToArray();
        }
    }

    /// <summary>
    ///     Defines a company name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 100)]
    public unsafe struct TCompanyName
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 100.
        /// </summary>
        public fixed byte FixedElementField[100];
    }

    /// <summary>
    ///     Defines a company phone number.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    public unsafe struct TCompanyPhoneNumber
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 20.
        /// </summary>
        public fixed byte FixedElementField[20];
    }

    /// <summary>
    ///     Defines a company URL.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 100)]
    public unsafe struct TCompanyUrl
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 100.
        /// </summary>
        public fixed byte FixedElementField[100];
    }

    /// <summary>
    ///     Defines an email address.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 100)]
    public unsafe struct TEmailAddress
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 100.
        /// </summary>
        public fixed byte FixedElementField[100];
    }

    /// <summary>
    ///     Defines a firmware version.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 19)]
    public unsafe struct TFirmwareVersion
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 19.
        /// </summary>
        public fixed byte FixedElementField[19];
    }

    /// <summary>
    ///     Defines the locator model name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    public unsafe struct TModelName
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 20.
        /// </summary>
        public fixed byte FixedElementField[20];
    }

    /// <summary>
    ///     Defines notes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 50)]
    public unsafe struct TNotes
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 50.
        /// </summary>
        public fixed byte FixedElementField[50];
    }

    /// <summary>
    ///     Defines a locator serial number (the last 6 digits)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 6)]
    public unsafe struct TSerialNumber
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 6.
        /// </summary>
        public fixed byte FixedElementField[6];
    }

    /// <summary>
    ///     Defines a user name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 30)]
    public unsafe struct TUserName
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 30.
        /// </summary>
        public fixed byte FixedElementField[30];
    }

    /// <summary>
    ///     Defines a user phone number.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 20)]
    public unsafe struct TUserPhoneNumber
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 20.
        /// </summary>
        public fixed byte FixedElementField[20];
    }
}
