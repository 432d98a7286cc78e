// Stand-in for the Android platform (the Java VM under the bindings of 003): plain Java objects that keep what they are given; no Java library code.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Phone
{
    /// <summary>
    /// A Java object of the phone: its class, the values its constructor and setters were given (by property
    /// name: setHasLabels and hasLabels share "hasLabels", setInside and isInside share "inside"), and the calls it got.
    /// </summary>
    public sealed class JavaObject
    {
        internal JavaObject(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; }

        public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        /// <summary>Each call as its "name.signature" id and its arguments as Java values.</summary>
        public List<(string Member, object[] Args)> Calls { get; } = new List<(string Member, object[] Args)>();

        object m_peer;

        /// <summary>
        /// The managed peer. A binding's peer lives as long as its Java object; another object's (a Context, a
        /// Typeface ...) only from the time it is handed to Java (Hold), so objects Java never sees can be collected.
        /// </summary>
        internal Java.Lang.Object Peer => m_peer is WeakReference<Java.Lang.Object> weak ? (weak.TryGetTarget(out var peer) ? peer : null) : (Java.Lang.Object)m_peer;

        internal void SetPeer(Java.Lang.Object peer, bool held) => m_peer = held ? peer : new WeakReference<Java.Lang.Object>(peer);

        internal JavaObject Hold()
        {
            m_peer = Peer;
            return this;
        }

        /// <summary>"Class{name=value, ...}", leaving out managed objects handed to Java (a Context ...).</summary>
        public override string ToString() => ClassName.Substring(ClassName.LastIndexOf('/') + 1) + "{" + string.Join(", ", Values
            .Where(v => !(v.Value is JavaObject java && !java.ClassName.Contains('/')))
            .Select(v => v.Key + "=" + JavaVM.Describe(v.Value))) + "}";
    }

    /// <summary>
    /// The Java side of the bindings: handles name Java values (objects, strings, arrays, lists); a constructor
    /// stores its arguments under its parameter names, setXxx stores, getXxx/isXxx/hasXxx returns what was stored,
    /// a setter declared to return an object returns the object itself, and everything else returns its default.
    /// </summary>
    public static class JavaVM
    {
        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object>();
        static readonly HashSet<IntPtr> pinned = new HashSet<IntPtr>();
        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static readonly ConcurrentDictionary<string, Type> bindings = new ConcurrentDictionary<string, Type>();
        static readonly ConcurrentDictionary<Type, bool> bindingTypes = new ConcurrentDictionary<Type, bool>();
        static long next = 0x10000;

        /// <summary>The Java object behind a managed peer.</summary>
        public static JavaObject Of(Java.Lang.Object peer) => (JavaObject)Deref(peer.Handle);

        /// <summary>The class object of a Java class (its static fields and static calls).</summary>
        public static JavaObject Class(string jniName) => (JavaObject)Deref(ClassHandle(jniName));

        internal static IntPtr ClassHandle(string jniName)
        {
            lock (gate)
            {
                if (!classes.TryGetValue(jniName, out IntPtr handle))
                {
                    handle = NewLocalRef(new JavaObject(jniName));
                    pinned.Add(handle);
                    classes.Add(jniName, handle);
                }
                return handle;
            }
        }

        internal static void RegisterBinding(string jniName, Type managedType) => bindings.TryAdd(jniName, managedType);

        internal static IntPtr NewLocalRef(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            lock (gate)
            {
                next += 8;
                refs.Add((IntPtr)next, value);
                return (IntPtr)next;
            }
        }

        internal static object Deref(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (gate)
            {
                if (refs.TryGetValue(handle, out object value))
                    return value;
            }
            throw new ArgumentException($"JNI handle 0x{handle.ToInt64():x} is not valid.");
        }

        /// <summary>Peer and class handles live as long as their objects; other handles go.</summary>
        internal static void DeleteLocalRef(IntPtr handle)
        {
            lock (gate)
            {
                if (!pinned.Contains(handle))
                    refs.Remove(handle);
            }
        }

        /// <summary>Makes the Java object of handle the one behind peer; the handle becomes the peer's own.</summary>
        internal static void Bind(IntPtr handle, Java.Lang.Object peer, bool held = true)
        {
            JavaObject java;
            lock (gate)
            {
                pinned.Add(handle);
                java = (JavaObject)refs[handle];
                java.SetPeer(peer, held);
            }
            if (peer is Android.Views.View view && java.Calls.Count > 0)
                view.OnJavaConstructed(java.Calls[0].Args);
        }

        /// <summary>
        /// The handle a new peer starts with: the one it wraps (activation); none for a binding type (one with
        /// [Register]), whose constructor creates its Java object; else a plain Java object of its own (a Context,
        /// a Typeface ... passed to Java is the same object when it comes back).
        /// </summary>
        internal static IntPtr PeerHandle(Java.Lang.Object peer, IntPtr handle)
        {
            if (handle == IntPtr.Zero)
            {
                if (bindingTypes.GetOrAdd(peer.GetType(), type => type.GetCustomAttribute<RegisterAttribute>(true) != null))
                    return IntPtr.Zero;
                handle = NewLocalRef(new JavaObject(peer.GetType().FullName));
                Bind(handle, peer, false);
                return handle;
            }
            Bind(handle, peer);
            return handle;
        }

        /// <summary>The managed peer of a Java object, wrapping it (activation constructor) when it has none.</summary>
        internal static object Peer(JavaObject value, Type wanted)
        {
            if (value.Peer != null)
                return value.Peer;
            Type type = bindings.TryGetValue(value.ClassName, out Type bound) && wanted.IsAssignableFrom(bound) ? bound : wanted;
            if (type.IsAbstract)
                throw new InvalidCastException($"No managed type wraps the Java {value.ClassName} as {wanted}.");
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { NewLocalRef(value), JniHandleOwnership.TransferLocalRef }, null);
        }

        internal static T ToManaged<T>(object value) => value is JavaObject java ? (T)Peer(java, typeof(T)) : (T)value;

        internal static object ToJava(object value) => value is IJavaObject peer ? ((JavaObject)Deref(peer.Handle))?.Hold() : value;

        internal static unsafe IntPtr NewObject(string jniName, string signature, Type declaringType, JniArgumentValue* parameters)
        {
            var java = new JavaObject(jniName);
            object[] args = ReadArguments(signature, parameters);
            java.Calls.Add(("<init>" + signature, args));
            if (args.Length == 1 && args[0] is JavaObject source && SimpleName(source.ClassName) == SimpleName(jniName))
            {
                // A copy constructor.
                foreach (KeyValuePair<string, object> value in source.Values)
                    java.Values[value.Key] = value.Value;
            }
            else
            {
                string[] names = ConstructorParameterNames(declaringType, signature);
                for (int i = 0; i < args.Length; i++)
                    java.Values[names?[i] ?? "arg" + i] = args[i];
            }
            return NewLocalRef(java);
        }

        internal static unsafe object Invoke(object target, string encodedMember, JniArgumentValue* parameters)
        {
            var java = (JavaObject)target;
            int dot = encodedMember.IndexOf('.');
            string name = encodedMember.Substring(0, dot);
            string signature = encodedMember.Substring(dot + 1);
            char returns = signature[signature.IndexOf(')') + 1];
            object[] args = ReadArguments(signature, parameters);
            java.Calls.Add((encodedMember, args));

            if (args.Length > 0 && PropertyName(name, "set") is string set)
            {
                java.Values[set] = args[0];
                return returns == 'L' ? java : Default(returns);
            }
            string get = args.Length > 0 ? null : PropertyName(name, "get") ?? PropertyName(name, "is") ?? (PropertyName(name, "has") != null ? name : null);
            return get != null && java.Values.TryGetValue(get, out object value) ? value : Default(returns);
        }

        /// <summary>" Class{...}" for a bound view (the screen shows what its Java side holds), else "".</summary>
        internal static string ScreenText(Java.Lang.Object view) => Deref(view.Handle) is JavaObject java && java.ClassName.Contains('/') ? " " + java : "";

        internal static string Describe(object value) => value switch
        {
            null => "null",
            string text => "\"" + text + "\"",
            char[] chars => "\"" + new string(chars) + "\"",
            bool flag => flag ? "true" : "false",
            IFormattable number => number.ToString(null, CultureInfo.InvariantCulture),
            List<object> list => "[" + string.Join(", ", list.Select(Describe)) + "]",
            JavaObject java when java.Values.Count == 0 => SimpleName(java.ClassName),
            _ => value.ToString(),
        };

        static unsafe object[] ReadArguments(string signature, JniArgumentValue* parameters)
        {
            var args = new List<object>();
            for (int i = 1; signature[i] != ')'; i++)
            {
                char kind = signature[i];
                while (signature[i] == '[')
                    i++;
                if (signature[i] == 'L')
                    i = signature.IndexOf(';', i);
                object value = parameters[args.Count].Read(kind);
                value = kind == 'L' || kind == '[' ? Deref((IntPtr)value) : value;
                args.Add(value is JavaObject java ? java.Hold() : value);
            }
            return args.ToArray();
        }

        static string[] ConstructorParameterNames(Type type, string signature)
        {
            for (; type != null; type = type.BaseType)
            {
                foreach (ConstructorInfo constructor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (constructor.GetCustomAttribute<RegisterAttribute>() is { Name: ".ctor" } register && register.Signature == signature)
                        return constructor.GetParameters().Select(p => p.Name).ToArray();
                }
            }
            return null;
        }

        static string PropertyName(string name, string prefix) => name.Length > prefix.Length && name.StartsWith(prefix, StringComparison.Ordinal) && char.IsUpper(name[prefix.Length])
            ? char.ToLowerInvariant(name[prefix.Length]) + name.Substring(prefix.Length + 1)
            : null;

        static object Default(char descriptor) => descriptor switch
        {
            'Z' => false,
            'C' => '\0',
            'I' => 0,
            'J' => 0L,
            'F' => 0f,
            'D' => 0d,
            'B' => (sbyte)0,
            'S' => (short)0,
            _ => null,
        };

        static string SimpleName(string className) => className.Substring(Math.Max(className.LastIndexOf('/'), className.LastIndexOf('.')) + 1);
    }
}
