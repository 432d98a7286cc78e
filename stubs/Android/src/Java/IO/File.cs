// Stand-in for the Android platform (Java.IO: File, FileDescriptor, IOException): a file of the phone's storage folder.
using System.IO;

namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        readonly string m_path;

        public File(string pathname) { m_path = pathname; }
        public File(File parent, string child) { m_path = System.IO.Path.Combine(parent.m_path, child); }
        public File(string parent, string child) { m_path = System.IO.Path.Combine(parent, child); }

        public string Path => m_path;
        public string AbsolutePath => System.IO.Path.GetFullPath(m_path);
        public string CanonicalPath => AbsolutePath;
        public string Name => System.IO.Path.GetFileName(m_path);
        public string Parent => System.IO.Path.GetDirectoryName(m_path);
        public File ParentFile => Parent == null ? null : new File(Parent);
        public File AbsoluteFile => new File(AbsolutePath);
        public bool IsDirectory => Directory.Exists(m_path);
        public bool IsFile => System.IO.File.Exists(m_path);
        public bool Exists() => IsFile || IsDirectory;
        public long Length() => IsFile ? new FileInfo(m_path).Length : 0;
        public bool Mkdirs()
        {
            if (Directory.Exists(m_path))
                return false;
            Directory.CreateDirectory(m_path);
            return true;
        }
        public bool Delete()
        {
            if (IsFile) { System.IO.File.Delete(m_path); return true; }
            if (IsDirectory) { Directory.Delete(m_path); return true; }
            return false;
        }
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
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public partial class FileNotFoundException : IOException
    {
        public FileNotFoundException() { }
        public FileNotFoundException(string message) : base(message) { }
    }
}
