/*
 * Binds a Java pie chart view as an Android View so managed code can construct it and set its
 * rotation. It can also read or set the rotation-enabled flag, fill ratio, interactivity and chart
 * data. Outgoing calls go through the static peer members by Java method name and JNI signature.
 * Each Java method also has a static n_ callback and a handler getter named in its Register
 * attribute. When Java invokes a member that a managed subclass overrides, the callback finds the
 * wrapper for the Java object and forwards to the virtual C# member.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Views {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/view/PieChartView", DoNotGenerateAcw=true)]
	public class PieChartView : global::Android.Views.View {
		/// <summary>
		/// One static table for the class, shared by all instances, that resolves the Java class
		/// and caches method IDs keyed by name and JNI signature.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/view/PieChartView", typeof (PieChartView));

		internal static IntPtr class_ref {
			// Handle of the Java class itself, not of any instance, taken from the shared peer
			// members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares this Java class and ThresholdType with an instance's real type to
		/// tell a plain wrapper from a managed subclass when dispatching calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists, such as a view passed back from Java; transfer
		/// says whether the wrapper takes over the given reference.
		/// </summary>
		protected PieChartView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/constructor[@name='PieChartView' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe PieChartView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle zero, so a non-zero value means a Java peer was already
			// attached, as when Java constructed the view and activated this wrapper. In that case
			// no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is sent as a zero handle, which Java receives as null; otherwise
				// the context's own Java peer handle is passed.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Creation is split into start and finish around SetHandle, so the wrapper owns
				// the new object's handle before the sequence completes.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				// TransferLocalRef lets the wrapper take over the local reference returned by
				// creation.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Only the raw handle went into the argument array, so the context must stay
				// reachable until the Java constructor returns. Otherwise a collection could
				// release its peer mid-call.
				GC.KeepAlive (context);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/constructor[@name='PieChartView' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe PieChartView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// attrs has an interface type, so it is cast to Java.Lang.Object to reach its
				// handle; null becomes a zero handle.
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;)V", this, __args);
			} finally {
				GC.KeepAlive (context);
				// Both reference arguments are kept alive for the same reason as context alone in
				// the one-argument constructor.
				GC.KeepAlive (attrs);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/constructor[@name='PieChartView' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe PieChartView (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyle) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((attrs == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				__args [2] = new JniArgumentValue (defStyle);
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/util/AttributeSet;I)V", this, __args);
			} finally {
				GC.KeepAlive (context);
				// defStyle is a plain int with no managed object behind it, so only context and
				// attrs need keeping alive.
				GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// Cached delegate for Java's isChartRotationEnabled callback; it stays null until the
		/// handler getter first runs.
		/// </summary>
		static Delegate cb_isChartRotationEnabled;
#pragma warning disable 0169
		static Delegate GetIsChartRotationEnabledHandler ()
		{
			// The delegate is created on the first request and reused for every later one.
			if (cb_isChartRotationEnabled == null)
				cb_isChartRotationEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsChartRotationEnabled);
			return cb_isChartRotationEnabled;
		}

		static bool n_IsChartRotationEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because native__this belongs to the JNI call. The lookup
			// returns the managed wrapper tied to that Java object without taking ownership of the
			// reference.
			global::NorriLio.HelloCharts.Views.PieChartView __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Views.PieChartView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads through the virtual property, so a managed subclass's override decides what
			// Java receives.
			return __this.ChartRotationEnabled;
		}
#pragma warning restore 0169

		static Delegate cb_setChartRotationEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetChartRotationEnabled_ZHandler ()
		{
			if (cb_setChartRotationEnabled_Z == null)
				cb_setChartRotationEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetChartRotationEnabled_Z);
			return cb_setChartRotationEnabled_Z;
		}

		static void n_SetChartRotationEnabled_Z (IntPtr jnienv, IntPtr native__this, bool isChartRotationEnabled)
		{
			global::NorriLio.HelloCharts.Views.PieChartView __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Views.PieChartView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Assigning the virtual property routes the Java call into any managed override of its
			// setter.
			__this.ChartRotationEnabled = isChartRotationEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Maps to isChartRotationEnabled and setChartRotationEnabled. ()Z takes nothing and
		/// returns a boolean; (Z)V takes a boolean and returns nothing.
		/// </summary>
		public virtual unsafe bool ChartRotationEnabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/method[@name='isChartRotationEnabled' and count(parameter)=0]"
			[Register ("isChartRotationEnabled", "()Z", "GetIsChartRotationEnabledHandler")]
			get {
				const string __id = "isChartRotationEnabled.()Z";
				// The argument pointer is null because the Java getter takes no parameters.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/method[@name='setChartRotationEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setChartRotationEnabled", "(Z)V", "GetSetChartRotationEnabled_ZHandler")]
			set {
				const string __id = "setChartRotationEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One stack slot carries the bool to the Java setter; stackalloc needs the unsafe
				// context that the property declares.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate cb_getCircleFillRatio;
#pragma warning disable 0169
		static Delegate GetGetCircleFillRatioHandler ()
		{
			if (cb_getCircleFillRatio == null)
				cb_getCircleFillRatio = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetCircleFillRatio);
			return cb_getCircleFillRatio;
		}

		static float n_GetCircleFillRatio (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Views.PieChartView __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Views.PieChartView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CircleFillRatio;
		}
#pragma warning restore 0169

		static Delegate cb_setCircleFillRatio_F;
#pragma warning disable 0169
		static Delegate GetSetCircleFillRatio_FHandler ()
		{
			if (cb_setCircleFillRatio_F == null)
				cb_setCircleFillRatio_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetCircleFillRatio_F);
			return cb_setCircleFillRatio_F;
		}

		static void n_SetCircleFillRatio_F (IntPtr jnienv, IntPtr native__this, float fillRatio)
		{
			global::NorriLio.HelloCharts.Views.PieChartView __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Views.PieChartView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CircleFillRatio = fillRatio;
		}
#pragma warning restore 0169

		/// <summary>
		/// Mirrors getCircleFillRatio and setCircleFillRatio on the Java view; the C# side passes
		/// the float through unchanged, with no range check of its own.
		/// </summary>
		public virtual unsafe float CircleFillRatio {
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/method[@name='getCircleFillRatio' and count(parameter)=0]"
			[Register ("getCircleFillRatio", "()F", "GetGetCircleFillRatioHandler")]
			get {
				const string __id = "getCircleFillRatio.()F";
				// A Java float maps to System.Single, hence the Single invocation; ()F means no
				// parameters and a float result.
				return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/method[@name='setCircleFillRatio' and count(parameter)=1 and parameter[1][@type='float']]"
			[Register ("setCircleFillRatio", "(F)V", "GetSetCircleFillRatio_FHandler")]
			set {
				const string __id = "setCircleFillRatio.(F)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// For CircleFillRatio = 0.5f the slot holds 0.5 and the call matches (F)V.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate cb_isInteractive;
#pragma warning disable 0169
		static Delegate GetIsInteractiveHandler ()
		{
			if (cb_isInteractive == null)
				cb_isInteractive = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInteractive);
			return cb_isInteractive;
		}

		static bool n_IsInteractive (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Views.PieChartView __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Views.PieChartView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Interactive;
		}
#pragma warning restore 0169

		static Delegate cb_setInteractive_Z;
#pragma warning disable 0169
		static Delegate GetSetInteractive_ZHandler ()
		{
			if (cb_setInteractive_Z == null)
				cb_setInteractive_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetInteractive_Z);
			return cb_setInteractive_Z;
		}

		static void n_SetInteractive_Z (IntPtr jnienv, IntPtr native__this, bool isInteractive)
		{
			global::NorriLio.HelloCharts.Views.PieChartView __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Views.PieChartView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Interactive = isInteractive;
		}
#pragma warning restore 0169

		/// <summary>
		/// Wraps isInteractive and setInteractive, following the same getter and setter pattern as
		/// ChartRotationEnabled.
		/// </summary>
		public virtual unsafe bool Interactive {
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/method[@name='isInteractive' and count(parameter)=0]"
			[Register ("isInteractive", "()Z", "GetIsInteractiveHandler")]
			get {
				const string __id = "isInteractive.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/method[@name='setInteractive' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setInteractive", "(Z)V", "GetSetInteractive_ZHandler")]
			set {
				const string __id = "setInteractive.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate cb_getPieChartData;
#pragma warning disable 0169
		static Delegate GetGetPieChartDataHandler ()
		{
			if (cb_getPieChartData == null)
				cb_getPieChartData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPieChartData);
			return cb_getPieChartData;
		}

		static IntPtr n_GetPieChartData (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Views.PieChartView __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Views.PieChartView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a fresh local reference to the data's Java peer, or zero
			// when the property is null, so the returned value is valid in the caller's frame.
			return JNIEnv.ToLocalJniHandle (__this.PieChartData);
		}
#pragma warning restore 0169

		static Delegate cb_setPieChartData_Llecho_lib_hellocharts_model_PieChartData_;
#pragma warning disable 0169
		static Delegate GetSetPieChartData_Llecho_lib_hellocharts_model_PieChartData_Handler ()
		{
			if (cb_setPieChartData_Llecho_lib_hellocharts_model_PieChartData_ == null)
				cb_setPieChartData_Llecho_lib_hellocharts_model_PieChartData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPieChartData_Llecho_lib_hellocharts_model_PieChartData_);
			return cb_setPieChartData_Llecho_lib_hellocharts_model_PieChartData_;
		}

		static void n_SetPieChartData_Llecho_lib_hellocharts_model_PieChartData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_data)
		{
			global::NorriLio.HelloCharts.Views.PieChartView __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Views.PieChartView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The data argument is owned by the Java call, so it is wrapped with DoNotTransfer; a
			// zero handle yields a null PieChartData.
			__this.PieChartData = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (native_data, JniHandleOwnership.DoNotTransfer);
		}
#pragma warning restore 0169

		/// <summary>
		/// Chart data for the pie, held on the Java view: the getter wraps whatever Java returns,
		/// and the setter hands over the handle of the given object.
		/// </summary>
		public virtual unsafe global::NorriLio.HelloCharts.Models.PieChartData PieChartData {
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/method[@name='getPieChartData' and count(parameter)=0]"
			[Register ("getPieChartData", "()Llecho/lib/hellocharts/model/PieChartData;", "GetGetPieChartDataHandler")]
			get {
				const string __id = "getPieChartData.()Llecho/lib/hellocharts/model/PieChartData;";
				JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes the wrapper take over the returned local reference; if
				// that Java object already has a wrapper, the existing one is returned.
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/method[@name='setPieChartData' and count(parameter)=1 and parameter[1][@type='lecho.lib.hellocharts.model.PieChartData']]"
			[Register ("setPieChartData", "(Llecho/lib/hellocharts/model/PieChartData;)V", "GetSetPieChartData_Llecho_lib_hellocharts_model_PieChartData_Handler")]
			set {
				const string __id = "setPieChartData.(Llecho/lib/hellocharts/model/PieChartData;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes a zero handle, which passes null to Java.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				// Keeps value reachable until the Java setter has returned, because only its raw
				// handle was passed.
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Cached delegate for the two-argument setChartRotation callback.
		/// </summary>
		static Delegate cb_setChartRotation_IZ;
#pragma warning disable 0169
		static Delegate GetSetChartRotation_IZHandler ()
		{
			if (cb_setChartRotation_IZ == null)
				cb_setChartRotation_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_SetChartRotation_IZ);
			return cb_setChartRotation_IZ;
		}

		static void n_SetChartRotation_IZ (IntPtr jnienv, IntPtr native__this, int rotation, bool isAnimated)
		{
			global::NorriLio.HelloCharts.Views.PieChartView __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Views.PieChartView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards both arguments unchanged to the virtual method, so a managed override
			// receives Java's rotation and animation flag.
			__this.SetChartRotation (rotation, isAnimated);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.view']/class[@name='PieChartView']/method[@name='setChartRotation' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("setChartRotation", "(IZ)V", "GetSetChartRotation_IZHandler")]
		public virtual unsafe void SetChartRotation (int rotation, bool isAnimated)
		{
			// The signature (IZ)V takes an int rotation and a boolean isAnimated and returns
			// nothing.
			const string __id = "setChartRotation.(IZ)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// For SetChartRotation(90, true), slot 0 holds the int 90 and slot 1 holds true, in
			// the order the signature lists them.
			__args [0] = new JniArgumentValue (rotation);
			__args [1] = new JniArgumentValue (isAnimated);
			// The void invocation matches the V return in the signature, so no value comes back to
			// the caller.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
