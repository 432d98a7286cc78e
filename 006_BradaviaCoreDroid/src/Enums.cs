namespace Bradavia.Core.Droid
{
    /// <summary>
    /// Known rugged handhelds, told apart from Build values by BradaviaDeviceInfo.ControllerModel.
    /// </summary>
    public enum ControllerModel
    {
        NautizX8,
        GeoTabPro,
        AlgizRT7,
        Getac_Z700,
        Samsung_TabActive1,
        Mesa2,
        ZeniusX,
        Panasonic_FZB2D,
        Zenius800,
        Mesa3,
        HowayGIS_HC1,
        AndroidDevie
    }

    /// <summary>
    /// Wi-Fi signal level. The first four values are the levels WifiManager.CalculateSignalLevel
    /// returns for 4 levels, so a level casts straight to this enum.
    /// </summary>
    public enum BradaviaWifiSignal
    {
        Poor = 0,
        Fair = 1,
        Good = 2,
        Excellent = 3,
        Unknown = -1
    }
}
