namespace Bradavia.Core.Droid.Files
{
    /// <summary>
    /// Folders of the device
    /// </summary>
    public static class BradaviaFilesHelper
    {
        /// <summary>
        /// Full path of the root folder of the external storage
        /// </summary>
        public static string GetExternalStoragePath()
        {
            return Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
        }
    }
}
