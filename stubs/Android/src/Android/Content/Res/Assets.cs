// Stand-in for the Android platform (Android.Content.Res: AssetManager, AssetFileDescriptor): assets are embedded "Assets/..." files.
using System.Linq;

namespace Android.Content.Res
{
    public sealed partial class AssetManager : Java.Lang.Object
    {
        internal AssetManager() { }

        public AssetFileDescriptor OpenFd(string fileName)
        {
            var file = Phone.Resources.Files("Assets").FirstOrDefault(f => f.name == fileName);
            if (file.open == null)
                throw new Java.IO.FileNotFoundException(fileName);
            long length;
            using (var s = file.open())
                length = s.Length;
            // The descriptor is not a real file handle, and the offset is always 0, unlike
            // Android, where the offset points into the package file.
            return new AssetFileDescriptor(new Java.IO.FileDescriptor("asset:" + fileName), 0, length);
        }
    }

    public partial class AssetFileDescriptor : Java.Lang.Object
    {
        public AssetFileDescriptor(Java.IO.FileDescriptor fd, long startOffset, long length)
        {
            FileDescriptor = fd;
            StartOffset = startOffset;
            Length = length;
        }

        public Java.IO.FileDescriptor FileDescriptor { get; private set; }
        public long StartOffset { get; }
        public long Length { get; }
        internal bool Closed { get; private set; }

        public void Close() { Closed = true; }
    }
}
