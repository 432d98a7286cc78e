// Stand-in for the Android platform (view plumbing: windows, attributes, layout passes).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Phone
{
    /// <summary>Reads android: attributes of a view: from its XML element, its style="", then its default style.</summary>
    public sealed class AttrReader
    {
        readonly IAttributeSet m_set;
        readonly string m_xmlStyle;
        readonly string m_defStyle;
        readonly Android.Content.Res.Resources.Theme m_theme;

        public AttrReader(Context context, IAttributeSet set, int defStyleAttr, int defStyleRes)
        {
            m_set = set;
            m_theme = context?.Theme;
            m_xmlStyle = (set as XmlAttributeSet)?.Style;
            if (defStyleAttr != 0 && m_theme != null)
            {
                string n = Resources.GetName(defStyleAttr);
                string v = n == null ? null : Resources.Resolve(m_theme.Item(n), m_theme);
                if (v != null && v.StartsWith("@style/"))
                    m_defStyle = v.Substring(7);
            }
            if (m_defStyle == null && defStyleRes != 0)
                m_defStyle = Resources.GetName(defStyleRes);
        }

        public bool HasAny => m_set != null || m_defStyle != null;

        /// <summary>The unresolved value of android:name.</summary>
        public string Raw(string name)
        {
            // Only the element's own attributes, its style="" and the default style are searched.
            // Android's obtainStyledAttributes also falls back to the theme's own value for the
            // attribute. Here, an attribute set only in the theme reads as null.
            string v = m_set?.GetAttributeValue(Resources.AndroidNs.NamespaceName, name);
            if (v == null && m_xmlStyle != null)
                v = Resources.StyleItem(m_xmlStyle, "android:" + name);
            if (v == null && m_defStyle != null)
                v = Resources.StyleItem(m_defStyle, "android:" + name);
            return v;
        }

        public string Get(string name) => Resources.Resolve(Raw(name), m_theme);

        public bool Bool(string name, bool def)
        {
            string v = Get(name);
            return v == null ? def : v == "true";
        }

        public int Dimension(string name, int def)
        {
            string v = Get(name);
            // The size is rounded half up, and a result of 0 is kept, so 0.3px gives 0. Android's
            // getDimensionPixelSize makes any nonzero size that would round to 0 into 1 (or -1)
            // and rounds negative sizes away from zero.
            return v != null && Resources.TryParseDimension(v, out float px) ? (int)(px + 0.5f) : def;
        }

        public Drawable Drawable(string name)
        {
            string v = Get(name);
            if (v == null || v == "@null")
                return null;
            if (Resources.TryParseColor(v, out int argb))
                return new ColorDrawable(new Android.Graphics.Color(argb));
            int id = Resources.RefId(v);
            return id == 0 ? null : Android.Graphics.Drawables.Drawable.FromResource(id);
        }
    }

    public static class Views
    {
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, Window> s_windows = new System.Runtime.CompilerServices.ConditionalWeakTable<View, Window>();
        static int s_layoutPosted;

        internal static void SetWindow(View decor, Window window) => s_windows.Add(decor, window);

        /// <summary>The window a view is in (through its root), or null.</summary>
        internal static Window WindowOf(View view)
        {
            if (view == null)
                return null;
            return s_windows.TryGetValue(view.RootView, out var w) ? w : null;
        }

        internal static Activity OwnerActivity(Dialog dialog)
        {
            Context c = dialog.OwnerActivity ?? dialog.Context;
            while (c is ContextWrapper w && !(c is Activity))
                c = w.BaseContext;
            return c as Activity;
        }

        internal static bool Contains(View root, View view)
        {
            for (View v = view; v != null; v = v.Parent as View)
                if (v == root)
                    return true;
            return false;
        }

        internal static IEnumerable<View> Tree(View root)
        {
            yield return root;
            if (root is ViewGroup g)
                foreach (var child in g.Children.ToList())
                    foreach (var v in Tree(child))
                        yield return v;
        }

        internal static void Attach(View view)
        {
            foreach (var v in Tree(view).ToList())
                v.AttachedToWindow();
            RequestLayoutPass();
        }

        internal static void Detach(View view)
        {
            foreach (var v in Tree(view).ToList())
                v.DetachedFromWindow();
        }

        internal static bool LayoutPending => System.Threading.Volatile.Read(ref s_layoutPosted) != 0;

        /// <summary>Schedules one layout pass on the UI thread (lists rebuild their rows there).</summary>
        internal static void RequestLayoutPass()
        {
            if (Android.OS.Looper.MainLooper == null)
                return;
            if (System.Threading.Interlocked.Exchange(ref s_layoutPosted, 1) == 0)
                Device.Ui.Post(LayoutPass);
        }

        /// <summary>Builds the rows of every list whose adapter changed, in every window on screen.</summary>
        internal static void LayoutPass()
        {
            System.Threading.Volatile.Write(ref s_layoutPosted, 0);
            for (int guard = 0; guard < 10; guard++)
            {
                var dirty = Roots().SelectMany(Tree).OfType<AbsListView>().Where(l => l.RowsDirty).ToList();
                if (dirty.Count == 0)
                    break;
                foreach (var list in dirty)
                    list.BuildRows();
            }
        }

        /// <summary>Window roots on screen, bottom first: the top activity, then its shown dialogs.</summary>
        internal static List<View> Roots()
        {
            var roots = new List<View>();
            var activity = Device.Activity;
            if (activity?.Window != null)
                roots.Add(activity.Window.DecorView);
            foreach (var d in Device.Dialogs)
                roots.Add(d.Window.DecorView);
            return roots;
        }

        // ------------------------------------------------------------ attribute helpers for widgets

        public static string Raw(IAttributeSet attrs, string name) => Resources.Resolve(attrs?.GetAttributeValue(Resources.AndroidNs.NamespaceName, name), null);

        public static int Dimension(IAttributeSet attrs, string name, int def)
        {
            string v = Raw(attrs, name);
            // The rounding is the same as in AttrReader.Dimension, so a nonzero size under half a
            // pixel becomes 0 here, not 1 as on Android.
            return v != null && Resources.TryParseDimension(v, out float px) ? (int)(px + 0.5f) : def;
        }

        public static int LayoutSize(IAttributeSet attrs, string name)
        {
            string v = Raw(attrs, name);
            switch (v)
            {
                // A missing layout size counts as wrap_content here. Android throws when an
                // inflated view's XML element supplies no layout_width or layout_height.
                case null:
                case "wrap_content": return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent": return ViewGroup.LayoutParams.MatchParent;
                default: return Resources.TryParseDimension(v, out float px) ? (int)(px + 0.5f) : ViewGroup.LayoutParams.WrapContent;
            }
        }

        public static GravityFlags GravityOf(string value)
        {
            GravityFlags g = 0;
            foreach (var part in value.Split('|'))
            {
                string name = string.Concat(part.Trim().Split('_').Select(w => w.Length == 0 ? w : char.ToUpperInvariant(w[0]) + w.Substring(1)));
                if (Enum.TryParse(name, out GravityFlags f))
                    g |= f;
            }
            return g;
        }

        public static InputTypes InputTypeOf(string value)
        {
            InputTypes t = 0;
            foreach (var part in value.Split('|'))
                switch (part.Trim())
                {
                    case "text": t |= InputTypes.ClassText; break;
                    case "number": t |= InputTypes.ClassNumber; break;
                    case "numberSigned": t |= InputTypes.ClassNumber | InputTypes.NumberFlagSigned; break;
                    case "numberDecimal": t |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal; break;
                    case "phone": t |= InputTypes.ClassPhone; break;
                    case "textPassword": t |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
                    case "numberPassword": t |= InputTypes.ClassNumber | InputTypes.NumberVariationPassword; break;
                    case "textEmailAddress": t |= InputTypes.ClassText | InputTypes.TextVariationEmailAddress; break;
                    case "textMultiLine": t |= InputTypes.ClassText | InputTypes.TextFlagMultiLine; break;
                    case "textCapSentences": t |= InputTypes.ClassText | InputTypes.TextFlagCapSentences; break;
                    case "textNoSuggestions": t |= InputTypes.ClassText | InputTypes.TextFlagNoSuggestions; break;
                    case "date": t |= InputTypes.ClassDatetime | InputTypes.DatetimeVariationDate; break;
                    case "none": break;
                    default: t |= InputTypes.ClassText; break;
                }
            return t;
        }
    }
}
