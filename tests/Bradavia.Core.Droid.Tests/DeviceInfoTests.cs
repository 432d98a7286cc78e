/*
 * Checks how BradaviaDeviceInfo reads the simulated phone. Each theory sets Device.Options values
 * such as build properties, screen, rotation, network or wifi, then calls the method under test,
 * so every expectation depends only on those options and on the fresh phone PhoneTest builds for
 * each test. Options a case does not set keep their PhoneTest defaults, which is why the
 * orientation test sets only the rotation.
 */
using Android.Views;
using Phone;
using Xunit;

namespace Bradavia.Core.Droid.Tests
{
    public class DeviceInfoTests : PhoneTest
    {
        [Theory]
        [InlineData("HHG", "hhg", "Nautiz X8", "nx8", ControllerModel.NautizX8)]
        [InlineData("Handheld", "handheld", "Algiz", "algizrt7", ControllerModel.AlgizRT7)]
        [InlineData("GEOMAX", "geomax", "ZeniusX 10", "zx", ControllerModel.ZeniusX)]
        [InlineData("Juniper Systems", "juniper", "MS3A", "ms3a", ControllerModel.Mesa3)]
        [InlineData("samsung", "samsung", "SM-T575", "gts3", ControllerModel.AndroidDevie)]
        public void ControllerModel_ComesFromBuildValues(string manufacturer, string brand, string model, string device, ControllerModel expected)
        {
            // All four build strings are set together. The samsung tablet matches none of the
            // named controllers and is expected to fall back to AndroidDevie.
            Device.Options.Set("build", $"manufacturer={manufacturer},brand={brand},model={model},device={device}");

            Assert.Equal(expected, BradaviaDeviceInfo.ControllerModel);
        }

        /// <summary>
        /// The SM-T575 on a 1920x1200 screen is a tablet at both rotations but landscape only at 0,
        /// so landscape follows the rotation and not the tablet flag. The K-TOUCH UT30 is expected
        /// to be a tablet on the same 1080x1920 screen that makes the SM-G991 a phone, so build
        /// values alone can decide the tablet result.
        /// </summary>
        [Theory]
        [InlineData("1920x1200@2", 0, "samsung", "SM-T575", true, true)]
        [InlineData("1920x1200@2", 90, "samsung", "SM-T575", true, false)]
        [InlineData("1080x1920@3", 0, "samsung", "SM-G991", false, false)]
        [InlineData("1080x1920@3", 0, "K-TOUCH", "UT30", true, false)]
        public void IsTabletAndIsLandscape_FollowTheScreen(string screen, int rotation, string manufacturer, string model, bool tablet, bool landscape)
        {
            Device.Options.Set("screen", screen);
            Device.Options.Set("rotation", rotation.ToString());
            Device.Options.Set("build", $"manufacturer={manufacturer},model={model}");

            Assert.Equal(tablet, BradaviaDeviceInfo.IsTablet(Activity));
            Assert.Equal(landscape, BradaviaDeviceInfo.IsLandscape(Activity));
        }

        /// <summary>
        /// Strength is expected only on a wifi network. Mobile reports internet with Unknown
        /// strength, and none reports neither. The two wifi cases also differ in the internet
        /// result, so CheckInternet depends on the wifi value and not only on the network type.
        /// </summary>
        [Theory]
        [InlineData("wifi", "-50,72", true, BradaviaWifiSignal.Excellent)]
        [InlineData("wifi", "-80,2", false, BradaviaWifiSignal.Fair)]
        [InlineData("mobile", "-50,72", true, BradaviaWifiSignal.Unknown)]
        [InlineData("none", "-50,72", false, BradaviaWifiSignal.Unknown)]
        public void CheckInternetAndWifiStrength_FollowTheNetwork(string network, string wifi, bool internet, BradaviaWifiSignal signal)
        {
            Device.Options.Set("network", network);
            Device.Options.Set("wifi", wifi);

            Assert.Equal(internet, BradaviaDeviceInfo.CheckInternet(Activity));
            Assert.Equal(signal, BradaviaDeviceInfo.GetWifiStrength(Activity));
        }

        /// <summary>
        /// Each expected height is 25 times the density. A density of 1.5 gives 37.5, which is
        /// expected as 38.
        /// </summary>
        [Theory]
        [InlineData(1.0f, 25)]
        [InlineData(1.5f, 38)]
        [InlineData(3.0f, 75)]
        public void GetStatusBarHeight_FollowsTheDensityTable(float density, int expected)
        {
            var metrics = new Android.Util.DisplayMetrics { Density = density };

            Assert.Equal(expected, BradaviaDeviceInfo.GetStatusBarHeight(metrics));
        }

        [Theory]
        [InlineData(90, SurfaceOrientation.Rotation90)]
        [InlineData(0, SurfaceOrientation.Rotation0)]
        public void GetDeviceDefaultOrientation_IsLandscapeForALandscapeTablet(int rotation, SurfaceOrientation surface)
        {
            // With the default screen, the default orientation stays Landscape whether the surface
            // is at Rotation0 or Rotation90.
            Device.Options.Set("rotation", rotation.ToString());

            Assert.Equal(surface, BradaviaDeviceInfo.GetSurfaceOrientation(Activity));
            Assert.Equal(Android.Content.Res.Orientation.Landscape, BradaviaDeviceInfo.GetDeviceDefaultOrientation(Activity));
        }
    }
}
