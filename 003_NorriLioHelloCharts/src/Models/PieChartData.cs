/*
 * Wraps the Java pie chart data class. Beyond wrapping existing Java objects, it can create new
 * ones, either empty or from a list of SliceValue. It also binds six setters for labels, the
 * center circle and slice spacing. Each setter calls the Java method and returns, wrapped, the
 * PieChartData that Java returns, so calls can be chained. For Java calls on a managed subclass,
 * each setter's Register attribute names a handler that caches a delegate to the matching n_
 * method. That method finds the managed object, calls the virtual setter and hands the result back
 * to Java as a local reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PieChartData']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/model/PieChartData", DoNotGenerateAcw=true)]
	public class PieChartData : global::NorriLio.HelloCharts.Models.AbstractChartData {
		/// <summary>
		/// Hides the base table with PieChartData's own, so its constructors and setters resolve
		/// against this Java class and not the abstract base.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/model/PieChartData", typeof (PieChartData));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected PieChartData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PieChartData']/constructor[@name='PieChartData' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PieChartData () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call attaches no Java object; if a handle is already set at this point, one
			// is already attached and no second one is made.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets a managed subclass be created as its own Java type instead of
			// plain PieChartData; "()V" selects the constructor with no parameters.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef: the wrapper takes over the new local reference, and does so before
			// FinishCreateInstance uses this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the construction begun above, with the same signature and no arguments.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PieChartData']/constructor[@name='PieChartData' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;lecho.lib.hellocharts.model.SliceValue&gt;']]"
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe PieChartData (IList<global::NorriLio.HelloCharts.Models.SliceValue> values) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Converts the managed list into a local reference to a Java list for the call; three
			// SliceValue items become a Java list of those three objects.
			IntPtr native_values = global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.SliceValue>.ToLocalJniHandle (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				// The list reference is deleted whether the constructor returned or threw, so
				// repeated construction does not use up local references.
				JNIEnv.DeleteLocalRef (native_values);
				// Keeps values reachable until here, so the list is not collected while the Java
				// constructor still reads it.
				GC.KeepAlive (values);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to setHasLabels on a managed subclass; built only on
		/// first request.
		/// </summary>
		static Delegate cb_setHasLabels_Z;
#pragma warning disable 0169
		static Delegate GetSetHasLabels_ZHandler ()
		{
			if (cb_setHasLabels_Z == null)
				cb_setHasLabels_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetHasLabels_Z);
			return cb_setHasLabels_Z;
		}

		/// <summary>
		/// Looks up the managed object without taking the caller's reference, calls the virtual
		/// setter, and passes its result back to Java as a new local reference.
		/// </summary>
		static IntPtr n_SetHasLabels_Z (IntPtr jnienv, IntPtr native__this, bool hasLabels)
		{
			global::NorriLio.HelloCharts.Models.PieChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetHasLabels (hasLabels));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PieChartData']/method[@name='setHasLabels' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setHasLabels", "(Z)Llecho/lib/hellocharts/model/PieChartData;", "GetSetHasLabels_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.PieChartData SetHasLabels (bool hasLabels)
		{
			// Signature: one boolean ('Z') in, a PieChartData reference out.
			const string __id = "setHasLabels.(Z)Llecho/lib/hellocharts/model/PieChartData;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (hasLabels);
			// The Java method returns an object; its local reference is wrapped on the next line.
			JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// TransferLocalRef: the returned wrapper takes ownership of that reference, and the
			// result can be used for the next call in a chain.
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Same lazy caching as the other handlers, here for setHasLabelsOnlyForSelected.
		/// </summary>
		static Delegate cb_setHasLabelsOnlyForSelected_Z;
#pragma warning disable 0169
		static Delegate GetSetHasLabelsOnlyForSelected_ZHandler ()
		{
			if (cb_setHasLabelsOnlyForSelected_Z == null)
				cb_setHasLabelsOnlyForSelected_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetHasLabelsOnlyForSelected_Z);
			return cb_setHasLabelsOnlyForSelected_Z;
		}

		/// <summary>
		/// Java-to-managed path: the wrapper is found with DoNotTransfer, and the setter's return
		/// value goes back as a local reference.
		/// </summary>
		static IntPtr n_SetHasLabelsOnlyForSelected_Z (IntPtr jnienv, IntPtr native__this, bool hasLabelsOnlyForSelected)
		{
			global::NorriLio.HelloCharts.Models.PieChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetHasLabelsOnlyForSelected (hasLabelsOnlyForSelected));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PieChartData']/method[@name='setHasLabelsOnlyForSelected' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setHasLabelsOnlyForSelected", "(Z)Llecho/lib/hellocharts/model/PieChartData;", "GetSetHasLabelsOnlyForSelected_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.PieChartData SetHasLabelsOnlyForSelected (bool hasLabelsOnlyForSelected)
		{
			const string __id = "setHasLabelsOnlyForSelected.(Z)Llecho/lib/hellocharts/model/PieChartData;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The flag is passed as the JNI boolean given by 'Z' in the signature.
			__args [0] = new JniArgumentValue (hasLabelsOnlyForSelected);
			JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The returned reference is owned by the new wrapper, as in SetHasLabels.
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setHasLabelsOutside, created once and then reused.
		/// </summary>
		static Delegate cb_setHasLabelsOutside_Z;
#pragma warning disable 0169
		static Delegate GetSetHasLabelsOutside_ZHandler ()
		{
			if (cb_setHasLabelsOutside_Z == null)
				cb_setHasLabelsOutside_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetHasLabelsOutside_Z);
			return cb_setHasLabelsOutside_Z;
		}

		/// <summary>
		/// Reached when Java calls setHasLabelsOutside on a managed subclass; an override of
		/// SetHasLabelsOutside runs here.
		/// </summary>
		static IntPtr n_SetHasLabelsOutside_Z (IntPtr jnienv, IntPtr native__this, bool hasLabelsOutside)
		{
			global::NorriLio.HelloCharts.Models.PieChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetHasLabelsOutside (hasLabelsOutside));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PieChartData']/method[@name='setHasLabelsOutside' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setHasLabelsOutside", "(Z)Llecho/lib/hellocharts/model/PieChartData;", "GetSetHasLabelsOutside_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.PieChartData SetHasLabelsOutside (bool hasLabelsOutside)
		{
			const string __id = "setHasLabelsOutside.(Z)Llecho/lib/hellocharts/model/PieChartData;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// One boolean argument in a one-slot block on the stack.
			__args [0] = new JniArgumentValue (hasLabelsOutside);
			JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setHasCenterCircle, built on first request.
		/// </summary>
		static Delegate cb_setHasCenterCircle_Z;
#pragma warning disable 0169
		static Delegate GetSetHasCenterCircle_ZHandler ()
		{
			if (cb_setHasCenterCircle_Z == null)
				cb_setHasCenterCircle_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetHasCenterCircle_Z);
			return cb_setHasCenterCircle_Z;
		}

		static IntPtr n_SetHasCenterCircle_Z (IntPtr jnienv, IntPtr native__this, bool hasCenterCircle)
		{
			// The managed object is looked up without taking over the reference owned by the
			// incoming JNI call.
			global::NorriLio.HelloCharts.Models.PieChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetHasCenterCircle (hasCenterCircle));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PieChartData']/method[@name='setHasCenterCircle' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setHasCenterCircle", "(Z)Llecho/lib/hellocharts/model/PieChartData;", "GetSetHasCenterCircle_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.PieChartData SetHasCenterCircle (bool hasCenterCircle)
		{
			const string __id = "setHasCenterCircle.(Z)Llecho/lib/hellocharts/model/PieChartData;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (hasCenterCircle);
			// Invokes setHasCenterCircle(boolean) on the Java object and receives its returned
			// PieChartData reference.
			JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setSlicesSpacing, built on first request.
		/// </summary>
		static Delegate cb_setSlicesSpacing_I;
#pragma warning disable 0169
		static Delegate GetSetSlicesSpacing_IHandler ()
		{
			if (cb_setSlicesSpacing_I == null)
				cb_setSlicesSpacing_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetSlicesSpacing_I);
			return cb_setSlicesSpacing_I;
		}

		/// <summary>
		/// Java's int arrives as a managed int and is passed straight to the virtual setter.
		/// </summary>
		static IntPtr n_SetSlicesSpacing_I (IntPtr jnienv, IntPtr native__this, int slicesSpacing)
		{
			global::NorriLio.HelloCharts.Models.PieChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetSlicesSpacing (slicesSpacing));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PieChartData']/method[@name='setSlicesSpacing' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSlicesSpacing", "(I)Llecho/lib/hellocharts/model/PieChartData;", "GetSetSlicesSpacing_IHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.PieChartData SetSlicesSpacing (int slicesSpacing)
		{
			const string __id = "setSlicesSpacing.(I)Llecho/lib/hellocharts/model/PieChartData;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passed as the JNI int named 'I' in the signature; any managed int value fits
			// unchanged.
			__args [0] = new JniArgumentValue (slicesSpacing);
			JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned reference so the setter can be chained.
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setCenterCircleScale, built on first request.
		/// </summary>
		static Delegate cb_setCenterCircleScale_F;
#pragma warning disable 0169
		static Delegate GetSetCenterCircleScale_FHandler ()
		{
			if (cb_setCenterCircleScale_F == null)
				cb_setCenterCircleScale_F = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float, IntPtr>) n_SetCenterCircleScale_F);
			return cb_setCenterCircleScale_F;
		}

		/// <summary>
		/// The Java float arrives as a managed float; the setter's return value goes back as a
		/// local reference.
		/// </summary>
		static IntPtr n_SetCenterCircleScale_F (IntPtr jnienv, IntPtr native__this, float centerCircleScale)
		{
			global::NorriLio.HelloCharts.Models.PieChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCenterCircleScale (centerCircleScale));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PieChartData']/method[@name='setCenterCircleScale' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setCenterCircleScale", "(F)Llecho/lib/hellocharts/model/PieChartData;", "GetSetCenterCircleScale_FHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.PieChartData SetCenterCircleScale (float centerCircleScale)
		{
			const string __id = "setCenterCircleScale.(F)Llecho/lib/hellocharts/model/PieChartData;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passed as the JNI float named 'F' in the signature "(F)L…PieChartData;".
			__args [0] = new JniArgumentValue (centerCircleScale);
			JniObjectReference __r = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// The returned local reference is handed over to the wrapper, so it is not leaked.
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PieChartData> (__r.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
