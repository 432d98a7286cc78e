// Stand-in for Xamarin.Essentials on the phone (Browser): the address goes to the browser app as a view intent.
using System.Threading.Tasks;
using Android.Content;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
    }

    public static partial class Browser
    {
        /// <summary>Both modes hand the address to the phone's browser, which prints it.</summary>
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri));
            intent.AddFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
            return Task.CompletedTask;
        }
    }
}
