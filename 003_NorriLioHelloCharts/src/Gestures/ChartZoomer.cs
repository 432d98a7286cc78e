/*
 * Wraps the Java class lecho/lib/hellocharts/gesture/ChartZoomer for managed code, sending each
 * call across JNI to the Java object. Managed calls to ZoomType, ComputeZoom, Scale and StartZoom
 * look up the Java method by a "name.signature" key in the shared _members table, pass handles and
 * floats as JNI arguments, and convert results back. Calls in the other direction enter through
 * the static n_ methods, reached through cached delegates named in each Register attribute, and
 * are handed to the virtual managed members so managed overrides run. The constructor builds the
 * Java instance only when no handle is attached yet.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Gestures {
	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.gesture']/class[@name='ChartZoomer']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/gesture/ChartZoomer", DoNotGenerateAcw=true)]
	public class ChartZoomer : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='lecho.lib.hellocharts.gesture']/class[@name='ChartZoomer']/field[@name='ZOOM_AMOUNT']"
		[Register ("ZOOM_AMOUNT")]
		public const float ZoomAmount = (float) 0.25;

		/// <summary>
		/// Shared by every instance and static member: it binds the Java class name to this managed
		/// type and caches the JNI method IDs looked up by the __id strings below.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/gesture/ChartZoomer", typeof (ChartZoomer));

		internal static IntPtr class_ref {
			// Gives the JNI class handle of the Java class, taken from the shared member table.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Exposes the shared table, so the base class and the interop layer resolve methods
			// against this class.
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// Holds the same class handle as class_ref; the base Java.Lang.Object reads it through
			// this override.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			// Gives the managed type the member table was created with, which is ChartZoomer
			// itself and not a subclass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference or leaves it to the caller.
		/// </summary>
		protected ChartZoomer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.gesture']/class[@name='ChartZoomer']/constructor[@name='ChartZoomer' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='lecho.lib.hellocharts.gesture.ZoomType']]"
		[Register (".ctor", "(Landroid/content/Context;Llecho/lib/hellocharts/gesture/ZoomType;)V", "")]
		public unsafe ChartZoomer (global::Android.Content.Context context, global::NorriLio.HelloCharts.Gestures.ZoomType zoomType) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The descriptor lists a Context and a ZoomType as parameters and V (void) as the
			// return, matching the Java constructor.
			const string __id = "(Landroid/content/Context;Llecho/lib/hellocharts/gesture/ZoomType;)V";

			// A handle that is already set means a Java object is attached to this wrapper, so
			// creating a second one is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null argument becomes IntPtr.Zero, which Java receives as null.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((zoomType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) zoomType).Handle);
			// Passing the runtime type lets a managed subclass get an instance of its own Java
			// type instead of the base class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// Takes over the local reference the creation returned, so this wrapper owns the new
			// Java object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor with the same arguments only after the handle is set, so
			// callbacks during construction find this wrapper.
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			// Keeps context and zoomType reachable until here so their Java objects stay valid
			// while the native call uses their handles.
			global::System.GC.KeepAlive (context);
			global::System.GC.KeepAlive (zoomType);
		}

		static Delegate cb_getZoomType;
		/// <summary>
		/// The Register attribute on the ZoomType getter names this method; it builds the delegate
		/// on the first request and returns the same one afterwards.
		/// </summary>
		static Delegate GetGetZoomTypeHandler ()
		{
			if (cb_getZoomType == null)
				cb_getZoomType = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetZoomType));
			return cb_getZoomType;
		}

		/// <summary>
		/// Java calls this when getZoomType is invoked on an object backed by this wrapper. It
		/// finds the managed peer without taking over the reference and reads the virtual property.
		/// </summary>
		static IntPtr n_GetZoomType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Gestures.ChartZoomer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to Java, and IntPtr.Zero when the property is null.
			return JNIEnv.ToLocalJniHandle (__this.ZoomType);
		}

		static Delegate cb_setZoomType_Llecho_lib_hellocharts_gesture_ZoomType_;
		static Delegate GetSetZoomType_Llecho_lib_hellocharts_gesture_ZoomType_Handler ()
		{
			if (cb_setZoomType_Llecho_lib_hellocharts_gesture_ZoomType_ == null)
				cb_setZoomType_Llecho_lib_hellocharts_gesture_ZoomType_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetZoomType_Llecho_lib_hellocharts_gesture_ZoomType_));
			return cb_setZoomType_Llecho_lib_hellocharts_gesture_ZoomType_;
		}

		/// <summary>
		/// Java calls this for setZoomType; it wraps both incoming references without owning them
		/// and assigns through the virtual setter.
		/// </summary>
		static void n_SetZoomType_Llecho_lib_hellocharts_gesture_ZoomType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_zoomType)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Gestures.ChartZoomer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var zoomType = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Gestures.ZoomType> (native_zoomType, JniHandleOwnership.DoNotTransfer);
			__this.ZoomType = zoomType;
		}

		public virtual unsafe global::NorriLio.HelloCharts.Gestures.ZoomType ZoomType {
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.gesture']/class[@name='ChartZoomer']/method[@name='getZoomType' and count(parameter)=0]"
			[Register ("getZoomType", "()Llecho/lib/hellocharts/gesture/ZoomType;", "GetGetZoomTypeHandler")]
			get {
				const string __id = "getZoomType.()Llecho/lib/hellocharts/gesture/ZoomType;";
				// The call is made on this object's Java instance with no arguments (null).
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the returned wrapper own the local reference from the
				// call; a zero handle gives null.
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Gestures.ZoomType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.gesture']/class[@name='ChartZoomer']/method[@name='setZoomType' and count(parameter)=1 and parameter[1][@type='lecho.lib.hellocharts.gesture.ZoomType']]"
			[Register ("setZoomType", "(Llecho/lib/hellocharts/gesture/ZoomType;)V", "GetSetZoomType_Llecho_lib_hellocharts_gesture_ZoomType_Handler")]
			set {
				const string __id = "setZoomType.(Llecho/lib/hellocharts/gesture/ZoomType;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value is passed to Java as null.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				// Keeps value reachable until the Java setter has returned.
				global::System.GC.KeepAlive (value);
			}
		}

		static Delegate cb_computeZoom_Llecho_lib_hellocharts_computator_ChartComputator_;
		static Delegate GetComputeZoom_Llecho_lib_hellocharts_computator_ChartComputator_Handler ()
		{
			if (cb_computeZoom_Llecho_lib_hellocharts_computator_ChartComputator_ == null)
				cb_computeZoom_Llecho_lib_hellocharts_computator_ChartComputator_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, bool> (n_ComputeZoom_Llecho_lib_hellocharts_computator_ChartComputator_));
			return cb_computeZoom_Llecho_lib_hellocharts_computator_ChartComputator_;
		}

		/// <summary>
		/// Java calls this for computeZoom. The Java computator is wrapped as ChartComputator and
		/// passed to the virtual ComputeZoom.
		/// </summary>
		static bool n_ComputeZoom_Llecho_lib_hellocharts_computator_ChartComputator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_computator)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Gestures.ChartZoomer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var computator = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Computators.ChartComputator> (native_computator, JniHandleOwnership.DoNotTransfer);
			return __this.ComputeZoom (computator);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.gesture']/class[@name='ChartZoomer']/method[@name='computeZoom' and count(parameter)=1 and parameter[1][@type='lecho.lib.hellocharts.computator.ChartComputator']]"
		[Register ("computeZoom", "(Llecho/lib/hellocharts/computator/ChartComputator;)Z", "GetComputeZoom_Llecho_lib_hellocharts_computator_ChartComputator_Handler")]
		public virtual unsafe bool ComputeZoom (global::NorriLio.HelloCharts.Computators.ChartComputator computator)
		{
			// In the descriptor Z marks a boolean return, which InvokeVirtualBooleanMethod hands
			// back as a C# bool.
			const string __id = "computeZoom.(Llecho/lib/hellocharts/computator/ChartComputator;)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// computator is read through its own Handle property; a null computator gives
			// IntPtr.Zero.
			__args [0] = new JniArgumentValue ((computator == null) ? IntPtr.Zero : computator.Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			// Keeps computator alive until the Java method has returned.
			global::System.GC.KeepAlive (computator);
			return __rm;
		}

		static Delegate cb_scale_Llecho_lib_hellocharts_computator_ChartComputator_FFF;
		static Delegate GetScale_Llecho_lib_hellocharts_computator_ChartComputator_FFFHandler ()
		{
			if (cb_scale_Llecho_lib_hellocharts_computator_ChartComputator_FFF == null)
				cb_scale_Llecho_lib_hellocharts_computator_ChartComputator_FFF = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, float, float, float, bool> (n_Scale_Llecho_lib_hellocharts_computator_ChartComputator_FFF));
			return cb_scale_Llecho_lib_hellocharts_computator_ChartComputator_FFF;
		}

		/// <summary>
		/// Java calls this for scale. The three floats come by value and need no conversion; only
		/// the two references are wrapped.
		/// </summary>
		static bool n_Scale_Llecho_lib_hellocharts_computator_ChartComputator_FFF (IntPtr jnienv, IntPtr native__this, IntPtr native_computator, float focusX, float focusY, float scale)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Gestures.ChartZoomer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var computator = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Computators.ChartComputator> (native_computator, JniHandleOwnership.DoNotTransfer);
			return __this.Scale (computator, focusX, focusY, scale);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.gesture']/class[@name='ChartZoomer']/method[@name='scale' and count(parameter)=4 and parameter[1][@type='lecho.lib.hellocharts.computator.ChartComputator'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
		[Register ("scale", "(Llecho/lib/hellocharts/computator/ChartComputator;FFF)Z", "GetScale_Llecho_lib_hellocharts_computator_ChartComputator_FFFHandler")]
		public virtual unsafe bool Scale (global::NorriLio.HelloCharts.Computators.ChartComputator computator, float focusX, float focusY, float scale)
		{
			// FFF in the descriptor means three float parameters, after the ChartComputator and
			// before the Z (boolean) return, in the order of the args below.
			const string __id = "scale.(Llecho/lib/hellocharts/computator/ChartComputator;FFF)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue ((computator == null) ? IntPtr.Zero : computator.Handle);
			// The focus point and scale go to Java unchanged. For example, Scale(c, 100f, 50f,
			// 1.25f) fills slots 1 to 3 with 100, 50 and 1.25.
			__args [1] = new JniArgumentValue (focusX);
			__args [2] = new JniArgumentValue (focusY);
			__args [3] = new JniArgumentValue (scale);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			// Only the computator needs KeepAlive; the float slots hold copies of the values.
			global::System.GC.KeepAlive (computator);
			return __rm;
		}

		static Delegate cb_startZoom_Landroid_view_MotionEvent_Llecho_lib_hellocharts_computator_ChartComputator_;
		static Delegate GetStartZoom_Landroid_view_MotionEvent_Llecho_lib_hellocharts_computator_ChartComputator_Handler ()
		{
			if (cb_startZoom_Landroid_view_MotionEvent_Llecho_lib_hellocharts_computator_ChartComputator_ == null)
				cb_startZoom_Landroid_view_MotionEvent_Llecho_lib_hellocharts_computator_ChartComputator_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr, bool> (n_StartZoom_Landroid_view_MotionEvent_Llecho_lib_hellocharts_computator_ChartComputator_));
			return cb_startZoom_Landroid_view_MotionEvent_Llecho_lib_hellocharts_computator_ChartComputator_;
		}

		/// <summary>
		/// Java calls this for startZoom. The MotionEvent and the computator are wrapped without
		/// owning their references and passed in that order to the virtual StartZoom.
		/// </summary>
		static bool n_StartZoom_Landroid_view_MotionEvent_Llecho_lib_hellocharts_computator_ChartComputator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e, IntPtr native_computator)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Gestures.ChartZoomer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var e = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			var computator = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Computators.ChartComputator> (native_computator, JniHandleOwnership.DoNotTransfer);
			return __this.StartZoom (e, computator);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.gesture']/class[@name='ChartZoomer']/method[@name='startZoom' and count(parameter)=2 and parameter[1][@type='android.view.MotionEvent'] and parameter[2][@type='lecho.lib.hellocharts.computator.ChartComputator']]"
		[Register ("startZoom", "(Landroid/view/MotionEvent;Llecho/lib/hellocharts/computator/ChartComputator;)Z", "GetStartZoom_Landroid_view_MotionEvent_Llecho_lib_hellocharts_computator_ChartComputator_Handler")]
		public virtual unsafe bool StartZoom (global::Android.Views.MotionEvent e, global::NorriLio.HelloCharts.Computators.ChartComputator computator)
		{
			// The descriptor sets the argument order: the MotionEvent in slot 0, then the
			// ChartComputator in slot 1.
			const string __id = "startZoom.(Landroid/view/MotionEvent;Llecho/lib/hellocharts/computator/ChartComputator;)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((e == null) ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
			__args [1] = new JniArgumentValue ((computator == null) ? IntPtr.Zero : computator.Handle);
			// Returns the Java method's boolean unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			// Both arguments stay reachable until the call ends, so their Java objects are not
			// released while Java reads them.
			global::System.GC.KeepAlive (e);
			global::System.GC.KeepAlive (computator);
			return __rm;
		}
	}
}
