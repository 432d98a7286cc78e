/*
 * Wraps a Java bubble-chart data object so managed code can use it through JNI. Each managed
 * property or method looks up the Java method named in its Register attribute through _members,
 * packs its arguments as JNI values, calls it, and wraps any returned reference as a managed
 * object. The static n_ methods and their handler factories run the other way: when Java calls a
 * method that a managed subclass overrides, the cached delegate finds the managed peer for the
 * native handle and calls the virtual member. The class has no instance fields, so every read and
 * write goes to the Java object. Constructors must obtain a Java handle before any other member is
 * used.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace NorriLio.HelloCharts.Models
{
	/// <summary>
	/// The Register attribute maps this managed type to the named Java class, so Java instances of
	/// that class are wrapped as BubbleChartData.
	/// </summary>
	[global::Android.Runtime.Register("lecho/lib/hellocharts/model/BubbleChartData", DoNotGenerateAcw = true)]
	public class BubbleChartData : global::NorriLio.HelloCharts.Models.AbstractChartData
	{

		/// <summary>
		/// Register links the constant to the Java field of that name, and the value 1f is compiled
		/// into managed callers as a constant.
		/// </summary>
		[Register("DEFAULT_BUBBLE_SCALE")]
		public const float DefaultBubbleScale = 1f;

		/// <summary>
		/// Also compiled in as a constant, here the integer 6.
		/// </summary>
		[Register("DEFAULT_MIN_BUBBLE_RADIUS_DP")]
		public const int DefaultMinBubbleRadiusDp = 6;

		/// <summary>
		/// Per-type table of the Java class reference and cached method IDs that every call below
		/// goes through; 'new' hides the base class's table so lookups resolve against this Java
		/// class.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers("lecho/lib/hellocharts/model/BubbleChartData", typeof(BubbleChartData));

		/// <summary>
		/// Raw JNI reference to the Java class, read from the member table.
		/// </summary>
		internal static new IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this type's table makes base-class code that invokes through JniPeerMembers
		/// use this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// InvokeVirtual calls compare the instance against ThresholdClass and ThresholdType: an
		/// instance of exactly this type is called virtually, while a managed subclass is called
		/// non-virtually so Java does not dispatch straight back into the managed override.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer says whether the new
		/// wrapper takes over the given reference or only borrows it.
		/// </summary>
		protected BubbleChartData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Passing IntPtr.Zero to the base means no Java object exists yet; the body creates one.
		/// </summary>
		[Register(".ctor", "()V", "")]
		public unsafe BubbleChartData() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// A handle that is already set means the Java object exists and only its managed peer
			// is being attached, so a second Java object must not be made.
			if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type lets a subclass be created as its own Java class; SetHandle
			// stores the new reference between Start and Finish, so the peer owns it before
			// construction completes.
			var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), null);
			SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance(__id, this, null);
		}

		[Register(".ctor", "(Ljava/util/List;)V", "")]
		public unsafe BubbleChartData(global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.BubbleValue> values) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/util/List;)V";

			if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
				return;

			// Converts the managed list into a Java list and returns a local reference that this
			// constructor must release.
			IntPtr native_values = JavaList<BubbleValue>.ToLocalJniHandle(values);
			// The finally block deletes the local list reference even when construction throws,
			// and KeepAlive keeps values reachable until after the Java call returns.
			try
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue[1];
				__args[0] = new JniArgumentValue(native_values);
				var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
				SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(__id, this, __args);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_values);
				global::System.GC.KeepAlive(values);
			}
		}

		[Register(".ctor", "(Llecho/lib/hellocharts/model/BubbleChartData;)V", "")]
		public unsafe BubbleChartData(global::NorriLio.HelloCharts.Models.BubbleChartData data) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Llecho/lib/hellocharts/model/BubbleChartData;)V";

			if (((global::Java.Lang.Object)this).Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			// A null data argument is passed as a null Java reference, and the Java constructor
			// decides what to do with it.
			__args[0] = new JniArgumentValue((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object)data).Handle);
			var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
			SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance(__id, this, __args);
			// Keeps data reachable until the Java constructor has finished reading its handle.
			global::System.GC.KeepAlive(data);
		}

		static Delegate cb_getBubbleScale;
#pragma warning disable 0169
		static Delegate GetGetBubbleScaleHandler()
		{
			if (cb_getBubbleScale == null)
				cb_getBubbleScale = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, float>)n_GetBubbleScale);
			return cb_getBubbleScale;
		}

		/// <summary>
		/// Java entry point: finds the managed peer without taking over the handle, which Java
		/// still owns, then reads the virtual property so that a subclass override supplies the
		/// value.
		/// </summary>
		static float n_GetBubbleScale(IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BubbleScale;
		}
#pragma warning restore 0169

		static Delegate cb_setBubbleScale_F;
#pragma warning disable 0169
		static Delegate GetSetBubbleScale_FHandler()
		{
			if (cb_setBubbleScale_F == null)
				cb_setBubbleScale_F = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, float>)n_SetBubbleScale_F);
			return cb_setBubbleScale_F;
		}

		static void n_SetBubbleScale_F(IntPtr jnienv, IntPtr native__this, float bubbleScale)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.BubbleScale = bubbleScale;
		}
#pragma warning restore 0169

		/// <summary>
		/// Nothing is cached on the managed side, so each get or set crosses JNI; a value set from
		/// Java is seen on the next read.
		/// </summary>
		public virtual unsafe float BubbleScale
		{
			[Register("getBubbleScale", "()F", "GetGetBubbleScaleHandler")]
			get
			{
				// The id joins the Java method name and its JNI signature; "()F" is a method with
				// no arguments that returns a float.
				const string __id = "getBubbleScale.()F";
				return _members.InstanceMethods.InvokeVirtualSingleMethod(__id, this, null);
			}
			[Register("setBubbleScale", "(F)V", "GetSetBubbleScale_FHandler")]
			set
			{
				const string __id = "setBubbleScale.(F)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue[1];
				// The stackalloc buffer holds the single float argument and lasts only for this
				// call.
				__args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
			}
		}

		/// <summary>
		/// Same handler pattern as above, for the formatter getter.
		/// </summary>
		static Delegate cb_getFormatter;
#pragma warning disable 0169
		static Delegate GetGetFormatterHandler()
		{
			if (cb_getFormatter == null)
				cb_getFormatter = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetFormatter);
			return cb_getFormatter;
		}

		static IntPtr n_GetFormatter(IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gives Java a new local reference to the managed formatter's Java object as the
			// return value.
			return JNIEnv.ToLocalJniHandle(__this.Formatter);
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter only; a formatter is set through SetFormatter, which returns the data object.
		/// </summary>
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.IBubbleChartValueFormatter Formatter
		{
			[Register("getFormatter", "()Llecho/lib/hellocharts/formatter/BubbleChartValueFormatter;", "GetGetFormatterHandler")]
			get
			{
				const string __id = "getFormatter.()Llecho/lib/hellocharts/formatter/BubbleChartValueFormatter;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, so the
				// wrapper releases it.
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.IBubbleChartValueFormatter>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Handler cache for Java calls to hasLabels.
		/// </summary>
		static Delegate cb_hasLabels;
#pragma warning disable 0169
		static Delegate GetHasLabelsHandler()
		{
			if (cb_hasLabels == null)
				cb_hasLabels = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_HasLabels);
			return cb_hasLabels;
		}

		static bool n_HasLabels(IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasLabels;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only here; labels are turned on or off through SetHasLabels.
		/// </summary>
		public virtual unsafe bool HasLabels
		{
			[Register("hasLabels", "()Z", "GetHasLabelsHandler")]
			get
			{
				const string __id = "hasLabels.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
			}
		}

		/// <summary>
		/// Handler cache for Java calls to hasLabelsOnlyForSelected.
		/// </summary>
		static Delegate cb_hasLabelsOnlyForSelected;
#pragma warning disable 0169
		static Delegate GetHasLabelsOnlyForSelectedHandler()
		{
			if (cb_hasLabelsOnlyForSelected == null)
				cb_hasLabelsOnlyForSelected = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>)n_HasLabelsOnlyForSelected);
			return cb_hasLabelsOnlyForSelected;
		}

		static bool n_HasLabelsOnlyForSelected(IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasLabelsOnlyForSelected;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; it is changed through SetHasLabelsOnlyForSelected.
		/// </summary>
		public virtual unsafe bool HasLabelsOnlyForSelected
		{
			[Register("hasLabelsOnlyForSelected", "()Z", "GetHasLabelsOnlyForSelectedHandler")]
			get
			{
				const string __id = "hasLabelsOnlyForSelected.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod(__id, this, null);
			}
		}

		/// <summary>
		/// Handler caches for the getter and setter of the minimum bubble radius.
		/// </summary>
		static Delegate cb_getMinBubbleRadius;
#pragma warning disable 0169
		static Delegate GetGetMinBubbleRadiusHandler()
		{
			if (cb_getMinBubbleRadius == null)
				cb_getMinBubbleRadius = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetMinBubbleRadius);
			return cb_getMinBubbleRadius;
		}

		static int n_GetMinBubbleRadius(IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MinBubbleRadius;
		}
#pragma warning restore 0169

		static Delegate cb_setMinBubbleRadius_I;
#pragma warning disable 0169
		static Delegate GetSetMinBubbleRadius_IHandler()
		{
			if (cb_setMinBubbleRadius_I == null)
				cb_setMinBubbleRadius_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetMinBubbleRadius_I);
			return cb_setMinBubbleRadius_I;
		}

		/// <summary>
		/// Java entry point for the setter; it assigns through the virtual property so that a
		/// subclass override runs.
		/// </summary>
		static void n_SetMinBubbleRadius_I(IntPtr jnienv, IntPtr native__this, int minBubbleRadius)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MinBubbleRadius = minBubbleRadius;
		}
#pragma warning restore 0169

		/// <summary>
		/// Integer property; "()I" returns an int and "(I)V" takes one and returns nothing.
		/// </summary>
		public virtual unsafe int MinBubbleRadius
		{
			[Register("getMinBubbleRadius", "()I", "GetGetMinBubbleRadiusHandler")]
			get
			{
				const string __id = "getMinBubbleRadius.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
			}
			[Register("setMinBubbleRadius", "(I)V", "GetSetMinBubbleRadius_IHandler")]
			set
			{
				const string __id = "setMinBubbleRadius.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue[1];
				__args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
			}
		}

		/// <summary>
		/// Handler cache for Java calls to getValues.
		/// </summary>
		static Delegate cb_getValues;
#pragma warning disable 0169
		static Delegate GetGetValuesHandler()
		{
			if (cb_getValues == null)
				cb_getValues = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetValues);
			return cb_getValues;
		}

		static IntPtr n_GetValues(IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed list into a Java list reference to return to Java.
			return JavaList<BubbleValue>.ToLocalJniHandle(__this.Values);
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter only; the values list is replaced through SetValues.
		/// </summary>
		public virtual unsafe global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.BubbleValue> Values
		{
			[Register("getValues", "()Ljava/util/List;", "GetGetValuesHandler")]
			get
			{
				const string __id = "getValues.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
				// Wraps the returned Java list as a managed IList and takes over its local
				// reference.
				return JavaList<BubbleValue>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Handler cache for Java calls to finish; n_Finish calls the virtual Finish so that an
		/// override runs.
		/// </summary>
		static Delegate cb_finish;
#pragma warning disable 0169
		static Delegate GetFinishHandler()
		{
			if (cb_finish == null)
				cb_finish = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Finish);
			return cb_finish;
		}

		static void n_Finish(IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Finish();
		}
#pragma warning restore 0169

		/// <summary>
		/// Overrides the base member and forwards to the Java finish method with no arguments.
		/// </summary>
		[Register("finish", "()V", "GetFinishHandler")]
		public override unsafe void Finish()
		{
			const string __id = "finish.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
		}

		/// <summary>
		/// A static call through StaticMethods with no instance; the Register attribute names no
		/// handler because a static method cannot be overridden.
		/// </summary>
		[Register("generateDummyData", "()Llecho/lib/hellocharts/model/BubbleChartData;", "")]
		public static unsafe global::NorriLio.HelloCharts.Models.BubbleChartData GenerateDummyData()
		{
			const string __id = "generateDummyData.()Llecho/lib/hellocharts/model/BubbleChartData;";
			var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Handler cache for Java calls to setFormatter.
		/// </summary>
		static Delegate cb_setFormatter_Llecho_lib_hellocharts_formatter_BubbleChartValueFormatter_;
#pragma warning disable 0169
		static Delegate GetSetFormatter_Llecho_lib_hellocharts_formatter_BubbleChartValueFormatter_Handler()
		{
			if (cb_setFormatter_Llecho_lib_hellocharts_formatter_BubbleChartValueFormatter_ == null)
				cb_setFormatter_Llecho_lib_hellocharts_formatter_BubbleChartValueFormatter_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_SetFormatter_Llecho_lib_hellocharts_formatter_BubbleChartValueFormatter_);
			return cb_setFormatter_Llecho_lib_hellocharts_formatter_BubbleChartValueFormatter_;
		}

		/// <summary>
		/// Converts both the data handle and the formatter handle to managed peers, calls the
		/// virtual SetFormatter, and returns its result to Java as a new local reference.
		/// </summary>
		static IntPtr n_SetFormatter_Llecho_lib_hellocharts_formatter_BubbleChartValueFormatter_(IntPtr jnienv, IntPtr native__this, IntPtr native_formatter)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::NorriLio.HelloCharts.Formatters.IBubbleChartValueFormatter formatter = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.IBubbleChartValueFormatter>(native_formatter, JniHandleOwnership.DoNotTransfer);
			global::NorriLio.HelloCharts.Models.BubbleChartData __ret = __this.SetFormatter(formatter);
			return JNIEnv.ToLocalJniHandle(__ret);
		}
#pragma warning restore 0169

		[Register("setFormatter", "(Llecho/lib/hellocharts/formatter/BubbleChartValueFormatter;)Llecho/lib/hellocharts/model/BubbleChartData;", "GetSetFormatter_Llecho_lib_hellocharts_formatter_BubbleChartValueFormatter_Handler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.BubbleChartData SetFormatter(global::NorriLio.HelloCharts.Formatters.IBubbleChartValueFormatter formatter)
		{
			const string __id = "setFormatter.(Llecho/lib/hellocharts/formatter/BubbleChartValueFormatter;)Llecho/lib/hellocharts/model/BubbleChartData;";
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			// A null formatter is sent as a null Java reference.
			__args[0] = new JniArgumentValue((formatter == null) ? IntPtr.Zero : ((global::Java.Lang.Object)formatter).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
			global::NorriLio.HelloCharts.Models.BubbleChartData __ret = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// KeepAlive comes after the call so the formatter cannot be collected while Java is
			// still using its handle.
			global::System.GC.KeepAlive(formatter);
			return __ret;
		}

		/// <summary>
		/// Handler cache for Java calls to setHasLabels.
		/// </summary>
		static Delegate cb_setHasLabels_Z;
#pragma warning disable 0169
		static Delegate GetSetHasLabels_ZHandler()
		{
			if (cb_setHasLabels_Z == null)
				cb_setHasLabels_Z = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool, IntPtr>)n_SetHasLabels_Z);
			return cb_setHasLabels_Z;
		}

		/// <summary>
		/// Java's boolean arrives as a managed bool; the chained result goes back to Java as a
		/// local reference.
		/// </summary>
		static IntPtr n_SetHasLabels_Z(IntPtr jnienv, IntPtr native__this, bool hasLabels)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.SetHasLabels(hasLabels));
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the data object that Java's setHasLabels returns, so calls can be chained.
		/// </summary>
		[Register("setHasLabels", "(Z)Llecho/lib/hellocharts/model/BubbleChartData;", "GetSetHasLabels_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.BubbleChartData SetHasLabels(bool hasLabels)
		{
			const string __id = "setHasLabels.(Z)Llecho/lib/hellocharts/model/BubbleChartData;";
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(hasLabels);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Handler cache for Java calls to setHasLabelsOnlyForSelected.
		/// </summary>
		static Delegate cb_setHasLabelsOnlyForSelected_Z;
#pragma warning disable 0169
		static Delegate GetSetHasLabelsOnlyForSelected_ZHandler()
		{
			if (cb_setHasLabelsOnlyForSelected_Z == null)
				cb_setHasLabelsOnlyForSelected_Z = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool, IntPtr>)n_SetHasLabelsOnlyForSelected_Z);
			return cb_setHasLabelsOnlyForSelected_Z;
		}

		static IntPtr n_SetHasLabelsOnlyForSelected_Z(IntPtr jnienv, IntPtr native__this, bool hasLabelsOnlyForSelected)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.SetHasLabelsOnlyForSelected(hasLabelsOnlyForSelected));
		}
#pragma warning restore 0169

		/// <summary>
		/// Same pattern as SetHasLabels: it sends one boolean and wraps the returned data object.
		/// </summary>
		[Register("setHasLabelsOnlyForSelected", "(Z)Llecho/lib/hellocharts/model/BubbleChartData;", "GetSetHasLabelsOnlyForSelected_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.BubbleChartData SetHasLabelsOnlyForSelected(bool hasLabelsOnlyForSelected)
		{
			const string __id = "setHasLabelsOnlyForSelected.(Z)Llecho/lib/hellocharts/model/BubbleChartData;";
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(hasLabelsOnlyForSelected);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Handler cache for Java calls to setValues.
		/// </summary>
		static Delegate cb_setValues_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetValues_Ljava_util_List_Handler()
		{
			if (cb_setValues_Ljava_util_List_ == null)
				cb_setValues_Ljava_util_List_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_SetValues_Ljava_util_List_);
			return cb_setValues_Ljava_util_List_;
		}

		static IntPtr n_SetValues_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the list reference belongs to Java's calling frame and must
			// not be released here.
			global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.BubbleValue> values = JavaList<BubbleValue>.FromJniHandle(native_values, JniHandleOwnership.DoNotTransfer);
			global::NorriLio.HelloCharts.Models.BubbleChartData __ret = __this.SetValues(values);
			return JNIEnv.ToLocalJniHandle(__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the data object that Java's setValues returns, for chaining.
		/// </summary>
		[Register("setValues", "(Ljava/util/List;)Llecho/lib/hellocharts/model/BubbleChartData;", "GetSetValues_Ljava_util_List_Handler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.BubbleChartData SetValues(global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.BubbleValue> values)
		{
			const string __id = "setValues.(Ljava/util/List;)Llecho/lib/hellocharts/model/BubbleChartData;";
			// The Java list is a local reference owned by this method; it is deleted in finally
			// whether or not the call throws.
			IntPtr native_values = JavaList<BubbleValue>.ToLocalJniHandle(values);
			global::NorriLio.HelloCharts.Models.BubbleChartData __ret;
			try
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue[1];
				__args[0] = new JniArgumentValue(native_values);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
				// The result is assigned inside the try block so that it is available after the
				// finally block has released the list.
				__ret = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(native_values);
			}
			// Keeps the managed list reachable until the Java call and its cleanup are done.
			global::System.GC.KeepAlive(values);
			return __ret;
		}

		/// <summary>
		/// Handler cache for Java calls to update; n_Update_F passes the float through to the
		/// virtual Update.
		/// </summary>
		static Delegate cb_update_F;
#pragma warning disable 0169
		static Delegate GetUpdate_FHandler()
		{
			if (cb_update_F == null)
				cb_update_F = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, float>)n_Update_F);
			return cb_update_F;
		}

		static void n_Update_F(IntPtr jnienv, IntPtr native__this, float scale)
		{
			global::NorriLio.HelloCharts.Models.BubbleChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.BubbleChartData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Update(scale);
		}
#pragma warning restore 0169

		/// <summary>
		/// Overrides the base member and forwards scale unchanged to the Java update method.
		/// </summary>
		[Register("update", "(F)V", "GetUpdate_FHandler")]
		public override unsafe void Update(float scale)
		{
			const string __id = "update.(F)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(scale);
			_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
		}

	}
}
