// Stand-in for the Android platform (Android.Provider.MediaStore).
namespace Android.Provider
{
    public sealed partial class MediaStore : Java.Lang.Object
    {
        public sealed partial class Images : Java.Lang.Object
        {
            public sealed partial class Media : Java.Lang.Object
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/media");
            }
        }
    }
}
