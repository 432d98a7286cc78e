/*
 * Checks the share, e-mail and orientation helpers in BradaviaUtils on the simulated phone. The
 * share and e-mail tests expect a chooser intent whose inner intents carry the file as a content
 * URI under the test app's file provider, not as a file path. The orientation test reads back the
 * RequestedOrientation that LockOrientation leaves on the activity.
 */
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Bradavia.Core.Droid.Utils;
using Phone;
using Xunit;

namespace Bradavia.Core.Droid.Tests
{
    public class UtilsTests : PhoneTest
    {
        /// <summary>
        /// Every test writes log.csv to external storage, so all of them expect this same URI for
        /// the attachment.
        /// </summary>
        const string Attachment = "content://bradavia.core.droid.tests.fileprovider/external/log.csv";

        /// <summary>
        /// Turns the stream extra into text so it can be compared with Attachment. A missing extra
        /// gives null.
        /// </summary>
        static string Stream(Intent intent) => intent.GetParcelableExtra(Intent.ExtraStream)?.ToString();

        [Theory]
        [InlineData(33)]
        [InlineData(26)]
        public void ShareFileChooser_AttachesTheFileAsContent(int sdk)
        {
            // Both SDK levels must give the same content URI.
            Device.Options.SdkInt = sdk;
            string file = ExternalFile("log.csv");

            Intent chooser = BradaviaUtils.ShareFileChooser(Activity, "Share with", "Logs", file);

            var target = (Intent)chooser.GetParcelableExtra(Intent.ExtraIntent);
            Assert.Equal(Intent.ActionChooser, chooser.Action);
            Assert.Equal(Intent.ActionSend, target.Action);
            Assert.Equal("Logs", target.GetStringExtra(Intent.ExtraSubject));
            Assert.Equal(Attachment, Stream(target));
        }

        [Fact]
        public void SendEmail_GivesEachMailAppTheMessageWithTheAttachment()
        {
            Device.Options.MailApps = new[] { "com.android.email", "com.google.android.gm" };
            string file = ExternalFile("log.csv");

            Intent chooser = BradaviaUtils.SendEmail(Activity, "Logs", "See attached", "a@b.c", file);

            // Each mail app gets its own LabeledIntent, in the order the apps are listed, and each
            // one carries the address, the body and the attachment.
            var apps = chooser.GetParcelableArrayExtra(Intent.ExtraInitialIntents).Cast<LabeledIntent>().ToList();
            Assert.Equal(new[] { "com.android.email", "com.google.android.gm" }, apps.Select(i => i.Component.PackageName));
            Assert.All(apps, i =>
            {
                Assert.Equal(new[] { "a@b.c" }, i.GetStringArrayExtra(Intent.ExtraEmail));
                Assert.Equal("See attached", i.GetStringExtra(Intent.ExtraText));
                Assert.Equal(Attachment, Stream(i));
            });
        }

        [Fact]
        public void SendEmail_WithoutMailAppsStillAttachesTheFile()
        {
            Device.Options.MailApps = new string[0];
            string file = ExternalFile("log.csv");

            Intent chooser = BradaviaUtils.SendEmail(Activity, "Logs", "", "", file);

            // With no mail apps there are no initial intents, so the message is read from the
            // chooser's ExtraIntent. An empty body and an empty address still give a
            // message/rfc822 intent with the file.
            var message = (Intent)chooser.GetParcelableExtra(Intent.ExtraIntent);
            Assert.Equal("message/rfc822", message.Type);
            Assert.Equal(Attachment, Stream(message));
        }

        [Theory]
        [InlineData("1920x1200@2", 0, ScreenOrientation.Landscape)]
        [InlineData("1920x1200@2", 180, ScreenOrientation.ReverseLandscape)]
        [InlineData("1920x1200@2", 90, ScreenOrientation.ReversePortrait)]
        [InlineData("1200x1920@2", 90, ScreenOrientation.Landscape)]
        [InlineData("1080x1920@3", 0, ScreenOrientation.Unspecified)]
        public void LockOrientation_PinsATabletToItsCurrentOrientation(string screen, int rotation, ScreenOrientation expected)
        {
            // On the 1920x1200 screen, rotation 0 gives Landscape, 180 gives ReverseLandscape and
            // 90 gives ReversePortrait. On the 1200x1920 screen, 90 gives Landscape, so the result
            // depends on both the screen shape and the rotation. The 1080x1920 phone stays
            // Unspecified and is not pinned.
            Device.Options.Set("screen", screen);
            Device.Options.Set("rotation", rotation.ToString());

            BradaviaUtils.LockOrientation(Activity);

            Assert.Equal(expected, Activity.RequestedOrientation);
        }
    }
}
