// Stand-in for the Android platform (the display): the screen as text, one view a line.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

namespace Phone
{
    public static class Screen
    {
        /// <summary>The activity's views, then each shown dialog's, one view a line indented by depth.</summary>
        public static string Text()
        {
            Views.LayoutPass();
            var sb = new StringBuilder();
            var activity = Device.Activity;
            if (activity == null)
                sb.AppendLine("(no activity)");
            else
            {
                sb.AppendLine("== " + activity.GetType().Name + (activity.Title != null ? " \"" + activity.Title + "\"" : ""));
                foreach (var child in ContentChildren(activity.Window))
                    Append(sb, child, 1, null);
            }
            foreach (var dialog in Device.Dialogs)
            {
                sb.AppendLine("== DIALOG: " + DialogTitle(dialog));
                foreach (var child in ContentChildren(dialog.Window))
                    Append(sb, child, 1, null);
            }
            return sb.ToString();
        }

        static IEnumerable<View> ContentChildren(Window window)
        {
            var content = (ViewGroup)window.DecorView.FindViewById(Android.Resource.Id.Content);
            return content.Children.ToList();
        }

        static void Append(StringBuilder sb, View v, int depth, string prefix)
        {
            sb.Append(new string(' ', depth * 2)).Append(prefix).AppendLine(Line(v));
            if (v.Visibility != ViewStates.Visible || !(v is ViewGroup g))
                return;
            bool list = v is AdapterView;
            for (int i = 0; i < g.ChildCount; i++)
                Append(sb, g.GetChildAt(i), depth + 1, list ? "[" + i + "] " : null);
        }

        /// <summary>"&lt;id name&gt; &lt;Type&gt; "text" bg=#AARRGGBB [checked] [disabled] [gone]".</summary>
        public static string Line(View v)
        {
            var sb = new StringBuilder();
            sb.Append(IdName(v.Id)).Append(' ').Append(v.GetType().Name);
            sb.Append(JavaVM.ScreenText(v));
            switch (v)
            {
                case TextView tv:
                    // Masks with one '*' per character, where Android's
                    // PasswordTransformationMethod shows one dot per character.
                    string text = tv.TransformationMethod is Android.Text.Method.PasswordTransformationMethod ? new string('*', tv.Text.Length) : tv.Text;
                    sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
                    if (text.Length == 0 && !string.IsNullOrEmpty(tv.Hint))
                        sb.Append(" hint=\"").Append(tv.Hint).Append('"');
                    if (tv.Error != null)
                        sb.Append(" error=\"").Append(tv.Error).Append('"');
                    break;
                case ImageView iv when iv.Drawable != null && iv.Drawable.ResourceId != 0:
                    sb.Append(' ').Append(iv.Drawable);
                    break;
                case DatePicker dp:
                    sb.Append(' ').Append(dp.DateTime.ToString("yyyy-MM-dd"));
                    break;
            }
            if (v.Background is Android.Graphics.Drawables.ColorDrawable bg)
                sb.Append(" bg=").Append(bg.Color);
            if (IsChecked(v))
                sb.Append(" [checked]");
            if (v.Selected)
                sb.Append(" [selected]");
            if (!v.Enabled)
                sb.Append(" [disabled]");
            if (v.IsFocused)
                sb.Append(" [focused]");
            if (v.Visibility == ViewStates.Gone)
                sb.Append(" [gone]");
            else if (v.Visibility == ViewStates.Invisible)
                sb.Append(" [invisible]");
            return sb.ToString();
        }

        /// <summary>Views with a public bool Checked property.</summary>
        static bool IsChecked(View v)
        {
            var p = v.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == "Checked" && x.PropertyType == typeof(bool) && x.GetIndexParameters().Length == 0 && x.CanRead);
            return p != null && (bool)p.GetValue(v);
        }

        public static string IdName(int id)
        {
            if (id == -1 || id == 0)
                return "-";
            return Resources.GetName(id) ?? "#" + id;
        }

        /// <summary>The visible texts of a view tree, in order.</summary>
        public static string Texts(View root) =>
            string.Join(" ", Views.Tree(root).Where(v => v.IsShown).OfType<TextView>().Select(t => t.Text).Where(t => t.Length > 0));

        public static string DialogTitle(Dialog dialog)
        {
            if (dialog is DatePickerDialog dp)
                return "date " + dp.DatePicker.DateTime.ToString("yyyy-MM-dd");
            string title = dialog.Title;
            if (string.IsNullOrEmpty(title))
                title = Views.Tree(dialog.Window.DecorView).Where(v => v.IsShown).OfType<TextView>().Select(t => t.Text).FirstOrDefault(t => t.Length > 0);
            return title ?? "";
        }

        /// <summary>An intent as text: action, type, data, component, extras; nested intents on their own indented lines.</summary>
        public static string Describe(Intent intent)
        {
            var sb = new StringBuilder();
            Describe(sb, intent, 0);
            return sb.ToString();
        }

        static void Describe(StringBuilder sb, Intent intent, int depth)
        {
            sb.Append(intent.Action ?? "(no action)");
            if (intent.Type != null)
                sb.Append(" type=").Append(intent.Type);
            if (intent.Data != null)
                sb.Append(" data=").Append(intent.Data);
            if (intent.Component != null)
                sb.Append(" component=").Append(intent.Component.FlattenToShortString());
            if (intent is LabeledIntent li)
                sb.Append(" label=\"").Append(li.NonLocalizedLabel).Append('"');
            var nested = new List<(string, Intent)>();
            foreach (var kv in intent.ExtrasMap)
            {
                string key = kv.Key.StartsWith("android.intent.extra.") ? kv.Key.Substring(21).ToLowerInvariant() : kv.Key;
                switch (kv.Value)
                {
                    case Intent i:
                        nested.Add((key, i));
                        break;
                    case Android.OS.IParcelable[] array when array.All(a => a is Intent):
                        for (int n = 0; n < array.Length; n++)
                            nested.Add((key + "[" + n + "]", (Intent)array[n]));
                        break;
                    case string[] strings:
                        sb.Append(' ').Append(key).Append("=[").Append(string.Join(",", strings)).Append(']');
                        break;
                    case Android.Net.Uri uri:
                        sb.Append(' ').Append(key).Append('=').Append(uri);
                        string file = FileOf(uri);
                        if (file != null)
                            sb.Append(" (").Append(file).Append(')');
                        break;
                    case null:
                        sb.Append(' ').Append(key).Append("=null");
                        break;
                    default:
                        sb.Append(' ').Append(key).Append("=\"").Append(kv.Value.ToString().Replace("\n", "\\n")).Append('"');
                        break;
                }
            }
            foreach (var (key, i) in nested)
            {
                sb.AppendLine().Append(new string(' ', (depth + 1) * 2)).Append(key).Append(": ");
                Describe(sb, i, depth + 1);
            }
        }

        /// <summary>The file behind a file:// or FileProvider content:// URI, or null.</summary>
        public static string FileOf(Android.Net.Uri uri)
        {
            if (uri.Scheme == "file")
                return uri.Path;
            if (uri.Scheme != "content" || Device.App == null)
                return null;
            string path = uri.Path?.TrimStart('/');
            if (path == null)
                return null;
            int slash = path.IndexOf('/');
            if (slash < 0)
                return null;
            string name = path.Substring(0, slash), rest = path.Substring(slash + 1);
            foreach (var (rootName, folder) in AndroidX.Core.Content.FileProvider.Roots(Device.App))
                if (rootName == name)
                    return System.IO.Path.GetFullPath(System.IO.Path.Combine(folder, rest));
            return null;
        }
    }
}
