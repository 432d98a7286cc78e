/*
 * Gives every Android test a fresh simulated phone. The constructor replaces the static
 * Device.Options and Device.Output and starts TestActivity, and Dispose resets Device afterwards.
 * Because Device is shared static state, test parallelization is turned off for the assembly, so
 * one test's options cannot leak into another test running at the same time.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Phone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bradavia.Core.Droid.Tests
{
    [Activity(MainLauncher = true)]
    public class TestActivity : Activity
    {
    }

    /// <summary>Each test gets a fresh phone (default options) with a started activity.</summary>
    public abstract class PhoneTest : IDisposable
    {
        protected readonly StringWriter Output = new StringWriter();
        protected readonly Activity Activity;

        protected PhoneTest()
        {
            Device.Options = new PhoneOptions();
            Device.Output = Output;
            Activity = Device.Start(typeof(TestActivity));
        }

        /// <summary>
        /// Splits the captured output into lines and drops a trailing carriage return, so CRLF
        /// output still matches. Only lines starting with the prefix are kept.
        /// </summary>
        protected string[] Lines(string prefix) =>
            Output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(prefix)).ToArray();

        /// <summary>A file in the phone's external storage.</summary>
        protected static string ExternalFile(string name)
        {
            string path = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, name);
            // The file gets fixed text, and writing it overwrites any file of the same name left
            // from an earlier test.
            File.WriteAllText(path, "data");
            return path;
        }

        public void Dispose()
        {
            Device.Reset();
        }
    }
}
