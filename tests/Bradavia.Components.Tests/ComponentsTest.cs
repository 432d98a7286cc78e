using System;
using Android.App;
using Android.Views;
using Phone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bradavia.Components.Tests
{
    [Activity(MainLauncher = true, Theme = "@style/BradaviaTheme")]
    public class TestActivity : AndroidX.Fragment.App.FragmentActivity
    {
    }

    /// <summary>Each test gets a fresh phone with a started activity that shows the control under test.</summary>
    public abstract class ComponentsTest : IDisposable
    {
        protected readonly Activity Activity;

        protected ComponentsTest()
        {
            // loads the library, so its theme is there when the activity starts
            _ = typeof(Resource);
            Device.Options = new PhoneOptions();
            Device.Output = null;
            Activity = Device.Start(typeof(TestActivity));
        }

        protected T Show<T>(Func<T> make) where T : View =>
            Device.Run(() =>
            {
                var view = make();
                Activity.SetContentView(view);
                return view;
            });

        protected static void Tap(View view) => Device.Run(() => Touch.Tap(view));

        /// <summary>Lets the phone run (background work included) until the condition holds, for up to 10 s.</summary>
        protected static bool WaitFor(Func<bool> condition)
        {
            for (var end = DateTime.UtcNow.AddSeconds(10); !condition(); Device.Wait(0.05))
                if (DateTime.UtcNow > end)
                    return false;
            return true;
        }

        /// <summary>Lets the shared 500 ms tap guard (BradaviaClickHelper) pass.</summary>
        protected static void Pause() => Device.Wait(0.6);

        public void Dispose() => Device.Reset();
    }
}
