// Stand-in for the Android platform (layout inflation): views built from embedded layout XML by tag name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Phone
{
    /// <summary>The attributes of one XML element; custom attributes are found by name in any namespace but android's.</summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly List<XAttribute> m_attrs;

        public XmlAttributeSet(XElement element)
        {
            m_attrs = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
            string style = (string)element.Attribute("style");
            if (style != null && style.StartsWith("@style/"))
                Style = style.Substring(7);
        }

        /// <summary>The style="@style/Name" of the element, or null.</summary>
        public string Style { get; }

        /// <summary>namespaceURI null: a custom attribute by name ("android:x" names a framework one).</summary>
        public string GetAttributeValue(string namespaceURI, string name)
        {
            if (namespaceURI == null && name.StartsWith("android:"))
            {
                namespaceURI = Resources.AndroidNs.NamespaceName;
                name = name.Substring(8);
            }
            foreach (var a in m_attrs)
            {
                if (a.Name.LocalName != name)
                    continue;
                bool android = a.Name.NamespaceName == Resources.AndroidNs.NamespaceName;
                if (namespaceURI == null ? !android : a.Name.NamespaceName == namespaceURI || (android && namespaceURI == Resources.AndroidNs.NamespaceName))
                    return a.Value;
            }
            return null;
        }
    }

    public static class Inflater
    {
        static readonly string[] s_shortPrefixes = { "Android.Widget.", "Android.Views.", "Android.Webkit." };
        static Dictionary<string, Type> s_types;
        static int s_assemblyCount;

        public static View Inflate(Context context, int resource, ViewGroup root, bool attachToRoot)
        {
            var doc = Resources.LoadXml(resource);
            var top = doc.Root;
            if (top.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new Android.Views.InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(context, top, root);
                return root;
            }
            var attrs = new XmlAttributeSet(top);
            var view = CreateView(context, top, attrs);
            ViewGroup.LayoutParams lp = root?.GenerateLayoutParams(attrs);
            if (root != null && !attachToRoot)
                view.LayoutParameters = lp;
            if (view is ViewGroup g)
                InflateChildren(context, top, g);
            view.FinishInflate();
            if (root != null && attachToRoot)
            {
                root.AddView(view, lp);
                return root;
            }
            return view;
        }

        static void InflateChildren(Context context, XElement parent, ViewGroup group)
        {
            foreach (var e in parent.Elements())
            {
                string tag = e.Name.LocalName;
                // Android applies <requestFocus> by requesting focus for the enclosing view, but
                // this stub skips the element.
                if (tag == "requestFocus")
                    continue;
                if (tag == "include")
                {
                    string layout = (string)e.Attribute("layout");
                    int id = Resources.RefId(layout);
                    // Android's <include> can name a layout whose root is <merge> and adds its
                    // children straight to the parent, but here such a layout throws
                    // InflateException because attachToRoot is false.
                    var included = Inflate(context, id, group, false);
                    string idAttr = (string)e.Attribute(Resources.AndroidNs + "id");
                    if (idAttr != null)
                        included.Id = Resources.RefId(idAttr);
                    // Android also applies the include's android:visibility to the included view,
                    // but this stub takes only its id and layout parameters.
                    var incAttrs = new XmlAttributeSet(e);
                    if (incAttrs.GetAttributeValue(Resources.AndroidNs.NamespaceName, "layout_width") != null)
                        included.LayoutParameters = group.GenerateLayoutParams(incAttrs);
                    group.AddView(included);
                    continue;
                }
                var attrs = new XmlAttributeSet(e);
                var view = CreateView(context, e, attrs);
                var lp = group.GenerateLayoutParams(attrs);
                if (view is ViewGroup g)
                    InflateChildren(context, e, g);
                group.AddView(view, lp);
                // Android calls onFinishInflate on a child before adding it to its parent, but
                // this stub adds the view first.
                view.FinishInflate();
            }
        }

        static View CreateView(Context context, XElement e, XmlAttributeSet attrs)
        {
            string tag = e.Name.LocalName;
            if (tag == "view")
                tag = (string)e.Attribute("class");
            var type = FindType(tag) ?? throw new Android.Views.InflateException($"Binary XML: Error inflating class {tag}");
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) })
                ?? throw new Android.Views.InflateException($"Binary XML: Error inflating class {tag}: no (Context, IAttributeSet) constructor");
            try
            {
                return (View)ctor.Invoke(new object[] { context, attrs });
            }
            catch (TargetInvocationException ex)
            {
                throw new Android.Views.InflateException($"Binary XML: Error inflating class {tag}: {ex.InnerException?.Message}", ex.InnerException);
            }
        }

        /// <summary>Framework widgets by short name; other views by full name (any case) or by their [Register] name.</summary>
        public static Type FindType(string tag)
        {
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            if (s_types == null || asms.Length != s_assemblyCount)
            {
                var map = new Dictionary<string, Type>();
                foreach (var asm in asms)
                {
                    if (asm.IsDynamic)
                        continue;
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
                    foreach (var t in types)
                    {
                        if (!typeof(View).IsAssignableFrom(t) || t.FullName == null)
                            continue;
                        map[t.FullName.ToLowerInvariant()] = t;
                        var reg = t.GetCustomAttribute<RegisterAttribute>(false);
                        if (reg != null)
                            map[reg.Name.Replace('/', '.').ToLowerInvariant()] = t;
                    }
                }
                s_types = map;
                s_assemblyCount = asms.Length;
            }
            if (!tag.Contains('.'))
            {
                foreach (var prefix in s_shortPrefixes)
                    if (s_types.TryGetValue((prefix + tag).ToLowerInvariant(), out var framework))
                        return framework;
                return null;
            }
            return s_types.TryGetValue(tag.ToLowerInvariant(), out var t2) ? t2 : null;
        }
    }
}

namespace Android.Views
{
    public partial class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
        /// <summary>
        /// The cause is dropped here, unlike Android's InflateException(String, Throwable), which
        /// keeps it as the exception's cause.
        /// </summary>
        public InflateException(string message, System.Exception cause) : base(message) { }
    }
}
