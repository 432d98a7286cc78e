// Stand-in for the Android platform (the resource table aapt and the runtime give an app): ids, values, XML files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Phone
{
    /// <summary>
    /// Resource ids, values and XML files of every loaded assembly. Each (kind, name) has one id: the value
    /// of the first Resource class seen (the started app's first), written into every Resource class.
    /// </summary>
    public static class Resources
    {
        public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        static readonly object s_lock = new object();
        static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
        static readonly Dictionary<int, string> s_names = new Dictionary<int, string>();
        static readonly HashSet<Assembly> s_seen = new HashSet<Assembly>();
        static readonly List<Assembly> s_order = new List<Assembly>();
        static readonly Dictionary<string, XElement> s_values = new Dictionary<string, XElement>();
        static readonly Dictionary<string, Style> s_styles = new Dictionary<string, Style>();
        static readonly Dictionary<string, Dictionary<string, int>> s_attrSymbols = new Dictionary<string, Dictionary<string, int>>();
        static int s_nextId = 0x7e000000;
        static bool s_dirty = true;

        static Resources()
        {
            AppDomain.CurrentDomain.AssemblyLoad += (s, e) => { lock (s_lock) s_dirty = true; };
        }

        internal sealed class Style
        {
            public string Name;
            public string Parent;
            public readonly Dictionary<string, string> Items = new Dictionary<string, string>();
        }

        static string Key(string kind, string name) => kind + "/" + name;

        /// <summary>Kind of a nested Resource class as written in XML references.</summary>
        static string KindOf(string nestedClass)
        {
            switch (nestedClass)
            {
                case "Attribute": return "attr";
                case "Dimension": return "dimen";
                case "Animation": return "anim";
                case "Boolean": return "bool";
                default: return nestedClass.ToLowerInvariant();
            }
        }

        static bool IsPlatform(Assembly asm)
        {
            string n = asm.GetName().Name;
            return asm == typeof(Resources).Assembly || asm.IsDynamic || n.StartsWith("System") || n.StartsWith("Microsoft")
                || n.StartsWith("xunit") || n == "netstandard" || n == "mscorlib" || n.StartsWith("testhost")
                || n.StartsWith("Newtonsoft") || n.StartsWith("SQLite") || n.StartsWith("Unity") || n.StartsWith("NuGet");
        }

        /// <summary>Brings every loaded assembly into the one map (ResourceIdManager.UpdateIdValues).</summary>
        public static void Unify()
        {
            lock (s_lock)
            {
                if (!s_dirty)
                    return;
                s_dirty = false;
                if (s_ids.Count == 0)
                    AddFramework();
                var asms = AppDomain.CurrentDomain.GetAssemblies().Where(a => !IsPlatform(a)).ToList();
                var app = Device.AppAssembly;
                if (app != null && asms.Remove(app))
                    asms.Insert(0, app);
                foreach (var asm in asms)
                {
                    if (s_seen.Contains(asm))
                        continue;
                    s_seen.Add(asm);
                    s_order.Add(asm);
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types.Where(t => t.Name == "Resource" && t.IsClass && !t.IsNested))
                        UnifyClass(t);
                    LoadValues(asm);
                }
            }
        }

        static void UnifyClass(Type resource)
        {
            var nested = resource.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic);
            // the class's own attribute ids, before they change, so its styleable arrays can follow them
            var ownAttrs = new Dictionary<int, string>();
            foreach (var n in nested.Where(n => n.Name == "Attribute"))
                foreach (var f in IntFields(n))
                    ownAttrs[(int)f.GetValue(null)] = f.Name;
            foreach (var n in nested.Where(n => n.Name != "Styleable"))
            {
                string kind = KindOf(n.Name);
                foreach (var f in IntFields(n))
                {
                    int value = (int)f.GetValue(null);
                    string key = Key(kind, f.Name);
                    if (s_ids.TryGetValue(key, out int id))
                    {
                        if (id != value && !f.IsInitOnly && !f.IsLiteral)
                            f.SetValue(null, id);
                    }
                    else
                    {
                        s_ids[key] = value;
                        if (!s_names.ContainsKey(value))
                            s_names[value] = key;
                    }
                }
            }
            foreach (var n in nested.Where(n => n.Name == "Styleable"))
                foreach (var f in n.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int[])))
                {
                    var array = (int[])f.GetValue(null);
                    if (array == null)
                        continue;
                    for (int i = 0; i < array.Length; i++)
                        if (ownAttrs.TryGetValue(array[i], out string name))
                            array[i] = s_ids[Key("attr", name)];
                }
        }

        static IEnumerable<FieldInfo> IntFields(Type t) =>
            t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int) && !f.IsLiteral);

        /// <summary>The platform's own ids (Android.Resource), named "android:name".</summary>
        static void AddFramework()
        {
            foreach (var n in typeof(global::Android.Resource).GetNestedTypes())
            {
                string kind = KindOf(n.Name);
                foreach (var f in n.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int) && f.IsLiteral))
                {
                    string name = "android:" + (kind == "attr" || kind == "id" ? char.ToLowerInvariant(f.Name[0]) + f.Name.Substring(1) : Snake(f.Name));
                    int value = (int)f.GetValue(null);
                    s_ids[Key(kind, name)] = value;
                    s_names[value] = Key(kind, name);
                }
            }
        }

        static string Snake(string pascal)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < pascal.Length; i++)
            {
                char c = pascal[i];
                if (i > 0 && (char.IsUpper(c) || (char.IsDigit(c) && !char.IsDigit(pascal[i - 1]))))
                    sb.Append('_');
                sb.Append(char.ToLowerInvariant(c));
            }
            return sb.ToString();
        }

        static void Ensure()
        {
            if (s_dirty)
                Unify();
        }

        /// <summary>The id of a resource, or 0.</summary>
        public static int GetId(string kind, string name)
        {
            Ensure();
            lock (s_lock)
                return s_ids.TryGetValue(Key(kind, name), out int id) ? id : 0;
        }

        /// <summary>The id of a name that may be new (an @+id in a layout that no Resource class lists).</summary>
        public static int GetOrCreateId(string kind, string name)
        {
            Ensure();
            lock (s_lock)
            {
                string key = Key(kind, name);
                if (!s_ids.TryGetValue(key, out int id))
                {
                    // A name that no Resource class lists gets a new id here, while the app runs,
                    // and later names count upward from it. Android instead gives each @+id its id
                    // when the app is built.
                    id = ++s_nextId;
                    s_ids[key] = id;
                    s_names[id] = key;
                }
                return id;
            }
        }

        /// <summary>"kind/name" of an id, or null.</summary>
        public static string GetKey(int id)
        {
            Ensure();
            lock (s_lock)
                return s_names.TryGetValue(id, out string key) ? key : null;
        }

        /// <summary>The name of an id, or null.</summary>
        public static string GetName(int id)
        {
            string key = GetKey(id);
            return key?.Substring(key.IndexOf('/') + 1);
        }

        /// <summary>The kind of an id (layout, drawable...), or null.</summary>
        public static string GetKind(int id)
        {
            string key = GetKey(id);
            return key?.Substring(0, key.IndexOf('/'));
        }

        // ---------------------------------------------------------------- files

        /// <summary>The XML file of a resource (layout, drawable, xml ...) from the assemblies' embedded Resources/.</summary>
        public static XDocument LoadXml(int id)
        {
            string key = GetKey(id);
            if (key == null)
                throw new global::Android.Content.Res.Resources.NotFoundException($"Resource ID #0x{id:x}");
            return LoadXml(GetKind(id), GetName(id)) ?? throw new global::Android.Content.Res.Resources.NotFoundException($"File res/{key}.xml from resource ID #0x{id:x}");
        }

        public static XDocument LoadXml(string kind, string name)
        {
            Ensure();
            string wanted = "Resources/" + kind + "/" + name + ".xml";
            foreach (var asm in Assemblies())
                foreach (var res in asm.GetManifestResourceNames())
                    if (res.Replace('\\', '/') == wanted)
                        using (var s = asm.GetManifestResourceStream(res))
                            return XDocument.Load(s);
            return null;
        }

        /// <summary>Every embedded resource under a folder (such as "xml" or "Assets") with its stream opener.</summary>
        public static IEnumerable<(string name, Func<Stream> open)> Files(string folder)
        {
            Ensure();
            foreach (var asm in Assemblies())
                foreach (var res in asm.GetManifestResourceNames())
                {
                    string n = res.Replace('\\', '/');
                    if (n.StartsWith(folder + "/"))
                    {
                        var a = asm;
                        string r = res;
                        yield return (n.Substring(folder.Length + 1), () => a.GetManifestResourceStream(r));
                    }
                }
        }

        static List<Assembly> Assemblies()
        {
            lock (s_lock)
                return s_order.ToList();
        }

        // ---------------------------------------------------------------- values

        static void LoadValues(Assembly asm)
        {
            foreach (var res in asm.GetManifestResourceNames())
            {
                string n = res.Replace('\\', '/');
                if (!n.StartsWith("Resources/values/") || !n.EndsWith(".xml"))
                    continue;
                XDocument doc;
                using (var s = asm.GetManifestResourceStream(res))
                    doc = XDocument.Load(s);
                foreach (var e in doc.Root.Elements())
                    AddValue(e);
            }
        }

        static void AddValue(XElement e)
        {
            string name = (string)e.Attribute("name");
            if (name == null)
                return;
            string kind = e.Name.LocalName;
            switch (kind)
            {
                case "style":
                    if (!s_styles.ContainsKey(name))
                    {
                        var style = new Style { Name = name, Parent = (string)e.Attribute("parent") };
                        foreach (var item in e.Elements("item"))
                            style.Items[(string)item.Attribute("name")] = item.Value.Trim();
                        s_styles[name] = style;
                    }
                    return;
                case "declare-styleable":
                    foreach (var attr in e.Elements("attr"))
                        AddValue(attr);
                    return;
                case "attr":
                    var symbols = e.Elements().Where(x => x.Name.LocalName == "enum" || x.Name.LocalName == "flag").ToList();
                    if (symbols.Count > 0 && !s_attrSymbols.ContainsKey(name))
                        s_attrSymbols[name] = symbols.ToDictionary(x => (string)x.Attribute("name"), x => ParseInt((string)x.Attribute("value")));
                    return;
                case "item":
                    kind = (string)e.Attribute("type") ?? kind;
                    break;
            }
            string key = Key(kind, name);
            if (!s_values.ContainsKey(key))
                s_values[key] = e;
        }

        /// <summary>The raw text of a value (string, color, dimen, integer, bool), or null.</summary>
        public static string GetValue(string kind, string name)
        {
            Ensure();
            lock (s_lock)
                return s_values.TryGetValue(Key(kind, name), out XElement e) ? e.Value.Trim() : null;
        }

        public static string GetValue(int id)
        {
            string kind = GetKind(id);
            return kind == null ? null : GetValue(kind, GetName(id));
        }

        internal static Style GetStyle(string name)
        {
            Ensure();
            lock (s_lock)
                return name != null && s_styles.TryGetValue(name, out Style s) ? s : null;
        }

        /// <summary>The value of an enum or flag symbol of an attribute (flags joined by '|').</summary>
        public static int? AttrSymbol(string attr, string text)
        {
            Ensure();
            if (!s_attrSymbols.TryGetValue(attr, out var symbols))
                return null;
            int value = 0;
            foreach (var part in text.Split('|'))
            {
                if (!symbols.TryGetValue(part.Trim(), out int v))
                    return null;
                value |= v;
            }
            return value;
        }

        /// <summary>Item of a style or its parents (explicit parent or the dotted name's prefix).</summary>
        internal static string StyleItem(string styleName, string attr)
        {
            for (int guard = 0; styleName != null && guard < 32; guard++)
            {
                var style = GetStyle(styleName);
                if (style == null)
                    return null;
                if (style.Items.TryGetValue(attr, out string v))
                    return v;
                string parent = style.Parent;
                if (parent == null && styleName.Contains('.'))
                    parent = styleName.Substring(0, styleName.LastIndexOf('.'));
                styleName = parent == null ? null : StripRef(parent, "style");
            }
            return null;
        }

        static string StripRef(string value, string kind)
        {
            if (value.StartsWith("@" + kind + "/"))
                return value.Substring(kind.Length + 2);
            // A parent in the android: namespace ends the style search here, so StyleItem returns
            // null for items that only a platform style defines. Android would carry on into the
            // platform's own style.
            if (value.StartsWith("@android:"))
                return null;
            return value;
        }

        /// <summary>Fills a TypedValue from a raw theme value (styles, layouts and drawables stay references).</summary>
        internal static void Fill(string raw, global::Android.Util.TypedValue outValue, bool resolveRefs, global::Android.Content.Res.Resources.Theme theme)
        {
            string value = raw;
            if (TryParseRef(raw, out string kind, out _, out bool isAttr) && !isAttr)
            {
                outValue.ResourceId = RefId(raw);
                // With resolveRefs set, this stub still keeps drawable, layout, xml and mipmap
                // references as Reference values. Android instead resolves a file reference to a
                // String value that holds the file's path, with ResourceId set.
                if (!resolveRefs || kind == "style" || kind == "drawable" || kind == "layout" || kind == "xml" || kind == "id" || kind == "mipmap")
                {
                    outValue.Type = global::Android.Util.DataType.Reference;
                    outValue.Data = outValue.ResourceId;
                    return;
                }
            }
            value = Resolve(raw, theme);
            if (value != raw && TryParseRef(value, out kind, out _, out _))
            {
                outValue.Type = global::Android.Util.DataType.Reference;
                outValue.Data = outValue.ResourceId = RefId(value);
                return;
            }
            if (TryParseColor(value, out int argb))
            {
                // Every colour form (#RGB, #ARGB, #RRGGBB or #AARRGGBB) is recorded as
                // IntColorArgb8 here. Android records a separate colour type for each form.
                outValue.Type = global::Android.Util.DataType.IntColorArgb8;
                outValue.Data = argb;
            }
            else if (value == "true" || value == "false")
            {
                outValue.Type = global::Android.Util.DataType.IntBoolean;
                outValue.Data = value == "true" ? -1 : 0;
            }
            else if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
            {
                outValue.Type = global::Android.Util.DataType.IntDec;
                outValue.Data = i;
            }
            else if (TryParseDimension(value, out float px))
            {
                outValue.Type = global::Android.Util.DataType.Dimension;
                // Data holds the dimension already converted to whole pixels, rounded to nearest.
                // In Android a Dimension value packs the number and its unit into Data, and the
                // reader converts it later. For example, with density 2, "12dp" gives Data 24
                // here.
                outValue.Data = (int)(px + 0.5f);
            }
            else
            {
                // "@null" fails TryParseRef, so it ends up here as the String "@null". Android
                // treats @null as an empty reference, not as text.
                outValue.Type = global::Android.Util.DataType.String;
                outValue.String = new global::Java.Lang.String(value ?? "");
            }
        }

        // ---------------------------------------------------------------- parsing

        /// <summary>Splits "@kind/name", "@+id/name", "@android:kind/name" or "?attr/name" into kind and name.</summary>
        public static bool TryParseRef(string value, out string kind, out string name, out bool isAttr)
        {
            kind = name = null;
            isAttr = false;
            if (string.IsNullOrEmpty(value) || (value[0] != '@' && value[0] != '?') || value == "@null")
                return false;
            isAttr = value[0] == '?';
            string body = value.Substring(1).TrimStart('+');
            bool android = body.StartsWith("android:");
            if (android)
                body = body.Substring(8);
            int slash = body.IndexOf('/');
            if (slash < 0)
            {
                kind = "attr";
                name = body;
            }
            else
            {
                kind = body.Substring(0, slash);
                name = body.Substring(slash + 1);
            }
            if (android)
                name = "android:" + name;
            return true;
        }

        /// <summary>The id a reference names (creating @+id ones), or 0.</summary>
        public static int RefId(string value)
        {
            if (!TryParseRef(value, out string kind, out string name, out _))
                return 0;
            return value.StartsWith("@+") || kind == "id" ? GetOrCreateId(kind, name) : GetId(kind, name);
        }

        /// <summary>Follows @string/@color/@dimen/@integer/@bool references (and ?attr through the theme) to the final text.</summary>
        public static string Resolve(string value, global::Android.Content.Res.Resources.Theme theme)
        {
            for (int guard = 0; value != null && guard < 16; guard++)
            {
                if (!TryParseRef(value, out string kind, out string name, out bool isAttr))
                    return value;
                if (isAttr)
                {
                    string v = theme?.Item(name);
                    if (v == null)
                        return null;
                    value = v;
                    continue;
                }
                if (kind == "drawable" || kind == "layout" || kind == "style" || kind == "id" || kind == "xml" || kind == "mipmap")
                    return value;
                if (name.StartsWith("android:"))
                    return FrameworkValue(kind, name.Substring(8)) ?? value;
                value = GetValue(kind, name) ?? throw new global::Android.Content.Res.Resources.NotFoundException(value);
            }
            return value;
        }

        static string FrameworkValue(string kind, string name)
        {
            // Only four colour names return a value, and every other kind or name gives null.
            // Android's platform table holds many more values.
            if (kind != "color")
                return null;
            switch (name)
            {
                case "white": return "#FFFFFFFF";
                case "black": return "#FF000000";
                case "transparent": return "#00000000";
                case "darker_gray": return "#FFAAAAAA";
                default: return null;
            }
        }

        public static int ParseInt(string text)
        {
            text = text.Trim();
            if (text.StartsWith("0x") || text.StartsWith("0X"))
                return (int)Convert.ToUInt32(text.Substring(2), 16);
            return int.Parse(text, CultureInfo.InvariantCulture);
        }

        public static bool TryParseColor(string text, out int argb)
        {
            argb = 0;
            if (string.IsNullOrEmpty(text) || text[0] != '#')
                return false;
            string hex = text.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            if (hex.Length == 6)
                hex = "FF" + hex;
            if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
                return false;
            argb = unchecked((int)v);
            return true;
        }

        /// <summary>A dimension ("12dp", "3px", "14sp") in pixels of the phone's screen.</summary>
        public static bool TryParseDimension(string text, out float px)
        {
            px = 0;
            if (string.IsNullOrEmpty(text))
                return false;
            text = text.Trim();
            int i = 0;
            while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.' || text[i] == '-'))
                i++;
            if (i == 0 || !float.TryParse(text.Substring(0, i), NumberStyles.Float, CultureInfo.InvariantCulture, out float v))
                return false;
            float density = Device.Options.Density;
            switch (text.Substring(i))
            {
                case "":
                case "px": px = v; return true;
                case "dp":
                case "dip":
                // "sp" is scaled by density alone, so the user's font size has no effect here.
                // Android also multiplies sp by the font scale setting.
                case "sp": px = v * density; return true;
                // Points and physical units take the screen's dpi to be density × 160. Android
                // uses the screen's measured dpi instead, so lengths can differ on a real phone.
                // With density 2, "72pt" gives 72 × 2 × 160 / 72 = 320 px.
                case "pt": px = v * density * 160f / 72f; return true;
                case "in": px = v * density * 160f; return true;
                case "mm": px = v * density * 160f / 25.4f; return true;
                default: return false;
            }
        }
    }
}
