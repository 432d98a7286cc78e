// Stand-in for the Android platform (Java.IO: File, FileDescriptor, IOException): a file of the phone's storage folder.

namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        readonly string m_path;

        public File(string pathname) { m_path = pathname; }

        /// <summary>
        /// Unlike Java, which keeps "." and ".." segments, GetFullPath collapses them.
        /// </summary>
        public string AbsolutePath => System.IO.Path.GetFullPath(m_path);
        public override string ToString() => m_path;
    }

    public sealed partial class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor(string source) { Source = source; }
        internal string Source { get; }
        public bool Valid() => Source != null;
        public override string ToString() => Source;
    }

    public partial class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public partial class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}
