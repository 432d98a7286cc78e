// Stand-in for the Android platform (AndroidX.Core.Content.FileProvider).
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace AndroidX.Core.Content
{
    /// <summary>
    /// content:// URIs for files under the roots of the app's FileProvider paths file (an embedded
    /// Resources/xml file whose root is &lt;paths&gt;); a file outside them is refused as on a device.
    /// </summary>
    public partial class FileProvider : Java.Lang.Object
    {
        /// <summary>
        /// The authority only builds the URI: roots come from every Resources/xml file whose root
        /// is paths, not from the provider registered under that authority, and the first root that
        /// contains the file wins, where Android takes the longest match.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            string path = file.AbsolutePath;
            foreach (var (name, root) in Roots(context))
            {
                string full = System.IO.Path.GetFullPath(root).TrimEnd('/');
                if (path == full || path.StartsWith(full + "/"))
                {
                    string rest = path.Substring(full.Length).TrimStart('/');
                    return Android.Net.Uri.Parse("content://" + authority + "/" + System.Uri.EscapeUriString(name) + "/" + string.Join("/", rest.Split('/').Select(System.Uri.EscapeDataString)));
                }
            }
            throw new Java.Lang.IllegalArgumentException("Failed to find configured root that contains " + path);
        }

        /// <summary>(name, folder) of each root of the paths files.</summary>
        internal static System.Collections.Generic.IEnumerable<(string, string)> Roots(Context context)
        {
            foreach (var (file, open) in Phone.Resources.Files("Resources/xml"))
            {
                XDocument doc;
                using (var s = open())
                    doc = XDocument.Load(s);
                if (doc.Root.Name.LocalName != "paths")
                    continue;
                foreach (var e in doc.Root.Elements())
                {
                    string folder;
                    switch (e.Name.LocalName)
                    {
                        case "external-path": folder = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath; break;
                        case "files-path": folder = context.FilesDir.AbsolutePath; break;
                        case "cache-path": folder = context.CacheDir.AbsolutePath; break;
                        case "external-files-path": folder = context.GetExternalFilesDir(null).AbsolutePath; break;
                        case "external-cache-path": folder = System.IO.Path.Combine(context.GetExternalFilesDir(null).AbsolutePath, "..", "cache"); break;
                        case "root-path": folder = "/"; break;
                        default: continue;
                    }
                    string sub = (string)e.Attribute("path") ?? "";
                    yield return ((string)e.Attribute("name"), System.IO.Path.Combine(folder, sub == "." ? "" : sub));
                }
            }
        }
    }
}
