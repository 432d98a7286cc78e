/*
 * Checks the queue behind BradaviaSoundHelper.PlaySound on the simulated phone, which writes a
 * "SOUND: " line for each sound it plays. Sounds are queued inside Device.Run, and the assertions
 * that follow expect the queue to have finished. Paths play in call order, an asset sound plays
 * before a path queued after it, and a file that cannot play is skipped.
 */
using System.Collections.Generic;
using System.IO;
using Phone;
using Xunit;

namespace Bradavia.Core.Droid.Tests
{
    public class SoundHelperTests : PhoneTest
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the recorded callbacks start empty every
        /// time.
        /// </summary>
        readonly List<string> m_calls = new List<string>();

        [Fact]
        public void PlaySound_PlaysTheQueueInOrderAndCallsEachCallbackOnce()
        {
            string a = ExternalFile("a.wav"), b = ExternalFile("b.wav");

            // Both sounds are queued before either plays. Each callback is expected to run exactly
            // once, in queue order.
            Device.Run(() =>
            {
                BradaviaSoundHelper.PlaySound(a, () => m_calls.Add("a"));
                BradaviaSoundHelper.PlaySound(b, () => m_calls.Add("b"));
            });

            Assert.Equal(new[] { "SOUND: " + a, "SOUND: " + b }, Lines("SOUND:"));
            Assert.Equal(new[] { "a", "b" }, m_calls);
        }

        [Fact]
        public void PlaySound_PathWaitingForAnAssetSoundPlaysAfterIt()
        {
            string a = ExternalFile("a.wav");

            Device.Run(() =>
            {
                // The asset is queued first, so the path waits for it. The asset has no callback,
                // so only "a" is recorded.
                BradaviaSoundHelper.PlaySound(Activity.Assets.OpenFd("beep.wav"));
                BradaviaSoundHelper.PlaySound(a, () => m_calls.Add("a"));
            });

            Assert.Equal(new[] { "SOUND: asset:beep.wav", "SOUND: " + a }, Lines("SOUND:"));
            Assert.Equal(new[] { "a" }, m_calls);
        }

        [Fact]
        public void PlaySound_FileThatFailsDoesNotStopLaterSounds()
        {
            string a = ExternalFile("a.wav");

            // The missing file writes no SOUND line and raises nothing, and the next Run still
            // plays its file.
            Device.Run(() => BradaviaSoundHelper.PlaySound(Path.Combine(Path.GetDirectoryName(a), "missing.wav")));
            Device.Run(() => BradaviaSoundHelper.PlaySound(a, () => m_calls.Add("a")));

            Assert.Equal(new[] { "SOUND: " + a }, Lines("SOUND:"));
            Assert.Equal(new[] { "a" }, m_calls);
        }
    }
}
