/*
 * Exposes the Java chart formatter class
 * lecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter to managed code through JNI, and
 * lets managed subclasses override its methods. Each public member builds a JNI argument list and
 * calls the Java method through the shared _members table, identified by a "name.(signature)"
 * string. Each overridable method also has a cached static delegate and a static n_ callback. Java
 * reaches those callbacks through the handler named in the Register attribute; they find the
 * managed peer and call the virtual member back. Arrays are copied across the boundary both ways,
 * so edits made on one side reach the caller's array.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters
{
    // Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']"
    [global::Android.Runtime.Register ("lecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter", DoNotGenerateAcw=true)]
    public class SimpleColumnChartValueFormatter : global::Java.Lang.Object, global::NorriLio.HelloCharts.Formatters.IColumnChartValueFormatter {

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/method[@name='getDecimalDigitsNumber' and count(parameter)=0]"
        public virtual unsafe int DecimalDigitsNumber {
            // The Register attribute links this getter to the Java method and names the static
            // factory that supplies the callback delegate used when a managed subclass overrides
            // the property.
            [Register ("getDecimalDigitsNumber", "()I", "GetGetDecimalDigitsNumberHandler")]
            get {
                // The id string has the form "javaName.(parameters)return" and is the key _members
                // uses to find and cache the Java method ID; it must match the Java signature
                // exactly or the lookup fails at run time.
                const string __id = "getDecimalDigitsNumber.()I";
                // Passing null as the argument pointer fits the no-argument "()I" signature; the
                // Java int is returned unchanged.
                int __ret = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                return __ret;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/method[@name='getDecimalSeparator' and count(parameter)=0]"
        public virtual unsafe char DecimalSeparator {
            [Register ("getDecimalSeparator", "()C", "GetGetDecimalSeparatorHandler")]
            get {
                // "()C" means the Java method takes nothing and returns a UTF-16 char, which maps
                // directly onto a C# char.
                const string __id = "getDecimalSeparator.()C";
                char __ret = _members.InstanceMethods.InvokeVirtualCharMethod (__id, this, null);
                return __ret;
            }
        }
        
        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; transfer says whether
        /// this wrapper takes over the given JNI reference or leaves its owner responsible for
        /// freeing it.
        /// </summary>
        protected SimpleColumnChartValueFormatter (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Shared by every instance and member of this class, this table holds the Java class
        /// reference and caches the method IDs looked up by the __id strings; the managed type lets
        /// the runtime tell this class apart from managed subclasses.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter", typeof (global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter));

        /// <summary>
        /// The raw JNI handle of the Java class, read straight from the shared member table.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Handing the runtime this class's own member table makes the calls below resolve against
        /// this Java class and not against Java.Lang.Object.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this gives the runtime the class at which managed-subclass
        /// dispatch is decided.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// When GetType() differs from this type, the runtime treats the instance as a managed
        /// subclass when choosing how to invoke the Java methods.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/constructor[@name='SimpleColumnChartValueFormatter' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe SimpleColumnChartValueFormatter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A Java peer may already be attached before this body runs, for example when the
            // runtime builds the managed object for a Java instance; in that case no second Java
            // object is created.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            try {
                // GetType() is passed, not this class, so that a managed subclass gets a Java
                // object of its own registered Java type and not a plain formatter.
                var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
                // The handle must be attached before FinishCreateInstance runs; TransferLocalRef
                // makes this wrapper own the local reference from StartCreateInstance.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Finishes building the Java object for the same "()V" constructor. The calls run
                // strictly in Start, SetHandle, Finish order.
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            } finally {
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/constructor[@name='SimpleColumnChartValueFormatter' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register (".ctor", "(I)V", "")]
        public unsafe SimpleColumnChartValueFormatter (int decimalDigitsNumber) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Same guard as the parameterless constructor: an attached peer means the Java side
            // already exists.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "(I)V";
            try {
                // One stack slot holds the single int argument; it is released when the
                // constructor returns, so no cleanup is needed.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (decimalDigitsNumber);
                var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // The same argument block goes to both phases so that the "(I)V" Java constructor
                // receives decimalDigitsNumber.
                _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
            } finally {
            }
        }

        /// <summary>
        /// Cached so that the delegate is created once and then handed out on every later request.
        /// </summary>
        static Delegate cb_getDecimalDigitsNumber;
#pragma warning disable 0169
        /// <summary>
        /// The runtime calls this factory, named in the getter's Register attribute, when it
        /// registers native methods for a managed subclass.
        /// </summary>
        static Delegate GetGetDecimalDigitsNumberHandler ()
        {
            // Lazy creation: the first call wraps n_GetDecimalDigitsNumber with JNINativeWrapper,
            // and later calls reuse that delegate.
            if (cb_getDecimalDigitsNumber == null)
                cb_getDecimalDigitsNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDecimalDigitsNumber);
            return cb_getDecimalDigitsNumber;
        }

        /// <summary>
        /// Entry point when Java code calls getDecimalDigitsNumber on an object whose peer is a
        /// managed subclass.
        /// </summary>
        static int n_GetDecimalDigitsNumber (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the JNI reference to the receiver belongs to the calling Java
            // frame; the lookup returns the managed wrapper registered for it.
            global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the virtual property, so a managed override is what answers the Java caller.
            return __this.DecimalDigitsNumber;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cache for the decimal-separator callback delegate, filled on first request.
        /// </summary>
        static Delegate cb_getDecimalSeparator;
#pragma warning disable 0169
        static Delegate GetGetDecimalSeparatorHandler ()
        {
            if (cb_getDecimalSeparator == null)
                cb_getDecimalSeparator = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, char>) n_GetDecimalSeparator);
            return cb_getDecimalSeparator;
        }

        /// <summary>
        /// The char result needs no conversion because a JNI jchar and a C# char are both 16-bit
        /// UTF-16 units.
        /// </summary>
        static char n_GetDecimalSeparator (IntPtr jnienv, IntPtr native__this)
        {
            global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.DecimalSeparator;
        }
#pragma warning restore 0169

        /// <summary>
        /// Cache for the formatChartValue callback; the delegate takes the environment, receiver,
        /// Java char array and Java SubcolumnValue handles and returns an int.
        /// </summary>
        static Delegate cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_SubcolumnValue_;
#pragma warning disable 0169
        static Delegate GetFormatChartValue_arrayCLlecho_lib_hellocharts_model_SubcolumnValue_Handler ()
        {
            if (cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_SubcolumnValue_ == null)
                cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_SubcolumnValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatChartValue_arrayCLlecho_lib_hellocharts_model_SubcolumnValue_);
            return cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_SubcolumnValue_;
        }

        /// <summary>
        /// Entry point for Java calls to formatChartValue on a managed subclass; the Java buffer is
        /// copied into a managed array, the override runs, and the buffer is copied back.
        /// </summary>
        static int n_FormatChartValue_arrayCLlecho_lib_hellocharts_model_SubcolumnValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_formattedValue, IntPtr native_value)
        {
            global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Makes a managed copy of the Java char array; the override writes into this copy, not
            // into Java memory.
            char[] __formattedValue = (char[]) JNIEnv.GetArray (native_formattedValue, JniHandleOwnership.DoNotTransfer, typeof (char));
            // Wraps the Java SubcolumnValue without taking over its reference, which stays with
            // the Java caller.
            NorriLio.HelloCharts.Models.SubcolumnValue __value = global::Java.Lang.Object.GetObject<NorriLio.HelloCharts.Models.SubcolumnValue> (native_value, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.FormatChartValue (__formattedValue, __value);
            // Writes the override's changes back into the Java buffer so the Java caller sees the
            // formatted characters. The null check skips the copy when no array was passed.
            if (__formattedValue != null)
                JNIEnv.CopyArray (__formattedValue, native_formattedValue);
            // The int from the managed override goes back to Java as is.
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/method[@name='formatChartValue' and count(parameter)=2 and parameter[1][@type='char[]'] and parameter[2][@type='lecho.lib.hellocharts.model.SubcolumnValue']]"
        [Register ("formatChartValue", "([CLlecho/lib/hellocharts/model/SubcolumnValue;)I", "GetFormatChartValue_arrayCLlecho_lib_hellocharts_model_SubcolumnValue_Handler")]
        public virtual unsafe int FormatChartValue (char[] formattedValue, NorriLio.HelloCharts.Models.SubcolumnValue value)
        {
            // The signature lists a char[] ("[C") and a SubcolumnValue object, returning int.
            const string __id = "formatChartValue.([CLlecho/lib/hellocharts/model/SubcolumnValue;)I";
            // Copies the managed buffer into a new Java array, because the Java method cannot
            // write into managed memory directly.
            IntPtr native_formattedValue = JNIEnv.NewArray (formattedValue);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_formattedValue);
                // A null SubcolumnValue is sent as a null Java reference (IntPtr.Zero); it is not
                // rejected on the managed side.
                __args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
                return __rm;
            } finally {
                // Runs on success and on exception alike. Characters the Java method wrote are
                // copied back into the caller's array, then the local reference is freed. Both
                // steps happen only for a non-null buffer.
                if (formattedValue != null) {
                    JNIEnv.CopyArray (native_formattedValue, formattedValue);
                    JNIEnv.DeleteLocalRef (native_formattedValue);
                }
                // Keeps the managed array and the value wrapper, with its Java handle, from being
                // collected while the JNI call is still using them.
                global::System.GC.KeepAlive (formattedValue);
                global::System.GC.KeepAlive (value);
            }
        }

        /// <summary>
        /// Cache for the getAppendedText callback delegate.
        /// </summary>
        static Delegate cb_getAppendedText;
#pragma warning disable 0169
        static Delegate GetGetAppendedTextHandler ()
        {
            if (cb_getAppendedText == null)
                cb_getAppendedText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAppendedText);
            return cb_getAppendedText;
        }

        /// <summary>
        /// Java callers of getAppendedText on a managed subclass get the override's managed char
        /// array copied into a new Java array.
        /// </summary>
        static IntPtr n_GetAppendedText (IntPtr jnienv, IntPtr native__this)
        {
            global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewArray copies the managed result into a fresh Java array whose local reference is
            // returned to the Java caller.
            return JNIEnv.NewArray (__this.GetAppendedText ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/method[@name='getAppendedText' and count(parameter)=0]"
        [Register ("getAppendedText", "()[C", "GetGetAppendedTextHandler")]
        public virtual unsafe char[] GetAppendedText ()
        {
            // "()[C" means no parameters and a Java char array result.
            const string __id = "getAppendedText.()[C";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // Copies the returned Java array into a new managed char[] and frees the local
                // reference (TransferLocalRef). Changing the result does not change the text held
                // on the Java side.
                return (char[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (char));
            } finally {
            }
        }

        static Delegate cb_getPrependedText;
#pragma warning disable 0169
        static Delegate GetGetPrependedTextHandler ()
        {
            if (cb_getPrependedText == null)
                cb_getPrependedText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrependedText);
            return cb_getPrependedText;
        }

        /// <summary>
        /// Same shape as n_GetAppendedText: managed char array out, new Java array back.
        /// </summary>
        static IntPtr n_GetPrependedText (IntPtr jnienv, IntPtr native__this)
        {
            global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray (__this.GetPrependedText ());
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/method[@name='getPrependedText' and count(parameter)=0]"
        [Register ("getPrependedText", "()[C", "GetGetPrependedTextHandler")]
        public virtual unsafe char[] GetPrependedText ()
        {
            const string __id = "getPrependedText.()[C";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // As with GetAppendedText, the caller gets a managed copy of the Java array, and
                // the local reference is released after copying.
                return (char[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (char));
            } finally {
            }
        }

        /// <summary>
        /// Cache for the setAppendedText callback; the delegate returns a JNI handle because the
        /// Java method returns the formatter.
        /// </summary>
        static Delegate cb_setAppendedText_arrayC;
#pragma warning disable 0169
        static Delegate GetSetAppendedText_arrayCHandler ()
        {
            if (cb_setAppendedText_arrayC == null)
                cb_setAppendedText_arrayC = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAppendedText_arrayC);
            return cb_setAppendedText_arrayC;
        }

        /// <summary>
        /// Lets a managed override of SetAppendedText serve Java callers; the argument array is
        /// copied in, and any changes are copied back afterwards.
        /// </summary>
        static IntPtr n_SetAppendedText_arrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_appendedText)
        {
            global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            char[] __appendedText = (char[]) JNIEnv.GetArray (native_appendedText, JniHandleOwnership.DoNotTransfer, typeof (char));
            // ToLocalJniHandle turns the managed formatter returned by the override into a JNI
            // local reference for the Java caller.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAppendedText (__appendedText));
            // Copies any changes the override made to the array back to Java, matching the
            // copy-back done on the managed call path.
            if (__appendedText != null)
                JNIEnv.CopyArray (__appendedText, native_appendedText);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/method[@name='setAppendedText' and count(parameter)=1 and parameter[1][@type='char[]']]"
        [Register ("setAppendedText", "([C)Llecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter;", "GetSetAppendedText_arrayCHandler")]
        public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter SetAppendedText (char[] appendedText)
        {
            // The Java method takes a char array and returns the formatter, which lets callers
            // chain setters.
            const string __id = "setAppendedText.([C)Llecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter;";
            // The text goes to Java as a new Java array built from the managed characters.
            IntPtr native_appendedText = JNIEnv.NewArray (appendedText);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_appendedText);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // The returned Java reference is wrapped as a managed formatter peer, taking over
                // the local reference, so setter calls can be chained.
                return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Any change the Java method made to the array is copied back into the caller's
                // array, then the temporary Java array's local reference is freed. Both steps are
                // skipped for a null argument.
                if (appendedText != null) {
                    JNIEnv.CopyArray (native_appendedText, appendedText);
                    JNIEnv.DeleteLocalRef (native_appendedText);
                }
                global::System.GC.KeepAlive (appendedText);
            }
        }

        /// <summary>
        /// Cache for the setDecimalDigitsNumber callback delegate; the int argument needs no
        /// marshalling.
        /// </summary>
        static Delegate cb_setDecimalDigitsNumber_I;
#pragma warning disable 0169
        static Delegate GetSetDecimalDigitsNumber_IHandler ()
        {
            if (cb_setDecimalDigitsNumber_I == null)
                cb_setDecimalDigitsNumber_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetDecimalDigitsNumber_I);
            return cb_setDecimalDigitsNumber_I;
        }

        /// <summary>
        /// Java callers reach a managed override here; the override's return value becomes a local
        /// JNI reference.
        /// </summary>
        static IntPtr n_SetDecimalDigitsNumber_I (IntPtr jnienv, IntPtr native__this, int decimalDigitsNumber)
        {
            global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetDecimalDigitsNumber (decimalDigitsNumber));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/method[@name='setDecimalDigitsNumber' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("setDecimalDigitsNumber", "(I)Llecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter;", "GetSetDecimalDigitsNumber_IHandler")]
        public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter SetDecimalDigitsNumber (int decimalDigitsNumber)
        {
            // "(I)L...;" means one int parameter and a formatter return value.
            const string __id = "setDecimalDigitsNumber.(I)Llecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Ints pass by value, so no Java object is created and nothing is copied back
                // after the call.
                __args [0] = new JniArgumentValue (decimalDigitsNumber);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        /// <summary>
        /// Cache for the setDecimalSeparator callback delegate.
        /// </summary>
        static Delegate cb_setDecimalSeparator_C;
#pragma warning disable 0169
        static Delegate GetSetDecimalSeparator_CHandler ()
        {
            if (cb_setDecimalSeparator_C == null)
                cb_setDecimalSeparator_C = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, char, IntPtr>) n_SetDecimalSeparator_C);
            return cb_setDecimalSeparator_C;
        }

        /// <summary>
        /// The jchar parameter arrives as a C# char and goes straight to the virtual method.
        /// </summary>
        static IntPtr n_SetDecimalSeparator_C (IntPtr jnienv, IntPtr native__this, char decimalSeparator)
        {
            global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.SetDecimalSeparator (decimalSeparator));
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/method[@name='setDecimalSeparator' and count(parameter)=1 and parameter[1][@type='char']]"
        [Register ("setDecimalSeparator", "(C)Llecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter;", "GetSetDecimalSeparator_CHandler")]
        public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter SetDecimalSeparator (char decimalSeparator)
        {
            const string __id = "setDecimalSeparator.(C)Llecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A single UTF-16 char is passed by value; no cleanup is needed afterwards.
                __args [0] = new JniArgumentValue (decimalSeparator);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }

        /// <summary>
        /// Cache for the setPrependedText callback delegate.
        /// </summary>
        static Delegate cb_setPrependedText_arrayC;
#pragma warning disable 0169
        static Delegate GetSetPrependedText_arrayCHandler ()
        {
            if (cb_setPrependedText_arrayC == null)
                cb_setPrependedText_arrayC = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPrependedText_arrayC);
            return cb_setPrependedText_arrayC;
        }

        /// <summary>
        /// Mirrors n_SetAppendedText_arrayC for the prepended text: copy in, call the override,
        /// copy changes back, return the formatter handle.
        /// </summary>
        static IntPtr n_SetPrependedText_arrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_prependedText)
        {
            global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            char[] __prependedText = (char[]) JNIEnv.GetArray (native_prependedText, JniHandleOwnership.DoNotTransfer, typeof (char));
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetPrependedText (__prependedText));
            if (__prependedText != null)
                JNIEnv.CopyArray (__prependedText, native_prependedText);
            return __ret;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleColumnChartValueFormatter']/method[@name='setPrependedText' and count(parameter)=1 and parameter[1][@type='char[]']]"
        [Register ("setPrependedText", "([C)Llecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter;", "GetSetPrependedText_arrayCHandler")]
        public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter SetPrependedText (char[] prependedText)
        {
            const string __id = "setPrependedText.([C)Llecho/lib/hellocharts/formatter/SimpleColumnChartValueFormatter;";
            // Copies the prefix characters into a new Java array for the call.
            IntPtr native_prependedText = JNIEnv.NewArray (prependedText);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_prependedText);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // Wraps the returned formatter so that calls such as
                // SetPrependedText(...).SetAppendedText(...) can be chained.
                return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleColumnChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Copies any Java-side changes back into the caller's array and frees the
                // temporary local reference, but only when an array was supplied.
                if (prependedText != null) {
                    JNIEnv.CopyArray (native_prependedText, prependedText);
                    JNIEnv.DeleteLocalRef (native_prependedText);
                }
                // Keeps the caller's array alive until the copy-back in this finally block has
                // finished.
                global::System.GC.KeepAlive (prependedText);
            }
        }
    }
}
