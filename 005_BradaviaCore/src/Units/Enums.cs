/*
 * Enumerations name the unit and format choices for distance, speed, area, stations, angles,
 * slopes, temperature and orientation. The XmlEnum attributes make XmlSerializer read and write
 * the listed digit strings in place of member names.
 */
namespace Bradavia.Core.Units
{
    /// <summary>
    /// Of these values, the fraction converter checks only duInchFractional and treats every other
    /// value as feet.
    /// </summary>
    public enum BradaviaDistanceUnits
    {
        [System.Xml.Serialization.XmlEnum("0")]
        duMeters,
        [System.Xml.Serialization.XmlEnum("1")]
        duFeet,
        [System.Xml.Serialization.XmlEnum("2")]
        duUSFeet,
        [System.Xml.Serialization.XmlEnum("3")]
        duInch,
        [System.Xml.Serialization.XmlEnum("4")]
        duMillimeters,
        [System.Xml.Serialization.XmlEnum("5")]
        duCentimeters,
        [System.Xml.Serialization.XmlEnum("6")]
        duFeetFractional,
        [System.Xml.Serialization.XmlEnum("7")]
        duUSFeetFractional,
        [System.Xml.Serialization.XmlEnum("8")]
        duYard,
        [System.Xml.Serialization.XmlEnum("9")]
        duInchFractional
    }
    /// <summary>
    /// Members without explicit values are numbered 0, 1, 2 in declaration order, so inserting or
    /// reordering members changes their numeric values.
    /// </summary>
    public enum BradaviaSpeedUnits
    {
        suKmh,
        suMph,
        suMps
    }
    public enum BradaviaAreaUnits
    {
        auDefault    ,
        auAcres      ,
        auHectares   
    }
    public enum BradaviaStationType
    {
        stStandard = 0,
        stKm,
        st20
    }

    public enum BradaviaDistanceType
    {
        [System.Xml.Serialization.XmlEnum("0")]
        dtMetric = 0,
        [System.Xml.Serialization.XmlEnum("1")]
        dtImperial = 1
    }

    public enum BradaviaAngleDirection
    {
        adNorthClockwise = 0,
        adEastCounterclockwise = 1
    }

    public enum BradaviaTemperatureUnit
    {
        Celsius = 0,
        Fahrenheit = 1
    }

    public enum BradaviaAngleType
    {
        atDegree = 0,
        atDegreeDMS = 1,
        atGrades = 2,
        atRadians = 3,
        atDegreeDMSInput = 4,
        atBearing = 5
    }

    public enum BradaviaSlopeType
    {
        stAngle = 0,
        stRatio,
        stPercent,
        stPerthousand
    }

    public enum BradaviaAzimuthMode
    {
        Standard = 0,
        Bearing
    }
    public enum BradaviaCoordinatesOrientation
    {
        North = 0,
        South
    }
}
