/*
 * Wraps a Java chart value formatter so C# code can call it and can override it. The members for
 * digits, separator, prefix/suffix text and value formatting forward to the Java method with the
 * matching registered signature, through the static _members table. The private static n_
 * callbacks carry calls the other way, so Java calls can reach a managed override. Each
 * Get…Handler method builds and caches the delegate for one callback. Char arrays cross the
 * boundary as copies: a Java array is created, the call is made, then its contents are copied back
 * and the local reference is released.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter", DoNotGenerateAcw=true)]
	public class SimpleLineChartValueFormatter : global::Java.Lang.Object, global::NorriLio.HelloCharts.Formatters.ILineChartValueFormatter {
		/// <summary>
		/// Gives the JNI handle of the Java class held by the shared _members table, the same value
		/// ThresholdClass reports.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base object this type's member table, so method lookups and calls made through
		/// the base resolve against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports, together with ThresholdType, the Java class and managed type this wrapper is
		/// bound to, which the base object consults when dispatching calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds a wrapper to a Java object that already exists; transfer decides whether this
		/// wrapper takes over the JNI reference or leaves it with the caller.
		/// </summary>
		protected SimpleLineChartValueFormatter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the single member table for the class, keyed by the Java class name and this
		/// managed type; it caches the method IDs looked up by the signature strings used
		/// throughout the file.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter", typeof (SimpleLineChartValueFormatter));


		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/constructor[@name='SimpleLineChartValueFormatter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SimpleLineChartValueFormatter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java peer is already attached, so a second Java instance is not
			// created for the same wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Signature for no arguments and a void return, which selects the parameterless Java
			// constructor.
			const string __id = "()V";
			try {
				// StartCreateInstance allocates the Java object for the runtime type, so a managed
				// subclass gets its own Java class rather than this one.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// The handle is attached here, before FinishCreateInstance, because that step runs
				// the Java constructor against this object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/constructor[@name='SimpleLineChartValueFormatter' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe SimpleLineChartValueFormatter (int decimalDigitsNumber) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the parameterless constructor, for when a Java peer already
			// exists.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Reserves one JNI argument slot on the stack, which only has to live for the
				// synchronous constructor call; decimalDigitsNumber is passed through without any
				// range check.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (decimalDigitsNumber);
				var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Holds the cached callback delegate; it stays null until the handler method is first
		/// asked for it.
		/// </summary>
		static Delegate cb_getDecimalDigitsNumber;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the DecimalDigitsNumber getter, this supplies the
		/// delegate that routes Java calls of getDecimalDigitsNumber to n_GetDecimalDigitsNumber.
		/// It builds the delegate once and returns the cached one afterwards.
		/// </summary>
		static Delegate GetGetDecimalDigitsNumberHandler ()
		{
			if (cb_getDecimalDigitsNumber == null)
				cb_getDecimalDigitsNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDecimalDigitsNumber);
			return cb_getDecimalDigitsNumber;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/method[@name='getDecimalDigitsNumber' and count(parameter)=0]"
		public virtual unsafe int DecimalDigitsNumber {
			// Ties the getter to the Java method name, its "()I" signature and the handler that
			// supplies the reverse callback.
			[Register ("getDecimalDigitsNumber", "()I", "GetGetDecimalDigitsNumberHandler")]
			get {
				const string __id = "getDecimalDigitsNumber.()I";
				try {
					// The call is made virtually, so an override on the Java side is the one that
					// runs; the int comes back as Java returned it.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Java-to-managed entry point. It looks up the wrapper for native__this without taking
		/// ownership, because the reference belongs to the JNI call, then reads the property, which
		/// may be a managed override.
		/// </summary>
		private static int n_GetDecimalDigitsNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DecimalDigitsNumber;
		}

		/// <summary>
		/// Holds the cached delegate for the getDecimalSeparator callback, built on first request.
		/// </summary>
		static Delegate cb_getDecimalSeparator;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate registered for getDecimalSeparator; it follows the same
		/// build-once-then-cache pattern as the digits handler.
		/// </summary>
		static Delegate GetGetDecimalSeparatorHandler ()
		{
			if (cb_getDecimalSeparator == null)
				cb_getDecimalSeparator = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, char>) n_GetDecimalSeparator);
			return cb_getDecimalSeparator;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/method[@name='getDecimalSeparator' and count(parameter)=0]"
		public virtual unsafe char DecimalSeparator {
			[Register ("getDecimalSeparator", "()C", "GetGetDecimalSeparatorHandler")]
			get {
				const string __id = "getDecimalSeparator.()C";
				try {
					// The "()C" signature returns a single UTF-16 char, which maps directly onto a
					// C# char.
					var __rm = _members.InstanceMethods.InvokeVirtualCharMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Lets Java reach a managed override of DecimalSeparator by finding the wrapper for
		/// native__this and reading the property.
		/// </summary>
		private static char n_GetDecimalSeparator (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DecimalSeparator;
		}

		/// <summary>
		/// Holds the cached delegate for the formatChartValue callback; the long name encodes the
		/// Java parameter types char[] and PointValue.
		/// </summary>
		static Delegate cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_PointValue_;
#pragma warning disable 0169
		static Delegate GetFormatChartValue_arrayCLlecho_lib_hellocharts_model_PointValue_Handler ()
		{
			if (cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_PointValue_ == null)
				cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_PointValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatChartValue_arrayCLlecho_lib_hellocharts_model_PointValue_);
			return cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_PointValue_;
		}

		/// <summary>
		/// Handles a Java call into a managed FormatChartValue. The Java buffer is copied into a
		/// managed char[] and the point is wrapped without taking ownership. After the call, the
		/// managed buffer is written back into the Java array, because the caller reads its result
		/// from its own array. The copy-back is skipped when the array came out null; the int
		/// result passes through unchanged.
		/// </summary>
		private static int n_FormatChartValue_arrayCLlecho_lib_hellocharts_model_PointValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_formattedValue, IntPtr native_value)
		{
			global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] formattedValue = (char[]) JNIEnv.GetArray (native_formattedValue, JniHandleOwnership.DoNotTransfer, typeof (char));
			global::NorriLio.HelloCharts.Models.PointValue value = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.PointValue> (native_value, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.FormatChartValue (formattedValue, value);
			if (formattedValue != null)
				JNIEnv.CopyArray (formattedValue, native_formattedValue);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/method[@name='formatChartValue' and count(parameter)=2 and parameter[1][@type='char[]'] and parameter[2][@type='lecho.lib.hellocharts.model.PointValue']]"
		[Register ("formatChartValue", "([CLlecho/lib/hellocharts/model/PointValue;)I", "GetFormatChartValue_arrayCLlecho_lib_hellocharts_model_PointValue_Handler")]
		public virtual unsafe int FormatChartValue (char[] formattedValue, global::NorriLio.HelloCharts.Models.PointValue value)
		{
			// Makes a Java copy of the caller's buffer, so the Java method can write into it.
			IntPtr native_formattedValue = JNIEnv.NewArray (formattedValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_formattedValue);
				// A null point value is sent as a null Java reference rather than being
				// dereferenced.
				__args [1] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("formatChartValue.([CLlecho/lib/hellocharts/model/PointValue;)I", this, __args);
				return __rm;
			} finally {
				// Copies what the Java formatter wrote back into the caller's managed array before
				// releasing the local reference. Without this step the formatted characters would
				// stay only in the temporary Java array.
				if (formattedValue != null) {
					JNIEnv.CopyArray (native_formattedValue, formattedValue);
					JNIEnv.DeleteLocalRef (native_formattedValue);
				}
				// Keeps both arguments reachable until the Java call has returned, so the wrapper
				// behind value is not collected while Java still uses its handle.
				GC.KeepAlive (formattedValue);
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Holds the cached delegate for the getAppendedText callback.
		/// </summary>
		static Delegate cb_getAppendedText;
#pragma warning disable 0169
		static Delegate GetGetAppendedTextHandler ()
		{
			if (cb_getAppendedText == null)
				cb_getAppendedText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAppendedText);
			return cb_getAppendedText;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/method[@name='getAppendedText' and count(parameter)=0]"
		[Register ("getAppendedText", "()[C", "GetGetAppendedTextHandler")]
		public virtual unsafe char[] GetAppendedText ()
		{
			const string __id = "getAppendedText.()[C";
			try {
				// Fetches the Java char array as an object reference; the next line turns it into
				// a managed array.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetArray copies the Java array into a new managed char[] and releases the local
				// reference (TransferLocalRef). Changing the returned array therefore does not
				// change the formatter.
				return (char[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (char));
			} finally {
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Converts the managed override's result into a new Java array and returns it to the Java
		/// caller as a local reference.
		/// </summary>
		private static IntPtr n_GetAppendedText (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetAppendedText ());
		}

		/// <summary>
		/// Holds the cached delegate for the getPrependedText callback.
		/// </summary>
		static Delegate cb_getPrependedText;
#pragma warning disable 0169
		static Delegate GetGetPrependedTextHandler ()
		{
			if (cb_getPrependedText == null)
				cb_getPrependedText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrependedText);
			return cb_getPrependedText;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/method[@name='getPrependedText' and count(parameter)=0]"
		[Register ("getPrependedText", "()[C", "GetGetPrependedTextHandler")]
		public virtual unsafe char[] GetPrependedText ()
		{
			const string __id = "getPrependedText.()[C";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// As with the appended text, the caller receives a managed copy of the Java array,
				// and the local reference is released here.
				return (char[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (char));
			} finally {
			}
		}
#pragma warning restore 0169

		/// <summary>
		/// Mirrors n_GetAppendedText for the prepended text: the managed result is copied into a
		/// fresh Java array.
		/// </summary>
		private static IntPtr n_GetPrependedText (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray (__this.GetPrependedText ());
		}

		/// <summary>
		/// Holds the cached delegate for the setAppendedText callback.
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
		/// Copies the Java argument into a managed array and calls the possibly overridden setter.
		/// The returned wrapper is converted to a local JNI handle for Java. The managed array is
		/// then copied back, so any change the override made to it reaches the Java array.
		/// </summary>
		private static IntPtr n_SetAppendedText_arrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_appendedText)
		{
			global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] appendedText = (char[]) JNIEnv.GetArray (native_appendedText, JniHandleOwnership.DoNotTransfer, typeof (char));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAppendedText (appendedText));
			if (appendedText != null)
				JNIEnv.CopyArray (appendedText, native_appendedText);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/method[@name='setAppendedText' and count(parameter)=1 and parameter[1][@type='char[]']]"
		[Register ("setAppendedText", "([C)Llecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter;", "GetSetAppendedText_arrayCHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter SetAppendedText (char[] appendedText)
		{
			// Passes a Java copy of appendedText to the call; the finally block copies its
			// contents back into the caller's array and deletes the local reference.
			IntPtr native_appendedText = JNIEnv.NewArray (appendedText);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_appendedText);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setAppendedText.([C)Llecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter;", this, __args);
				// Wraps whatever object Java returns as a SimpleLineChartValueFormatter, taking
				// over its local reference, so calls can be chained on the result.
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (appendedText != null) {
					JNIEnv.CopyArray (native_appendedText, appendedText);
					JNIEnv.DeleteLocalRef (native_appendedText);
				}
				GC.KeepAlive (appendedText);
			}
		}

		/// <summary>
		/// Holds the cached delegate for the setDecimalDigitsNumber callback.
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
		/// Forwards a Java call to the managed setter and hands the returned wrapper back to Java
		/// as a local handle.
		/// </summary>
		private static IntPtr n_SetDecimalDigitsNumber_I (IntPtr jnienv, IntPtr native__this, int decimalDigitsNumber)
		{
			global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetDecimalDigitsNumber (decimalDigitsNumber));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/method[@name='setDecimalDigitsNumber' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDecimalDigitsNumber", "(I)Llecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter;", "GetSetDecimalDigitsNumber_IHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter SetDecimalDigitsNumber (int decimalDigitsNumber)
		{
			const string __id = "setDecimalDigitsNumber.(I)Llecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (decimalDigitsNumber);
				// The int goes to Java unchanged, and any validation is left to the Java method;
				// the returned object is wrapped like the other setters' results.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Holds the cached delegate for the setDecimalSeparator callback.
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
		/// Reverse path for the separator setter; the char argument arrives by value, so nothing
		/// needs copying back.
		/// </summary>
		private static IntPtr n_SetDecimalSeparator_C (IntPtr jnienv, IntPtr native__this, char decimalSeparator)
		{
			global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetDecimalSeparator (decimalSeparator));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/method[@name='setDecimalSeparator' and count(parameter)=1 and parameter[1][@type='char']]"
		[Register ("setDecimalSeparator", "(C)Llecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter;", "GetSetDecimalSeparator_CHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter SetDecimalSeparator (char decimalSeparator)
		{
			const string __id = "setDecimalSeparator.(C)Llecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (decimalSeparator);
				// Sends the separator as a single JNI char and wraps the returned formatter object
				// for chaining.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Holds the cached delegate for the setPrependedText callback.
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
		/// Same array round trip as n_SetAppendedText: Java array to managed copy, setter call,
		/// result handle out, contents copied back.
		/// </summary>
		private static IntPtr n_SetPrependedText_arrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_prependedText)
		{
			global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] prependedText = (char[]) JNIEnv.GetArray (native_prependedText, JniHandleOwnership.DoNotTransfer, typeof (char));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetPrependedText (prependedText));
			if (prependedText != null)
				JNIEnv.CopyArray (prependedText, native_prependedText);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimpleLineChartValueFormatter']/method[@name='setPrependedText' and count(parameter)=1 and parameter[1][@type='char[]']]"
		[Register ("setPrependedText", "([C)Llecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter;", "GetSetPrependedText_arrayCHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter SetPrependedText (char[] prependedText)
		{
			// Creates the Java array for prependedText; the copy-back and local-reference cleanup
			// in finally run only when the caller passed a non-null array.
			IntPtr native_prependedText = JNIEnv.NewArray (prependedText);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_prependedText);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setPrependedText.([C)Llecho/lib/hellocharts/formatter/SimpleLineChartValueFormatter;", this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimpleLineChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (prependedText != null) {
					JNIEnv.CopyArray (native_prependedText, prependedText);
					JNIEnv.DeleteLocalRef (native_prependedText);
				}
				GC.KeepAlive (prependedText);
			}
		}

	}
}
