/*
 * Wraps the Java class lecho/lib/hellocharts/model/Column so .NET code can create it, read its
 * formatter, label flags and subcolumn values, and call its fluent setters, finish and update
 * across JNI. Each managed call looks up a Java method by its name and signature through the
 * shared static _members table and marshals the arguments as JNI values. Returned Java objects are
 * wrapped with TransferLocalRef, and managed arguments are held alive with GC.KeepAlive until the
 * Java call has returned. Calls in the other direction enter through the static n_ callbacks,
 * which the Register attributes name through their Get…Handler connectors; these callbacks route
 * Java calls back to managed overrides.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using NorriLio.HelloCharts.Formatters;
using Java.Lang;

namespace NorriLio.HelloCharts.Models
{
    // Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']"
    [global::Android.Runtime.Register("lecho/lib/hellocharts/model/Column", DoNotGenerateAcw = true)]
    public class Column : global::Java.Lang.Object
    {

        /// <summary>
        /// JNI class handle for the Java Column type, taken from the shared _members table rather
        /// than looked up again on each use.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the Java.Lang.Object base the per-class member table, which its method and
        /// constructor invocations rely on.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// The Java class and the managed type (next property) that the runtime compares an
        /// instance against, to tell a plain Column from a managed subclass of it.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java Column, for example a setter's return
        /// value. The transfer value says whether this wrapper takes over the given reference or
        /// leaves it with the caller.
        /// </summary>
        protected Column(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/constructor[@name='Column' and count(parameter)=0]"
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe Column() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java peer is already attached, the constructor returns here, so it never
            // creates a second Java object for the same managed instance.
            if (Handle != IntPtr.Zero)
                return;

            // StartCreateInstance is passed GetType(), so a managed subclass gets a Java object of
            // its own type rather than a plain Column. The Java constructor runs only in
            // FinishCreateInstance, which needs SetHandle to have run first so that this already
            // has a handle.
            var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java no-argument constructor on the object that was allocated and attached
            // just above.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/constructor[@name='Column' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;lecho.lib.hellocharts.model.SubcolumnValue&gt;']]"
        [global::Android.Runtime.Register(".ctor", "(Ljava/util/List;)V", "")]
        public unsafe Column(IList<SubcolumnValue> values) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // Converts the managed list into a Java list local reference before the Java
            // constructor runs. The finally block releases this reference whether construction
            // succeeds or throws.
            var native_values = global::Android.Runtime.JavaList<SubcolumnValue>.ToLocalJniHandle(values);

            try
            {
                // The argument buffer lives on the stack and is only valid during this call, which
                // is enough because both create calls finish before the method returns.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_values);
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/util/List;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/util/List;)V", this, __args);
            }
            finally
            {
                // Frees the temporary Java list reference so that local references do not pile up.
                // KeepAlive then keeps the caller's list reachable until this point.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_values);
                GC.KeepAlive(values);
            }
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/constructor[@name='Column' and count(parameter)=1 and parameter[1][@type='lecho.lib.hellocharts.model.Column']]"
        [global::Android.Runtime.Register(".ctor", "(Llecho/lib/hellocharts/model/Column;)V", "")]
        public unsafe Column(global::NorriLio.HelloCharts.Models.Column column) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null source column is passed to Java as a null reference instead of throwing here.
            // Whatever Java does with a null argument decides the result.
            __args[0] = new JniArgumentValue(column == null ? IntPtr.Zero : column.Handle);
            var __r = _members.InstanceMethods.StartCreateInstance("(Llecho/lib/hellocharts/model/Column;)V", GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("(Llecho/lib/hellocharts/model/Column;)V", this, __args);
            // Keeps the source wrapper, and with it its Java handle, from being collected while
            // the Java copy constructor still reads it.
            GC.KeepAlive(column);
        }

        /// <summary>
        /// Cached delegate for the Java-to-managed getFormatter callback, built on first request by
        /// the handler method below.
        /// </summary>
        static Delegate? cb_getFormatter;
#pragma warning disable 0169
        /// <summary>
        /// Connector named in the Register attribute on Formatter. It creates the wrapped delegate
        /// once and returns the same instance on later requests.
        /// </summary>
        static Delegate GetGetFormatterHandler()
        {
            if (cb_getFormatter is null)
                cb_getFormatter = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetFormatter);
            return cb_getFormatter;
        }

        /// <summary>
        /// Called from Java when getFormatter is invoked on a managed subclass. It finds the
        /// managed peer without taking ownership of the caller's reference, and returns the
        /// formatter as a new local reference for Java.
        /// </summary>
        static IntPtr n_GetFormatter(IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Formatter);
        }
#pragma warning restore 0169

        static Delegate? cb_hasLabels;
#pragma warning disable 0169
        static Delegate GetHasLabelsHandler()
        {
            if (cb_hasLabels is null)
                cb_hasLabels = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_HasLabels);
            return cb_hasLabels;
        }

        /// <summary>
        /// Boolean results cross JNI directly, so this callback needs no handle conversion, unlike
        /// the object-returning callbacks.
        /// </summary>
        static bool n_HasLabels(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.HasLabels;
        }
#pragma warning restore 0169

        static Delegate? cb_hasLabelsOnlyForSelected;
#pragma warning disable 0169
        static Delegate GetHasLabelsOnlyForSelectedHandler()
        {
            if (cb_hasLabelsOnlyForSelected is null)
                cb_hasLabelsOnlyForSelected = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_HasLabelsOnlyForSelected);
            return cb_hasLabelsOnlyForSelected;
        }

        static bool n_HasLabelsOnlyForSelected(IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.HasLabelsOnlyForSelected;
        }
#pragma warning restore 0169

        static Delegate? cb_getValues;
#pragma warning disable 0169
        static Delegate GetGetValuesHandler()
        {
            if (cb_getValues is null)
                cb_getValues = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetValues);
            return cb_getValues;
        }

        /// <summary>
        /// Converts the managed Values list back into a Java list local reference for the Java
        /// caller.
        /// </summary>
        static IntPtr n_GetValues(IntPtr jnienv, IntPtr native__this)
        {
            return global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.SubcolumnValue>.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Values);
        }
#pragma warning restore 0169

        static Delegate? cb_finish;
#pragma warning disable 0169
        static Delegate GetFinishHandler()
        {
            if (cb_finish is null)
                cb_finish = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Finish);
            return cb_finish;
        }

        static void n_Finish(IntPtr jnienv, IntPtr native__this)
        {
            // Dispatches to the virtual Finish, so an override in a managed subclass runs when
            // Java calls finish.
            global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Finish();
        }
#pragma warning restore 0169

        static Delegate? cb_setFormatter_Llecho_lib_hellocharts_formatter_ColumnChartValueFormatter_;
#pragma warning disable 0169
        static Delegate GetSetFormatter_Llecho_lib_hellocharts_formatter_ColumnChartValueFormatter_Handler()
        {
            if (cb_setFormatter_Llecho_lib_hellocharts_formatter_ColumnChartValueFormatter_ is null)
                cb_setFormatter_Llecho_lib_hellocharts_formatter_ColumnChartValueFormatter_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_SetFormatter_Llecho_lib_hellocharts_formatter_ColumnChartValueFormatter_);
            return cb_setFormatter_Llecho_lib_hellocharts_formatter_ColumnChartValueFormatter_;
        }

        static IntPtr n_SetFormatter_Llecho_lib_hellocharts_formatter_ColumnChartValueFormatter_(IntPtr jnienv, IntPtr native__this, IntPtr native_formatter)
        {
            global::NorriLio.HelloCharts.Models.Column __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The incoming formatter reference still belongs to the Java caller, hence
            // DoNotTransfer. A null reference becomes a null formatter.
            global::NorriLio.HelloCharts.Formatters.IColumnChartValueFormatter? formatter = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.IColumnChartValueFormatter>(native_formatter, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetFormatter(formatter));
        }
#pragma warning restore 0169

        static Delegate? cb_setHasLabels_Z;
#pragma warning disable 0169
        static Delegate GetSetHasLabels_ZHandler()
        {
            if (cb_setHasLabels_Z is null)
                cb_setHasLabels_Z = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool, IntPtr>)n_SetHasLabels_Z);
            return cb_setHasLabels_Z;
        }

        static IntPtr n_SetHasLabels_Z(IntPtr jnienv, IntPtr native__this, bool hasLabels)
        {
            // SetHasLabels returns a Column, which is handed back to Java as a new local reference
            // so that the fluent chain keeps working on the Java side.
            return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetHasLabels(hasLabels));
        }
#pragma warning restore 0169

        static Delegate? cb_setHasLabelsOnlyForSelected_Z;
#pragma warning disable 0169
        static Delegate GetSetHasLabelsOnlyForSelected_ZHandler()
        {
            if (cb_setHasLabelsOnlyForSelected_Z is null)
                cb_setHasLabelsOnlyForSelected_Z = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool, IntPtr>)n_SetHasLabelsOnlyForSelected_Z);
            return cb_setHasLabelsOnlyForSelected_Z;
        }

        static IntPtr n_SetHasLabelsOnlyForSelected_Z(IntPtr jnienv, IntPtr native__this, bool hasLabelsOnlyForSelected)
        {
            return JNIEnv.ToLocalJniHandle(global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetHasLabelsOnlyForSelected(hasLabelsOnlyForSelected));
        }
#pragma warning restore 0169

        static Delegate? cb_setValues_Ljava_util_List_;
#pragma warning disable 0169
        static Delegate GetSetValues_Ljava_util_List_Handler()
        {
            if (cb_setValues_Ljava_util_List_ is null)
                cb_setValues_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_SetValues_Ljava_util_List_);
            return cb_setValues_Ljava_util_List_;
        }

        static IntPtr n_SetValues_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_values)
        {
            global::NorriLio.HelloCharts.Models.Column __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Wraps the Java list argument without taking ownership, because the JNI caller still
            // owns native_values.
            global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.SubcolumnValue>? values = global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.SubcolumnValue>.FromJniHandle(native_values, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.SetValues(values));
        }
#pragma warning restore 0169

        static Delegate? cb_update_F;
#pragma warning disable 0169
        static Delegate GetUpdate_FHandler()
        {
            if (cb_update_F is null)
                cb_update_F = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, float>)n_Update_F);
            return cb_update_F;
        }

        static void n_Update_F(IntPtr jnienv, IntPtr native__this, float scale)
        {
            // The float scale is passed through unchanged to the managed Update, which can be
            // overridden.
            global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Update(scale);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='getFormatter' and count(parameter)=0]"
        public virtual unsafe global::NorriLio.HelloCharts.Formatters.IColumnChartValueFormatter Formatter
        {
            // The third Register argument names the connector above. That is how a managed
            // override of this getter is hooked up to Java calls.
            [global::Android.Runtime.Register("getFormatter", "()Llecho/lib/hellocharts/formatter/ColumnChartValueFormatter;", "GetGetFormatterHandler")]
            get
            {
                const string __id = "getFormatter.()Llecho/lib/hellocharts/formatter/ColumnChartValueFormatter;";
                // The result is wrapped with TransferLocalRef, so the wrapper takes over and
                // releases the local reference that the Java call returned.
                return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.IColumnChartValueFormatter>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='hasLabels' and count(parameter)=0]"
        public virtual unsafe bool HasLabels
        {
            [global::Android.Runtime.Register("hasLabels", "()Z", "GetHasLabelsHandler")]
            get
            {
                const string __id = "hasLabels.()Z";
                // Calls the Java method virtually, so a Java subclass implementation is honoured
                // as well.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='hasLabelsOnlyForSelected' and count(parameter)=0]"
        public virtual unsafe bool HasLabelsOnlyForSelected
        {
            [global::Android.Runtime.Register("hasLabelsOnlyForSelected", "()Z", "GetHasLabelsOnlyForSelectedHandler")]
            get
            {
                const string __id = "hasLabelsOnlyForSelected.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='getValues' and count(parameter)=0]"
        public virtual unsafe global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.SubcolumnValue> Values
        {
            [global::Android.Runtime.Register("getValues", "()Ljava/util/List;", "GetGetValuesHandler")]
            get
            {
                const string __id = "getValues.()Ljava/util/List;";
                // Wraps the Java list returned by getValues as an IList, taking over its local
                // reference.
                return global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.SubcolumnValue>.FromJniHandle(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='finish' and count(parameter)=0]"
        [global::Android.Runtime.Register("finish", "()V", "GetFinishHandler")]
        public virtual unsafe void Finish()
        {
            const string __id = "finish.()V";
            // Has no arguments and no result. This wrapper only forwards the call to the Java
            // finish method.
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='setFormatter' and count(parameter)=1 and parameter[1][@type='lecho.lib.hellocharts.formatter.ColumnChartValueFormatter']]"
        [global::Android.Runtime.Register("setFormatter", "(Llecho/lib/hellocharts/formatter/ColumnChartValueFormatter;)Llecho/lib/hellocharts/model/Column;", "GetSetFormatter_Llecho_lib_hellocharts_formatter_ColumnChartValueFormatter_Handler")]
        public virtual unsafe global::NorriLio.HelloCharts.Models.Column SetFormatter(global::NorriLio.HelloCharts.Formatters.IColumnChartValueFormatter? formatter)
        {
            const string __id = "setFormatter.(Llecho/lib/hellocharts/formatter/ColumnChartValueFormatter;)Llecho/lib/hellocharts/model/Column;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // The formatter is cast to Java.Lang.Object to reach its JNI handle. A null formatter
            // is passed to Java as a null reference.
            __args[0] = new JniArgumentValue((formatter == null) ? IntPtr.Zero : ((global::Java.Lang.Object)formatter).Handle);
            // Setters return a Column wrapper looked up by the handle Java returns. When Java
            // returns the receiver, this lets calls be chained on the same Java object.
            global::NorriLio.HelloCharts.Models.Column __result = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
            // Keeps the formatter wrapper alive until after the Java call. Otherwise its handle
            // could be released while Java was still using the argument.
            GC.KeepAlive(formatter);
            return __result;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='setHasLabels' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register("setHasLabels", "(Z)Llecho/lib/hellocharts/model/Column;", "GetSetHasLabels_ZHandler")]
        public virtual unsafe global::NorriLio.HelloCharts.Models.Column SetHasLabels(bool hasLabels)
        {
            const string __id = "setHasLabels.(Z)Llecho/lib/hellocharts/model/Column;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(hasLabels);
            // A bool argument needs no reference handling, so unlike SetFormatter and SetValues
            // this setter needs neither KeepAlive nor cleanup.
            return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='setHasLabelsOnlyForSelected' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register("setHasLabelsOnlyForSelected", "(Z)Llecho/lib/hellocharts/model/Column;", "GetSetHasLabelsOnlyForSelected_ZHandler")]
        public virtual unsafe global::NorriLio.HelloCharts.Models.Column SetHasLabelsOnlyForSelected(bool hasLabelsOnlyForSelected)
        {
            const string __id = "setHasLabelsOnlyForSelected.(Z)Llecho/lib/hellocharts/model/Column;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(hasLabelsOnlyForSelected);
            return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='setValues' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;? extends lecho.lib.hellocharts.model.SubcolumnValue&gt;']]"
        [global::Android.Runtime.Register("setValues", "(Ljava/util/List;)Llecho/lib/hellocharts/model/Column;", "GetSetValues_Ljava_util_List_Handler")]
        public virtual unsafe global::NorriLio.HelloCharts.Models.Column SetValues(global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.SubcolumnValue>? values)
        {
            const string __id = "setValues.(Ljava/util/List;)Llecho/lib/hellocharts/model/Column;";
            // Creates a temporary Java list for the call. The finally block deletes it even when
            // the call throws.
            IntPtr native_values = global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.SubcolumnValue>.ToLocalJniHandle(values);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_values);
                global::NorriLio.HelloCharts.Models.Column __result = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Column>(_members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef)!;
                // Holds the managed list reachable until the Java setter has returned, before the
                // local reference is released in finally.
                GC.KeepAlive(values);
                return __result;
            }
            finally
            {
                // Runs after the return value has been computed, so it deletes only the argument
                // list reference and never the returned Column.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_values);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='Column']/method[@name='update' and count(parameter)=1 and parameter[1][@type='float']]"
        [global::Android.Runtime.Register("update", "(F)V", "GetUpdate_FHandler")]
        public virtual unsafe void Update(float scale)
        {
            const string __id = "update.(F)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // The scale is passed to Java as a JNI float without conversion.
            __args[0] = new JniArgumentValue(scale);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }
        /// <summary>
        /// Shared table of JNI method IDs and class data, keyed by the Java class name and this
        /// managed type. Every property, constructor and method here reads through it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("lecho/lib/hellocharts/model/Column", typeof(Column));
    }
}
