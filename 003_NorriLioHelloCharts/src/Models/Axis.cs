/*
 * Wraps the Java chart-axis class lecho/lib/hellocharts/model/Axis so managed code can create
 * axes, read their settings and change them through JNI. Each managed member calls the Java peer
 * through the shared _members cache, finding the Java method by a "name.signature" string, and
 * wraps any returned Java reference with TransferLocalRef so the reference is not leaked. Every
 * setter returns the Axis reference that the Java method gives back. Each virtual member also has
 * a cached static delegate and an n_ callback, linked by the handler name in its Register
 * attribute, so that Java calls on a managed subclass reach the managed override. Constructors
 * create a Java object only when no handle is set yet.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Models
{
	/// <summary>
	/// Ties this managed type to the Java class named here. DoNotGenerateAcw=true means no Java
	/// wrapper class is emitted for this type itself, because the Java class already exists;
	/// managed subclasses of it still get their own.
	/// </summary>
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/model/Axis", DoNotGenerateAcw=true)]
	public class Axis : global::Java.Lang.Object {
		/// <summary>
		/// Copies of the Java constants. As C# consts their values are compiled into every caller,
		/// so code built against them uses 3 and 12 until rebuilt, whatever the Java class holds at
		/// run time.
		/// </summary>
		[Register ("DEFAULT_MAX_AXIS_LABEL_CHARS")]
		public const int DefaultMaxAxisLabelChars = (int) 3;

		/// <summary>
		/// Register maps this constant to the Java field DEFAULT_TEXT_SIZE_SP, but the value used
		/// is this C# constant; it is never fetched through JNI.
		/// </summary>
		[Register ("DEFAULT_TEXT_SIZE_SP")]
		public const int DefaultTextSizeSp = (int) 12;

		/// <summary>
		/// Per-class cache of the JNI class reference and method IDs, shared by all instances.
		/// Every call in this file finds its Java method through it by a "name.signature" string
		/// such as "getLineColor.()I". A string that does not match the Java method exactly fails
		/// only at run time, when that method is first looked up.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/model/Axis", typeof (Axis));

		/// <summary>
		/// Raw JNI handle of the Java class, read from _members on each access rather than stored
		/// in a separate field.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared member cache to the Java.Interop runtime, so calls made for this type
		/// use the same class and method IDs.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and the managed type that this
		/// wrapper level stands for. The base class uses them to decide how to dispatch a call when
		/// the instance's runtime type is a subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer says whether
		/// this wrapper takes over the given reference or must leave it with the caller.
		/// </summary>
		protected Axis (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// Starts with no handle. The Java object is created here unless a handle is already set,
		/// which happens when the runtime builds this wrapper for an object made on the Java side.
		/// Returning early in that case avoids making a second Java object.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe Axis () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			try {
				// GetType() rather than typeof(Axis) lets a managed subclass be created as its own
				// Java class, so Java can reach that subclass's overrides.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// TransferLocalRef lets this wrapper take over the local reference from
				// StartCreateInstance. The handle is attached before FinishCreateInstance, so the
				// Java object is already linked to this wrapper while its construction completes.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Builds the axis from a list of AxisValue items. The managed list is turned into a Java
		/// list reference before the call, and the finally block deletes that local reference
		/// whether the call succeeds or throws.
		/// </summary>
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe Axis (global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.AxisValue> values) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Ljava/util/List;)V";
			IntPtr native_values = global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.AxisValue>.ToLocalJniHandle (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_values);
				// Keeps values reachable until the Java constructor has returned, so the managed
				// list cannot be collected while the call is still running.
				global::System.GC.KeepAlive (values);
			}
		}

		/// <summary>
		/// Builds a new axis from another Axis, which is passed to Java by its handle.
		/// </summary>
		[Register (".ctor", "(Llecho/lib/hellocharts/model/Axis;)V", "")]
		public unsafe Axis (global::NorriLio.HelloCharts.Models.Axis axis) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Llecho/lib/hellocharts/model/Axis;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null axis is passed to Java as a null reference; how the Java constructor
				// handles it is decided on the Java side.
				__args [0] = new JniArgumentValue ((axis == null) ? IntPtr.Zero : ((global::Java.Lang.Object) axis).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (axis);
			}
		}

		/// <summary>
		/// Delegate created on the first request and reused for every later one, so the callback
		/// wrapper is built only once.
		/// </summary>
		static Delegate cb_getFormatter;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of Formatter. The runtime calls it when it registers
		/// Java-callable methods for a managed subclass, and the returned delegate sends Java's
		/// getFormatter calls to n_GetFormatter.
		/// </summary>
		static Delegate GetGetFormatterHandler ()
		{
			if (cb_getFormatter == null)
				cb_getFormatter = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFormatter);
			return cb_getFormatter;
		}

		/// <summary>
		/// Entry point from Java. It wraps the Java this-reference without taking ownership, reads
		/// Formatter (running a subclass override if there is one), and returns a new local
		/// reference, because a JNI return value must be a reference that the Java caller can own.
		/// </summary>
		static IntPtr n_GetFormatter (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Formatter);
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls the Java getFormatter virtually. The result is wrapped as IAxisValueFormatter with
		/// TransferLocalRef, so the local reference is released when it is wrapped instead of being
		/// left open.
		/// </summary>
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.IAxisValueFormatter Formatter {
			[Register ("getFormatter", "()Llecho/lib/hellocharts/formatter/AxisValueFormatter;", "GetGetFormatterHandler")]
			get {
				const string __id = "getFormatter.()Llecho/lib/hellocharts/formatter/AxisValueFormatter;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.IAxisValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_hasLines;
#pragma warning disable 0169
		static Delegate GetHasLinesHandler ()
		{
			if (cb_hasLines == null)
				cb_hasLines = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasLines);
			return cb_hasLines;
		}

		/// <summary>
		/// The managed bool is returned to Java as a jboolean. No object reference is created, so
		/// there is nothing to release.
		/// </summary>
		static bool n_HasLines (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasLines;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read makes a JNI call. Nothing is cached on the managed side, so every read returns
		/// whatever the Java object reports at that moment.
		/// </summary>
		public virtual unsafe bool HasLines {
			[Register ("hasLines", "()Z", "GetHasLinesHandler")]
			get {
				const string __id = "hasLines.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for hasSeparationLine, built the same way as for hasLines.
		/// </summary>
		static Delegate cb_hasSeparationLine;
#pragma warning disable 0169
		static Delegate GetHasSeparationLineHandler ()
		{
			if (cb_hasSeparationLine == null)
				cb_hasSeparationLine = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasSeparationLine);
			return cb_hasSeparationLine;
		}

		static bool n_HasSeparationLine (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasSeparationLine;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java's hasSeparationLine through a virtual JNI boolean call on each access.
		/// </summary>
		public virtual unsafe bool HasSeparationLine {
			[Register ("hasSeparationLine", "()Z", "GetHasSeparationLineHandler")]
			get {
				const string __id = "hasSeparationLine.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for hasTiltedLabels, so that a managed override of HasTiltedLabels is
		/// visible to Java.
		/// </summary>
		static Delegate cb_hasTiltedLabels;
#pragma warning disable 0169
		static Delegate GetHasTiltedLabelsHandler ()
		{
			if (cb_hasTiltedLabels == null)
				cb_hasTiltedLabels = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasTiltedLabels);
			return cb_hasTiltedLabels;
		}

		static bool n_HasTiltedLabels (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasTiltedLabels;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java's hasTiltedLabels. Like the other boolean getters, it has no managed setter;
		/// changes go through SetHasTiltedLabels.
		/// </summary>
		public virtual unsafe bool HasTiltedLabels {
			[Register ("hasTiltedLabels", "()Z", "GetHasTiltedLabelsHandler")]
			get {
				const string __id = "hasTiltedLabels.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// The Java getter uses the "is" prefix (isAutoGenerated), and the managed property keeps
		/// it as IsAutoGenerated; the Register signature string has to match the Java name exactly.
		/// </summary>
		static Delegate cb_isAutoGenerated;
#pragma warning disable 0169
		static Delegate GetIsAutoGeneratedHandler ()
		{
			if (cb_isAutoGenerated == null)
				cb_isAutoGenerated = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAutoGenerated);
			return cb_isAutoGenerated;
		}

		static bool n_IsAutoGenerated (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAutoGenerated;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the flag that SetAutoGenerated writes. Both go to the Java object, so a value set
		/// through either side is seen here.
		/// </summary>
		public virtual unsafe bool IsAutoGenerated {
			[Register ("isAutoGenerated", "()Z", "GetIsAutoGeneratedHandler")]
			get {
				const string __id = "isAutoGenerated.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for isInside, built the same way as for the other boolean getters.
		/// </summary>
		static Delegate cb_isInside;
#pragma warning disable 0169
		static Delegate GetIsInsideHandler ()
		{
			if (cb_isInside == null)
				cb_isInside = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInside);
			return cb_isInside;
		}

		static bool n_IsInside (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInside;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java's isInside through a virtual boolean call; the value is not stored on the
		/// managed side.
		/// </summary>
		public virtual unsafe bool IsInside {
			[Register ("isInside", "()Z", "GetIsInsideHandler")]
			get {
				const string __id = "isInside.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for getLineColor; the delegate's int return value goes back to Java as
		/// a JNI int.
		/// </summary>
		static Delegate cb_getLineColor;
#pragma warning disable 0169
		static Delegate GetGetLineColorHandler ()
		{
			if (cb_getLineColor == null)
				cb_getLineColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLineColor);
			return cb_getLineColor;
		}

		static int n_GetLineColor (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LineColor;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the Java int unchanged. This file does no conversion or decoding of the value.
		/// </summary>
		public virtual unsafe int LineColor {
			[Register ("getLineColor", "()I", "GetGetLineColorHandler")]
			get {
				const string __id = "getLineColor.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for getMaxLabelChars.
		/// </summary>
		static Delegate cb_getMaxLabelChars;
#pragma warning disable 0169
		static Delegate GetGetMaxLabelCharsHandler ()
		{
			if (cb_getMaxLabelChars == null)
				cb_getMaxLabelChars = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMaxLabelChars);
			return cb_getMaxLabelChars;
		}

		static int n_GetMaxLabelChars (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MaxLabelChars;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the value stored on the Java object. DefaultMaxAxisLabelChars is a separate C#
		/// constant and is not used here.
		/// </summary>
		public virtual unsafe int MaxLabelChars {
			[Register ("getMaxLabelChars", "()I", "GetGetMaxLabelCharsHandler")]
			get {
				const string __id = "getMaxLabelChars.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for getName, which returns a Java string rather than a primitive.
		/// </summary>
		static Delegate cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString makes a Java string local reference from the managed Name, and the JNI
			// caller takes ownership of that reference.
			return global::Android.Runtime.JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString turns the Java string into a .NET string. With TransferLocalRef it
					// also deletes the local reference returned by the call.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for getTextColor.
		/// </summary>
		static Delegate cb_getTextColor;
#pragma warning disable 0169
		static Delegate GetGetTextColorHandler ()
		{
			if (cb_getTextColor == null)
				cb_getTextColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTextColor);
			return cb_getTextColor;
		}

		static int n_GetTextColor (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TextColor;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns Java's text color int unchanged, just as LineColor does for the line color.
		/// </summary>
		public virtual unsafe int TextColor {
			[Register ("getTextColor", "()I", "GetGetTextColorHandler")]
			get {
				const string __id = "getTextColor.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for getTextSize.
		/// </summary>
		static Delegate cb_getTextSize;
#pragma warning disable 0169
		static Delegate GetGetTextSizeHandler ()
		{
			if (cb_getTextSize == null)
				cb_getTextSize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTextSize);
			return cb_getTextSize;
		}

		static int n_GetTextSize (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TextSize;
		}
#pragma warning restore 0169

		/// <summary>
		/// The size is read as a whole-number int from Java. It is not compared with
		/// DefaultTextSizeSp.
		/// </summary>
		public virtual unsafe int TextSize {
			[Register ("getTextSize", "()I", "GetGetTextSizeHandler")]
			get {
				const string __id = "getTextSize.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for getTypeface; the managed Typeface is handed back to Java as a new
		/// local reference.
		/// </summary>
		static Delegate cb_getTypeface;
#pragma warning disable 0169
		static Delegate GetGetTypefaceHandler ()
		{
			if (cb_getTypeface == null)
				cb_getTypeface = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTypeface);
			return cb_getTypeface;
		}

		static IntPtr n_GetTypeface (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Typeface);
		}
#pragma warning restore 0169

		public virtual unsafe global::Android.Graphics.Typeface Typeface {
			[Register ("getTypeface", "()Landroid/graphics/Typeface;", "GetGetTypefaceHandler")]
			get {
				const string __id = "getTypeface.()Landroid/graphics/Typeface;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned Java Typeface with TransferLocalRef, so the wrapper takes
					// over the reference from the call.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback plumbing for getValues; the managed list is turned into a Java list handle
		/// before it goes back to Java.
		/// </summary>
		static Delegate cb_getValues;
#pragma warning disable 0169
		static Delegate GetGetValuesHandler ()
		{
			if (cb_getValues == null)
				cb_getValues = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetValues);
			return cb_getValues;
		}

		static IntPtr n_GetValues (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.AxisValue>.ToLocalJniHandle (__this.Values);
		}
#pragma warning restore 0169

		public virtual unsafe global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.AxisValue> Values {
			[Register ("getValues", "()Ljava/util/List;", "GetGetValuesHandler")]
			get {
				const string __id = "getValues.()Ljava/util/List;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// FromJniHandle wraps the Java list as an IList<AxisValue>. TransferLocalRef
					// makes the wrapper take over the local reference that the call returned.
					return global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.AxisValue>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Static factory: builds an axis from a list of boxed Java floats by calling the Java
		/// static method. No instance is involved.
		/// </summary>
		[Register ("generateAxisFromCollection", "(Ljava/util/List;)Llecho/lib/hellocharts/model/Axis;", "")]
		public static unsafe global::NorriLio.HelloCharts.Models.Axis GenerateAxisFromCollection (global::System.Collections.Generic.IList<global::Java.Lang.Float> axisValues)
		{
			IntPtr native_axisValues = global::Android.Runtime.JavaList<global::Java.Lang.Float>.ToLocalJniHandle (axisValues);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_axisValues);
				// The lookup goes through StaticMethods, so the method is found on the class
				// itself rather than on an object.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("generateAxisFromCollection.(Ljava/util/List;)Llecho/lib/hellocharts/model/Axis;", __args);
				// The Axis that Java returns is wrapped here, and TransferLocalRef makes the
				// wrapper take over the result reference.
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_axisValues);
				global::System.GC.KeepAlive (axisValues);
			}
		}


		/// <summary>
		/// Overload that also passes a list of label strings. Each list is converted to its own
		/// Java list reference before the call.
		/// </summary>
		[Register ("generateAxisFromCollection", "(Ljava/util/List;Ljava/util/List;)Llecho/lib/hellocharts/model/Axis;", "")]
		public static unsafe global::NorriLio.HelloCharts.Models.Axis GenerateAxisFromCollection (global::System.Collections.Generic.IList<global::Java.Lang.Float> axisValues, global::System.Collections.Generic.IList<string> axisValuesLabels)
		{
			IntPtr native_axisValues = global::Android.Runtime.JavaList<global::Java.Lang.Float>.ToLocalJniHandle (axisValues);
			IntPtr native_axisValuesLabels = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (axisValuesLabels);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_axisValues);
				__args [1] = new JniArgumentValue (native_axisValuesLabels);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("generateAxisFromCollection.(Ljava/util/List;Ljava/util/List;)Llecho/lib/hellocharts/model/Axis;", __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both list references are deleted even if the call throws; each one was created
				// by ToLocalJniHandle above and is owned only by this method.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_axisValues);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_axisValuesLabels);
				global::System.GC.KeepAlive (axisValues);
				global::System.GC.KeepAlive (axisValuesLabels);
			}
		}


		/// <summary>
		/// start, stop and step are plain floats that go straight into the argument buffer. No Java
		/// references are created, so the finally block has nothing to release. For example,
		/// GenerateAxisFromRange(0f, 10f, 2f) passes 0, 10 and 2 in that order; the axis values
		/// that result are decided by the Java method.
		/// </summary>
		[Register ("generateAxisFromRange", "(FFF)Llecho/lib/hellocharts/model/Axis;", "")]
		public static unsafe global::NorriLio.HelloCharts.Models.Axis GenerateAxisFromRange (float start, float stop, float step)
		{
			const string __id = "generateAxisFromRange.(FFF)Llecho/lib/hellocharts/model/Axis;";
			try {
				// stackalloc puts the three arguments on the stack. The buffer lasts only for this
				// call, which is enough because Java reads the arguments during the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (start);
				__args [1] = new JniArgumentValue (stop);
				__args [2] = new JniArgumentValue (step);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		/// <summary>
		/// Callback plumbing for setAutoGenerated; its delegate type takes the Java boolean
		/// argument and returns an Axis handle.
		/// </summary>
		static Delegate cb_setAutoGenerated_Z;
#pragma warning disable 0169
		static Delegate GetSetAutoGenerated_ZHandler ()
		{
			if (cb_setAutoGenerated_Z == null)
				cb_setAutoGenerated_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetAutoGenerated_Z);
			return cb_setAutoGenerated_Z;
		}

		/// <summary>
		/// Java's boolean arrives as a managed bool. The Axis returned by the managed
		/// SetAutoGenerated, which may be a subclass override, goes back to Java as a new local
		/// reference.
		/// </summary>
		static IntPtr n_SetAutoGenerated_Z (IntPtr jnienv, IntPtr native__this, bool isAutoGenerated)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetAutoGenerated (isAutoGenerated));
		}
#pragma warning restore 0169

		/// <summary>
		/// Every setter in this file returns the Axis handed back by the Java method. The C# side
		/// neither checks nor depends on it being this same instance.
		/// </summary>
		[Register ("setAutoGenerated", "(Z)Llecho/lib/hellocharts/model/Axis;", "GetSetAutoGenerated_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetAutoGenerated (bool isAutoGenerated)
		{
			const string __id = "setAutoGenerated.(Z)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (isAutoGenerated);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The field and handler names carry the Java parameter type, which keeps them apart from
		/// any other setFormatter signature.
		/// </summary>
		static Delegate cb_setFormatter_Llecho_lib_hellocharts_formatter_AxisValueFormatter_;
#pragma warning disable 0169
		static Delegate GetSetFormatter_Llecho_lib_hellocharts_formatter_AxisValueFormatter_Handler ()
		{
			if (cb_setFormatter_Llecho_lib_hellocharts_formatter_AxisValueFormatter_ == null)
				cb_setFormatter_Llecho_lib_hellocharts_formatter_AxisValueFormatter_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFormatter_Llecho_lib_hellocharts_formatter_AxisValueFormatter_);
			return cb_setFormatter_Llecho_lib_hellocharts_formatter_AxisValueFormatter_;
		}

		static IntPtr n_SetFormatter_Llecho_lib_hellocharts_formatter_AxisValueFormatter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_formatter)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// native_formatter belongs to the JNI caller, hence DoNotTransfer: the wrapper must
			// not delete a reference it does not own.
			global::NorriLio.HelloCharts.Formatters.IAxisValueFormatter formatter = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.IAxisValueFormatter> (native_formatter, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetFormatter (formatter));
		}
#pragma warning restore 0169

		[Register ("setFormatter", "(Llecho/lib/hellocharts/formatter/AxisValueFormatter;)Llecho/lib/hellocharts/model/Axis;", "GetSetFormatter_Llecho_lib_hellocharts_formatter_AxisValueFormatter_Handler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetFormatter (global::NorriLio.HelloCharts.Formatters.IAxisValueFormatter formatter)
		{
			const string __id = "setFormatter.(Llecho/lib/hellocharts/formatter/AxisValueFormatter;)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object means a formatter that does not derive from it
				// throws InvalidCastException here. A null formatter is sent to Java as a null
				// reference.
				__args [0] = new JniArgumentValue ((formatter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) formatter).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the formatter wrapper alive until Java has returned, so its handle stays
				// valid during the call.
				global::System.GC.KeepAlive (formatter);
			}
		}

		/// <summary>
		/// Callback plumbing for setHasLines.
		/// </summary>
		static Delegate cb_setHasLines_Z;
#pragma warning disable 0169
		static Delegate GetSetHasLines_ZHandler ()
		{
			if (cb_setHasLines_Z == null)
				cb_setHasLines_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetHasLines_Z);
			return cb_setHasLines_Z;
		}

		/// <summary>
		/// Passes Java's boolean to the managed SetHasLines and returns its Axis result to Java as
		/// a new local reference.
		/// </summary>
		static IntPtr n_SetHasLines_Z (IntPtr jnienv, IntPtr native__this, bool hasLines)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetHasLines (hasLines));
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends the flag to Java as a jboolean. Because no reference is created, the finally block
		/// has nothing to clean up.
		/// </summary>
		[Register ("setHasLines", "(Z)Llecho/lib/hellocharts/model/Axis;", "GetSetHasLines_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetHasLines (bool hasLines)
		{
			const string __id = "setHasLines.(Z)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (hasLines);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback plumbing for setHasSeparationLine.
		/// </summary>
		static Delegate cb_setHasSeparationLine_Z;
#pragma warning disable 0169
		static Delegate GetSetHasSeparationLine_ZHandler ()
		{
			if (cb_setHasSeparationLine_Z == null)
				cb_setHasSeparationLine_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetHasSeparationLine_Z);
			return cb_setHasSeparationLine_Z;
		}

		static IntPtr n_SetHasSeparationLine_Z (IntPtr jnienv, IntPtr native__this, bool hasSeparationLine)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetHasSeparationLine (hasSeparationLine));
		}
#pragma warning restore 0169

		/// <summary>
		/// Writes the value that HasSeparationLine later reads back from Java.
		/// </summary>
		[Register ("setHasSeparationLine", "(Z)Llecho/lib/hellocharts/model/Axis;", "GetSetHasSeparationLine_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetHasSeparationLine (bool hasSeparationLine)
		{
			const string __id = "setHasSeparationLine.(Z)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (hasSeparationLine);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback plumbing for setHasTiltedLabels.
		/// </summary>
		static Delegate cb_setHasTiltedLabels_Z;
#pragma warning disable 0169
		static Delegate GetSetHasTiltedLabels_ZHandler ()
		{
			if (cb_setHasTiltedLabels_Z == null)
				cb_setHasTiltedLabels_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetHasTiltedLabels_Z);
			return cb_setHasTiltedLabels_Z;
		}

		static IntPtr n_SetHasTiltedLabels_Z (IntPtr jnienv, IntPtr native__this, bool hasTiltedLabels)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetHasTiltedLabels (hasTiltedLabels));
		}
#pragma warning restore 0169

		/// <summary>
		/// Writes the value that HasTiltedLabels later reads back from Java.
		/// </summary>
		[Register ("setHasTiltedLabels", "(Z)Llecho/lib/hellocharts/model/Axis;", "GetSetHasTiltedLabels_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetHasTiltedLabels (bool hasTiltedLabels)
		{
			const string __id = "setHasTiltedLabels.(Z)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (hasTiltedLabels);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback plumbing for setInside.
		/// </summary>
		static Delegate cb_setInside_Z;
#pragma warning disable 0169
		static Delegate GetSetInside_ZHandler ()
		{
			if (cb_setInside_Z == null)
				cb_setInside_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetInside_Z);
			return cb_setInside_Z;
		}

		static IntPtr n_SetInside_Z (IntPtr jnienv, IntPtr native__this, bool isInside)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetInside (isInside));
		}
#pragma warning restore 0169

		/// <summary>
		/// Writes the value that IsInside later reads back from Java.
		/// </summary>
		[Register ("setInside", "(Z)Llecho/lib/hellocharts/model/Axis;", "GetSetInside_ZHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetInside (bool isInside)
		{
			const string __id = "setInside.(Z)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (isInside);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback plumbing for setLineColor; the Java int argument is passed to the managed
		/// override unchanged.
		/// </summary>
		static Delegate cb_setLineColor_I;
#pragma warning disable 0169
		static Delegate GetSetLineColor_IHandler ()
		{
			if (cb_setLineColor_I == null)
				cb_setLineColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetLineColor_I);
			return cb_setLineColor_I;
		}

		static IntPtr n_SetLineColor_I (IntPtr jnienv, IntPtr native__this, int lineColor)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetLineColor (lineColor));
		}
#pragma warning restore 0169

		/// <summary>
		/// The int is passed to Java as it is, so any 32-bit value, including a negative one,
		/// reaches Java without change.
		/// </summary>
		[Register ("setLineColor", "(I)Llecho/lib/hellocharts/model/Axis;", "GetSetLineColor_IHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetLineColor (int lineColor)
		{
			const string __id = "setLineColor.(I)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (lineColor);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback plumbing for setMaxLabelChars.
		/// </summary>
		static Delegate cb_setMaxLabelChars_I;
#pragma warning disable 0169
		static Delegate GetSetMaxLabelChars_IHandler ()
		{
			if (cb_setMaxLabelChars_I == null)
				cb_setMaxLabelChars_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetMaxLabelChars_I);
			return cb_setMaxLabelChars_I;
		}

		static IntPtr n_SetMaxLabelChars_I (IntPtr jnienv, IntPtr native__this, int maxLabelChars)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetMaxLabelChars (maxLabelChars));
		}
#pragma warning restore 0169

		/// <summary>
		/// No range check is done here. A value of 0 or below is passed to Java unchanged, and Java
		/// decides how to handle it.
		/// </summary>
		[Register ("setMaxLabelChars", "(I)Llecho/lib/hellocharts/model/Axis;", "GetSetMaxLabelChars_IHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetMaxLabelChars (int maxLabelChars)
		{
			const string __id = "setMaxLabelChars.(I)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (maxLabelChars);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback plumbing for setName; the Java string argument must be turned into a .NET
		/// string before the managed override runs.
		/// </summary>
		static Delegate cb_setName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetName_Ljava_lang_String_Handler ()
		{
			if (cb_setName_Ljava_lang_String_ == null)
				cb_setName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetName_Ljava_lang_String_);
			return cb_setName_Ljava_lang_String_;
		}

		static IntPtr n_SetName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer converts Java's string argument without deleting the
			// caller's reference.
			string name = global::Android.Runtime.JNIEnv.GetString (native_name, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetName (name));
		}
#pragma warning restore 0169

		[Register ("setName", "(Ljava/lang/String;)Llecho/lib/hellocharts/model/Axis;", "GetSetName_Ljava_lang_String_Handler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetName (string name)
		{
			const string __id = "setName.(Ljava/lang/String;)Llecho/lib/hellocharts/model/Axis;";
			// The name is turned into a Java string local reference before the try block and
			// deleted in finally, after Java has returned.
			var native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Callback plumbing for setTextColor.
		/// </summary>
		static Delegate cb_setTextColor_I;
#pragma warning disable 0169
		static Delegate GetSetTextColor_IHandler ()
		{
			if (cb_setTextColor_I == null)
				cb_setTextColor_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetTextColor_I);
			return cb_setTextColor_I;
		}

		static IntPtr n_SetTextColor_I (IntPtr jnienv, IntPtr native__this, int color)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetTextColor (color));
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends the color int to Java unchanged; TextColor reads it back the same way.
		/// </summary>
		[Register ("setTextColor", "(I)Llecho/lib/hellocharts/model/Axis;", "GetSetTextColor_IHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetTextColor (int color)
		{
			const string __id = "setTextColor.(I)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (color);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback plumbing for setTextSize.
		/// </summary>
		static Delegate cb_setTextSize_I;
#pragma warning disable 0169
		static Delegate GetSetTextSize_IHandler ()
		{
			if (cb_setTextSize_I == null)
				cb_setTextSize_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetTextSize_I);
			return cb_setTextSize_I;
		}

		static IntPtr n_SetTextSize_I (IntPtr jnienv, IntPtr native__this, int textSize)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetTextSize (textSize));
		}
#pragma warning restore 0169

		/// <summary>
		/// The int goes to Java as given, with no check against DefaultTextSizeSp or any range.
		/// </summary>
		[Register ("setTextSize", "(I)Llecho/lib/hellocharts/model/Axis;", "GetSetTextSize_IHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetTextSize (int textSize)
		{
			const string __id = "setTextSize.(I)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (textSize);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Callback plumbing for setTypeface; the Java Typeface argument is wrapped before the
		/// managed override runs.
		/// </summary>
		static Delegate cb_setTypeface_Landroid_graphics_Typeface_;
#pragma warning disable 0169
		static Delegate GetSetTypeface_Landroid_graphics_Typeface_Handler ()
		{
			if (cb_setTypeface_Landroid_graphics_Typeface_ == null)
				cb_setTypeface_Landroid_graphics_Typeface_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetTypeface_Landroid_graphics_Typeface_);
			return cb_setTypeface_Landroid_graphics_Typeface_;
		}

		static IntPtr n_SetTypeface_Landroid_graphics_Typeface_ (IntPtr jnienv, IntPtr native__this, IntPtr native_typeface)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Typeface argument is wrapped with DoNotTransfer because its reference still
			// belongs to the JNI caller.
			global::Android.Graphics.Typeface typeface = global::Java.Lang.Object.GetObject<global::Android.Graphics.Typeface> (native_typeface, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetTypeface (typeface));
		}
#pragma warning restore 0169

		[Register ("setTypeface", "(Landroid/graphics/Typeface;)Llecho/lib/hellocharts/model/Axis;", "GetSetTypeface_Landroid_graphics_Typeface_Handler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetTypeface (global::Android.Graphics.Typeface typeface)
		{
			const string __id = "setTypeface.(Landroid/graphics/Typeface;)Llecho/lib/hellocharts/model/Axis;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null typeface is sent to Java as a null reference, and the cast gives the
				// handle of a non-null one.
				__args [0] = new JniArgumentValue ((typeface == null) ? IntPtr.Zero : ((global::Java.Lang.Object) typeface).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (typeface);
			}
		}

		/// <summary>
		/// Callback plumbing for setValues; a list goes in both directions between Java and managed
		/// code.
		/// </summary>
		static Delegate cb_setValues_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetValues_Ljava_util_List_Handler ()
		{
			if (cb_setValues_Ljava_util_List_ == null)
				cb_setValues_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetValues_Ljava_util_List_);
			return cb_setValues_Ljava_util_List_;
		}

		static IntPtr n_SetValues_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_values)
		{
			global::NorriLio.HelloCharts.Models.Axis __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java list is wrapped without taking ownership, because the reference
			// belongs to the JNI caller.
			global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.AxisValue> values = global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.AxisValue>.FromJniHandle (native_values, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.SetValues (values));
		}
#pragma warning restore 0169

		[Register ("setValues", "(Ljava/util/List;)Llecho/lib/hellocharts/model/Axis;", "GetSetValues_Ljava_util_List_Handler")]
		public virtual unsafe global::NorriLio.HelloCharts.Models.Axis SetValues (global::System.Collections.Generic.IList<global::NorriLio.HelloCharts.Models.AxisValue> values)
		{
			const string __id = "setValues.(Ljava/util/List;)Llecho/lib/hellocharts/model/Axis;";
			// values is turned into a Java list local reference. That reference is released in
			// finally, and values is kept alive until the call returns.
			IntPtr native_values = global::Android.Runtime.JavaList<global::NorriLio.HelloCharts.Models.AxisValue>.ToLocalJniHandle (values);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_values);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.Axis> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_values);
				global::System.GC.KeepAlive (values);
			}
		}

	}
}
