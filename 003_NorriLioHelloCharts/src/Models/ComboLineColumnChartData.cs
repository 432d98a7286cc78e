/*
 * Exposes the Java chart model class `lecho/lib/hellocharts/model/ComboLineColumnChartData` to C#,
 * which pairs a column data set with a line data set. Each C# member forwards its call through JNI
 * to the Java method whose name and signature appear in its Register attribute. For each
 * overridable Java method there is also a lazily built delegate and a static `n_` callback, so
 * Java can call back into a managed override. All calls go through the shared `_members` table,
 * and constructors bind a newly created Java object to the wrapper before returning.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace NorriLio.HelloCharts.Models
{
	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='ComboLineColumnChartData']"
	[global::Android.Runtime.Register("lecho/lib/hellocharts/model/ComboLineColumnChartData", DoNotGenerateAcw=true)]
	public class ComboLineColumnChartData : global::NorriLio.HelloCharts.Models.AbstractChartData
	{

		/// <summary>
		/// Caches the JNI callback delegate so it is built at most once per process; it stays null
		/// until the runtime first asks for the handler.
		/// </summary>
		static Delegate cb_getColumnChartData;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the ColumnChartData getter names this connector, and the
		/// runtime calls it when registering native methods for a managed subclass. The null check
		/// makes later calls return the same delegate.
		/// </summary>
		static Delegate GetGetColumnChartDataHandler ()
		{
			if (cb_getColumnChartData == null)
				cb_getColumnChartData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetColumnChartData);
			return cb_getColumnChartData;
		}

		/// <summary>
		/// Runs when Java calls `getColumnChartData` on an object with a managed peer. It looks up
		/// the existing wrapper with DoNotTransfer because the Java caller keeps ownership of
		/// `native__this`, then reads the C# property, which may itself be overridden.
		/// </summary>
		static IntPtr n_GetColumnChartData (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.ComboLineColumnChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.ComboLineColumnChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java needs a raw reference rather than a C# object, so the result is turned into a
			// new local JNI handle that the Java side then owns.
			return JNIEnv.ToLocalJniHandle (__this.ColumnChartData);
		}
#pragma warning restore 0169

		static Delegate cb_setColumnChartData_Llecho_lib_hellocharts_model_ColumnChartData_;
#pragma warning disable 0169
		static Delegate GetSetColumnChartData_Llecho_lib_hellocharts_model_ColumnChartData_Handler ()
		{
			if (cb_setColumnChartData_Llecho_lib_hellocharts_model_ColumnChartData_ == null)
				cb_setColumnChartData_Llecho_lib_hellocharts_model_ColumnChartData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetColumnChartData_Llecho_lib_hellocharts_model_ColumnChartData_);
			return cb_setColumnChartData_Llecho_lib_hellocharts_model_ColumnChartData_;
		}

		static void n_SetColumnChartData_Llecho_lib_hellocharts_model_ColumnChartData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_columnChartData)
		{
			global::NorriLio.HelloCharts.Models.ComboLineColumnChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.ComboLineColumnChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument handle is also borrowed from Java, so it is wrapped without taking
			// ownership; a zero handle becomes a null wrapper.
			global::NorriLio.HelloCharts.Models.ColumnChartData columnChartData = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.ColumnChartData> (native_columnChartData, JniHandleOwnership.DoNotTransfer);
			__this.ColumnChartData = columnChartData;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='ComboLineColumnChartData']/method[@name='getColumnChartData' and count(parameter)=0]"
		public virtual unsafe global::NorriLio.HelloCharts.Models.ColumnChartData ColumnChartData {
			// Binds this getter to the Java method and the connector above, so a subclass override
			// is reachable from Java.
			[Register ("getColumnChartData", "()Llecho/lib/hellocharts/model/ColumnChartData;", "GetGetColumnChartDataHandler")]
			get {
				const string __id = "getColumnChartData.()Llecho/lib/hellocharts/model/ColumnChartData;";
				try {
					// Virtual dispatch means a Java subclass override of `getColumnChartData` is
					// honoured.
					JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to the wrapper, which
					// then owns it, so no separate delete is needed.
					return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.ColumnChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setColumnChartData", "(Llecho/lib/hellocharts/model/ColumnChartData;)V", "GetSetColumnChartData_Llecho_lib_hellocharts_model_ColumnChartData_Handler")]
			set {
				const string __id = "setColumnChartData.(Llecho/lib/hellocharts/model/ColumnChartData;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is sent to Java as a zero handle, so setting null passes Java a
					// null reference.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps `value` reachable until the Java call returns, so its handle cannot be
					// released while Java is still reading it.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// The LineChartData members below mirror the ColumnChartData ones exactly, using the
		/// `LineChartData` type and the `getLineChartData`/`setLineChartData` signatures.
		/// </summary>
		static Delegate cb_getLineChartData;
#pragma warning disable 0169
		static Delegate GetGetLineChartDataHandler ()
		{
			if (cb_getLineChartData == null)
				cb_getLineChartData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLineChartData);
			return cb_getLineChartData;
		}

		static IntPtr n_GetLineChartData (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.ComboLineColumnChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.ComboLineColumnChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local handle for whatever the possibly overridden C# property yields,
			// as in the column getter.
			return JNIEnv.ToLocalJniHandle (__this.LineChartData);
		}
#pragma warning restore 0169

		static Delegate cb_setLineChartData_Llecho_lib_hellocharts_model_LineChartData_;
#pragma warning disable 0169
		static Delegate GetSetLineChartData_Llecho_lib_hellocharts_model_LineChartData_Handler ()
		{
			if (cb_setLineChartData_Llecho_lib_hellocharts_model_LineChartData_ == null)
				cb_setLineChartData_Llecho_lib_hellocharts_model_LineChartData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLineChartData_Llecho_lib_hellocharts_model_LineChartData_);
			return cb_setLineChartData_Llecho_lib_hellocharts_model_LineChartData_;
		}

		static void n_SetLineChartData_Llecho_lib_hellocharts_model_LineChartData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_lineChartData)
		{
			global::NorriLio.HelloCharts.Models.ComboLineColumnChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.ComboLineColumnChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::NorriLio.HelloCharts.Models.LineChartData lineChartData = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.LineChartData> (native_lineChartData, JniHandleOwnership.DoNotTransfer);
			// Routes Java's setter call through the C# property, so a managed override of the
			// setter runs.
			__this.LineChartData = lineChartData;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='ComboLineColumnChartData']/method[@name='getLineChartData' and count(parameter)=0]"
		public virtual unsafe global::NorriLio.HelloCharts.Models.LineChartData LineChartData {
			[Register ("getLineChartData", "()Llecho/lib/hellocharts/model/LineChartData;", "GetGetLineChartDataHandler")]
			get {
				const string __id = "getLineChartData.()Llecho/lib/hellocharts/model/LineChartData;";
				try {
					JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.LineChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setLineChartData", "(Llecho/lib/hellocharts/model/LineChartData;)V", "GetSetLineChartData_Llecho_lib_hellocharts_model_LineChartData_Handler")]
			set {
				const string __id = "setLineChartData.(Llecho/lib/hellocharts/model/LineChartData;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the `finish` callback, built on first request in the same way as the
		/// others.
		/// </summary>
		static Delegate cb_finish;
#pragma warning disable 0169
		static Delegate GetFinishHandler ()
		{
			if (cb_finish == null)
				cb_finish = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Finish);
			return cb_finish;
		}

		static void n_Finish (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.ComboLineColumnChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.ComboLineColumnChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's call to `finish` on a managed peer reaches the C# Finish, so an override in a
			// subclass is honoured.
			__this.Finish ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Overrides the base Finish and forwards to the Java `finish` method with no arguments.
		/// </summary>
		[Register ("finish", "()V", "GetFinishHandler")]
		public override unsafe void Finish ()
		{
			const string __id = "finish.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='ComboLineColumnChartData']/method[@name='generateDummyData' and count(parameter)=0]"
		[Register ("generateDummyData", "()Llecho/lib/hellocharts/model/ComboLineColumnChartData;", "")]
		public static unsafe global::NorriLio.HelloCharts.Models.ComboLineColumnChartData GenerateDummyData ()
		{
			const string __id = "generateDummyData.()Llecho/lib/hellocharts/model/ComboLineColumnChartData;";
			try {
				JniObjectReference __r = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.ComboLineColumnChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the `update(float)` callback.
		/// </summary>
		static Delegate cb_update_F;
#pragma warning disable 0169
		static Delegate GetUpdate_FHandler ()
		{
			if (cb_update_F == null)
				cb_update_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_Update_F);
			return cb_update_F;
		}

		/// <summary>
		/// The float `scale` travels as a primitive JNI argument, so it reaches the managed Update
		/// unchanged with no wrapping.
		/// </summary>
		static void n_Update_F (IntPtr jnienv, IntPtr native__this, float scale)
		{
			global::NorriLio.HelloCharts.Models.ComboLineColumnChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.ComboLineColumnChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Update (scale);
		}

#pragma warning restore 0169

		/// <summary>
		/// Overrides the base Update and passes `scale` to the Java `update` method as its single
		/// argument.
		/// </summary>
		[Register ("update", "(F)V", "GetUpdate_FHandler")]
		public override unsafe void Update (float scale)
		{
			const string __id = "update.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (scale);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Shared member table for every JNI call in this class. It resolves method IDs from the
		/// name-and-signature strings and ties the Java class name to this C# type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/model/ComboLineColumnChartData", typeof (ComboLineColumnChartData));

		/// <summary>
		/// Raw JNI class reference taken from the peer type in `_members`.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// These two overrides report the Java class and C# type that this binding stands for, both
		/// read from `_members`.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; `transfer` says whether the wrapper takes over
		/// the given reference.
		/// </summary>
		protected ComboLineColumnChartData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe ComboLineColumnChartData () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When Java created this object and is activating its managed peer, a handle is
			// already set, so creating a second Java object must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// Creates the Java object, binds it to this wrapper with ownership of the local
				// reference, then finishes construction using the same `()V` signature. SetHandle
				// must run before FinishCreateInstance so that `this` already has a handle.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[Register (".ctor", "(Llecho/lib/hellocharts/model/ColumnChartData;Llecho/lib/hellocharts/model/LineChartData;)V", "")]
		public unsafe ComboLineColumnChartData (global::NorriLio.HelloCharts.Models.ColumnChartData columnChartData, global::NorriLio.HelloCharts.Models.LineChartData lineChartData) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Either argument may be null and is then passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((columnChartData == null) ? IntPtr.Zero : ((global::Java.Lang.Object) columnChartData).Handle);
				__args [1] = new JniArgumentValue ((lineChartData == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lineChartData).Handle);

				// Same start, bind, finish sequence as the parameterless constructor, passing both
				// arguments in this signature's order.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Llecho/lib/hellocharts/model/ColumnChartData;Llecho/lib/hellocharts/model/LineChartData;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Llecho/lib/hellocharts/model/ColumnChartData;Llecho/lib/hellocharts/model/LineChartData;)V", this, __args);
			} finally {
				// Both arguments stay reachable until the Java constructor has finished using
				// their handles.
				GC.KeepAlive (columnChartData);
				GC.KeepAlive (lineChartData);
			}
		}

		/// <summary>
		/// Passes another instance's handle to the Java constructor that takes a
		/// `ComboLineColumnChartData`; a null `data` is sent as a zero handle.
		/// </summary>
		[Register (".ctor", "(Llecho/lib/hellocharts/model/ComboLineColumnChartData;)V", "")]
		public unsafe ComboLineColumnChartData (global::NorriLio.HelloCharts.Models.ComboLineColumnChartData data) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);

				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Llecho/lib/hellocharts/model/ComboLineColumnChartData;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Llecho/lib/hellocharts/model/ComboLineColumnChartData;)V", this, __args);
			} finally {
				// Keeps `data` alive until the Java constructor has returned.
				GC.KeepAlive (data);
			}
		}
	}
}
