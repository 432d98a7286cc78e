using System;
using System.Runtime.InteropServices;
using Alrinor.Ct.CableLocators.Common.Extensions;
using Alrinor.Ct.CableLocators.Common.Services.Locators;

namespace Alrinor.Ct.CableLocators.Common.Models.DdLocator;

/// <summary>
///     Defines a logging row from a data distribution log file.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public partial struct DdLocatorLogRow
{
    /// <summary>
    ///     Gets or sets the latitude in decimal degrees.
    /// </summary>
    [FieldOffset(0)]
    private double latitudeDegrees;

    /// <summary>
    ///     Gets or sets the longitude in decimal degrees.
    /// </summary>
    [FieldOffset(8)]
    private double longitudeDegrees;

    /// <summary>
    ///     Gets or sets the time in Unix seconds UTC.
    /// </summary>
    [FieldOffset(16)]
    private uint time;

    /// <summary>
    ///     Gets or sets the measured current in micro ampere.
    /// </summary>
    [FieldOffset(20)]
    private float current;

    /// <summary>
    ///     Gets or sets the measured depth.
    /// </summary>
    [FieldOffset(24)]
    private float depth;

    /// <summary>
    ///     Gets or sets the hardware fault code.
    /// </summary>
    [FieldOffset(28)]
    private TFaultCode faultCode;

    /// <summary>
    ///     Gets or sets the shake test result.
    /// </summary>
    [FieldOffset(31)]
    private DdLocatorTestStatus healthCheck;

    /// <summary>
    ///     Gets or sets the battery power percentage.
    /// </summary>
    [FieldOffset(32)]
    private byte batteryPercentage;

    /// <summary>
    ///     Gets or sets the boundary state.
    /// </summary>
    [FieldOffset(33)]
    private DdLocatorHazardState hazardState;

    /// <summary>
    ///     Gets or sets a combined hazard state for both left and right field sensors.
    /// </summary>
    [FieldOffset(34)]
    private DdLocatorSwingAlert swingAlert;

    /// <summary>
    ///     Gets or sets the current locator mode.
    /// </summary>
    [FieldOffset(35)]
    private DdLocatorDetectionMode detectionMode;

    /// <summary>
    ///     Gets or sets the detection frequency.
    /// </summary>
    [FieldOffset(36)]
    private DdLocatorFrequency detectionFrequency;

    /// <summary>
    ///     Gets or sets the locator scale in percents.
    /// </summary>
    [FieldOffset(37)]
    private byte locatorScale;

    /// <summary>
    ///     Gets or sets the numeric scale core frequency signal strength in femto mag.
    /// </summary>
    [FieldOffset(38)]
    private ushort numericScaleSsi;

    /// <summary>
    ///     Gets or sets a value indicating whether the overload is detected.
    /// </summary>
    [FieldOffset(40)]
    private bool overloadProtection;

    /// <summary>
    ///     Gets or sets the <see cref="DdLocatorUnit" />.
    /// </summary>
    [FieldOffset(41)]
    private DdLocatorUnit unit;

    /// <summary>
    ///     Gets or sets the detection type.
    /// </summary>
    [FieldOffset(42)]
    private MultipleLocators.LocatorDepthDetectionType detectionType;

    /// <summary>
    ///     Gets or sets the GPS unit state.
    /// </summary>
    [FieldOffset(43)]
    private DdLocatorGpsState gpsState;

    /// <summary>
    ///     Gets or sets the number of tracked GPS satellites.
    /// </summary>
    [FieldOffset(44)]
    private byte numberOfGpsSatellites;

    /// <summary>
    ///     Gets or sets the 'Point of Interest' mode.
    /// </summary>
    [FieldOffset(45)]
    private SByte pointOfInterest;

    /// <summary>
    ///     Gets or sets a value indicating whether the locator entered trigger release data distribution mode.
    /// </summary>
    [FieldOffset(46)]
    private bool triggerRelease;

    /// <summary>
    ///     Gets or sets the calibration test result.
    /// </summary>
    [FieldOffset(47)]
    private DdLocatorTestStatus calibrationTest;

    /// <summary>
    ///     Gets or sets the bluetooth mode.
    /// </summary>
    [FieldOffset(48)]
    private DdLocatorBluetoothMode bluetoothMode;

    /// <summary>
    ///     Gets or sets the depth status.
    /// </summary>
    [FieldOffset(49)]
    private DdLocatorDepthStatus depthStatus;

    /// <summary>
    ///     Gets or sets the padding bytes.
    /// </summary>
    [FieldOffset(50)]
    private TPadding padding;

    /// <summary>
    ///     Gets or sets the latitude in decimal degrees.
    /// </summary>
    public double LatitudeDegrees
    {
        // Rows are written and read as raw 56-byte blocks. Field offsets are part of the file
        // format and must not move.
        get => latitudeDegrees;
        set => latitudeDegrees = value;
    }

    /// <summary>
    ///     Gets or sets the longitude in decimal degrees.
    /// </summary>
    public double LongitudeDegrees
    {
        get => longitudeDegrees;
        set => longitudeDegrees = value;
    }

    /// <summary>
    ///     Gets or sets the time.
    /// </summary>
    public DateTime Time
    {
        // Row time is uint Unix seconds in UTC, like the header times. Nothing here checks it
        // against the header's date range.
        get => time.FromUnixUtc();
        set => time = value.ToUnixUtc<uint>();
    }

    /// <summary>
    ///     Gets or sets the measured current in micro ampere.
    /// </summary>
    public float Current
    {
        // The current is a 4-byte float at offset 20, stored exactly as written with no unit
        // conversion.
        get => current;
        set => current = value;
    }

    /// <summary>
    ///     Gets or sets the measured depth.
    /// </summary>
    public float Depth
    {
        // The depth is a float stored as-is. The unit it is in is given by Unit and DetectionType,
        // not converted here.
        get => depth;
        set => depth = value;
    }

    /// <summary>
    ///     Gets or sets the shake test result.
    /// </summary>
    public DdLocatorTestStatus HealthCheck
    {
        // HealthCheck sits at offset 31, right after the 3-byte fault code at 28 to 30. Both are
        // single bytes in the file.
        get => healthCheck;
        set => healthCheck = value;
    }

    /// <summary>
    ///     Gets or sets the battery power percentage.
    /// </summary>
    public byte BatteryPercentage
    {
        // A byte allows 0 to 255. No check limits it to a percentage range.
        get => batteryPercentage;
        set => batteryPercentage = value;
    }

    /// <summary>
    ///     Gets or sets the boundary state.
    /// </summary>
    public DdLocatorHazardState HazardState
    {
        get => hazardState;
        set => hazardState = value;
    }

    /// <summary>
    ///     Gets or sets a combined hazard state for both left and right field sensors.
    /// </summary>
    public DdLocatorSwingAlert SwingAlert
    {
        get => swingAlert;
        set => swingAlert = value;
    }

    /// <summary>
    ///     Gets or sets the current locator mode.
    /// </summary>
    public DdLocatorDetectionMode DetectionMode
    {
        get => detectionMode;
        set => detectionMode = value;
    }

    /// <summary>
    ///     Gets or sets the detection frequency.
    /// </summary>
    public DdLocatorFrequency DetectionFrequency
    {
        get => detectionFrequency;
        set => detectionFrequency = value;
    }

    /// <summary>
    ///     Gets or sets the locator scale in percents.
    /// </summary>
    public byte LocatorScale
    {
        get => locatorScale;
        set => locatorScale = value;
    }

    /// <summary>
    ///     Gets or sets the numeric scale core frequency signal strength in femto mag.
    /// </summary>
    public ushort NumericScaleSsi
    {
        // This is the only 2-byte field among the flags. Offset 38 keeps it on an even boundary,
        // with the next field at 40.
        get => numericScaleSsi;
        set => numericScaleSsi = value;
    }

    /// <summary>
    ///     Gets or sets a value indicating whether the overload is detected.
    /// </summary>
    public bool OverloadProtection
    {
        // A C# bool at an explicit offset takes one byte here, so offsets 40 and 46 each hold one
        // flag byte.
        get => overloadProtection;
        set => overloadProtection = value;
    }

    /// <summary>
    ///     Gets or sets the <see cref="DdLocatorUnit" />.
    /// </summary>
    public DdLocatorUnit Unit
    {
        get => unit;
        set => unit = value;
    }

    /// <summary>
    ///     Gets or sets the detection type.
    /// </summary>
    public MultipleLocators.LocatorDepthDetectionType DetectionType
    {
        get => detectionType;
        set => detectionType = value;
    }

    /// <summary>
    ///     Gets or sets the GPS unit state.
    /// </summary>
    public DdLocatorGpsState GpsState
    {
        get => gpsState;
        set => gpsState = value;
    }

    /// <summary>
    ///     Gets or sets the number of tracked GPS satellites.
    /// </summary>
    public byte NumberOfGpsSatellites
    {
        get => numberOfGpsSatellites;
        set => numberOfGpsSatellites = value;
    }

    /// <summary>
    ///     Gets or sets the 'Point of Interest' mode.
    /// </summary>
    public SByte PointOfInterest
    {
        // Signed, unlike the neighbouring byte fields, so stored bytes above 127 read back as
        // negative values.
        get => pointOfInterest;
        set => pointOfInterest = value;
    }

    /// <summary>
    ///     Gets or sets a value indicating whether the locator entered trigger release data distribution mode.
    /// </summary>
    public bool TriggerRelease
    {
        get => triggerRelease;
        set => triggerRelease = value;
    }

    /// <summary>
    ///     Gets or sets the calibration test result.
    /// </summary>
    public DdLocatorTestStatus CalibrationTest
    {
        get => calibrationTest;
        set => calibrationTest = value;
    }

    /// <summary>
    ///     Gets or sets the bluetooth mode.
    /// </summary>
    public DdLocatorBluetoothMode BluetoothMode
    {
        get => bluetoothMode;
        set => bluetoothMode = value;
    }

    /// <summary>
    ///     Gets or sets the depth status.
    /// </summary>
    public DdLocatorDepthStatus DepthStatus
    {
        get => depthStatus;
        set => depthStatus = value;
    }

    /// <summary>
    ///     Gets or sets the hardware fault code.
    /// </summary>
    public unsafe string FaultCode
    {
        get
        {
            // The pointer into the fixed buffer is only valid while pinned inside this block.
            fixed (byte* faultCodePtr = faultCode.FixedElementField)
            {
                // 3 bytes, matching TFaultCode and the span from offset 28 to 31. A longer string
                // is cut to fit and cannot overwrite HealthCheck.
                return DdLocatorService.GetStringFromDdLocatorPointer(faultCodePtr, 3);
            }
        }

        set
        {
            fixed (byte* faultCodePtr = faultCode.FixedElementField)
            {
                DdLocatorService.PutStringToDdLocatorPointer(faultCodePtr, 3, value);
            }
        }
    }

    /// <summary>
    /// Convert from a Base64-encoded string of bytes.
    /// </summary>
    /// <param name="base64Data">The Base64-encoded string.</param>
    /// <param name="numberOfRecords">The number expected records.</param>
    /// <returns>The decoded rows.</returns>
    public static DdLocatorLogRow[] FromBase64(string base64Data,
                                               int    numberOfRecords) =>
        FromSpan(Convert.FromBase64String(base64Data),
                 numberOfRecords);

    /// <summary>
    ///     Gets the size of a row in bytes.
    /// </summary>
    public static unsafe int GetSize() => sizeof(DdLocatorLogRow);

    /// <summary>
    ///     Gets a copy of the row bytes.
    /// </summary>
    public unsafe ReadOnlyMemory<byte> ToMemory()
    {
        fixed (DdLocatorLogRow* thisPtr = &this)
        {
            // The row size is 56 bytes: 50 bytes of fields plus the 6-byte TPadding, which also
            // keeps the size a multiple of the 8-byte double alignment. The array is a copy,
            // independent of later changes to the row.
            return new ReadOnlySpan<byte>(thisPtr, sizeof(DdLocatorLogRow)).ToArray();
        }
    }

    /// <summary>
    ///     Defines the fault code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 3)]
    public unsafe struct TFaultCode
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 3.
        /// </summary>
        public fixed byte FixedElementField[3];
    }

    /// <summary>
    ///     Defines padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 6)]
    public unsafe struct TPadding
    {
        /// <summary>
        ///     Gets or sets a fixed array of length 6.
        /// </summary>
        public fixed byte FixedElementField[6];
    }
}
