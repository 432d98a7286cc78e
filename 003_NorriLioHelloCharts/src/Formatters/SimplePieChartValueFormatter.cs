/*
 * Wraps a Java pie-chart value formatter so managed code can create one, set its digit count,
 * decimal separator and prepended or appended text, and call formatChartValue, all through JNI.
 * Every member resolves its Java method through the shared static _members table, using a
 * name-and-signature key such as "getDecimalSeparator.()C". Managed-to-Java calls pack their
 * arguments into a stack-allocated JniArgumentValue array and invoke the Java method. Each static
 * n_ method handles the reverse direction, finding the managed instance for a Java handle and
 * calling its virtual member. Char arrays cross the boundary as copies, so both directions copy
 * them back after the call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters {
	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/formatter/SimplePieChartValueFormatter", DoNotGenerateAcw=true)]
	public class SimplePieChartValueFormatter : global::Java.Lang.Object, global::NorriLio.HelloCharts.Formatters.IPieChartValueFormatter {
		/// <summary>
		/// Holds the Java class name and the managed type for this wrapper. class_ref,
		/// JniPeerMembers, ThresholdClass, ThresholdType and every method ID lookup below all read
		/// from this one shared instance.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/formatter/SimplePieChartValueFormatter", typeof (SimplePieChartValueFormatter));
		/// <summary>
		/// Raw JNI handle of the Java class, taken from the peer type held in _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared table lets the Java.Lang.Object base dispatch calls through this
		/// class's cached method IDs.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the base which Java class and managed type this
		/// wrapper is bound to. For an instance of a managed subclass, the runtime type differs
		/// from this one, and the InvokeVirtual calls then dispatch to the Java method directly
		/// rather than virtually, so a managed override is not called again in a loop.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer states whether the
		/// wrapper takes ownership of javaReference.
		/// </summary>
		protected SimplePieChartValueFormatter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/constructor[@name='SimplePieChartValueFormatter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SimplePieChartValueFormatter ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be set when Java is constructing the object itself; returning
			// here avoids creating a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() rather than this class means a managed subclass gets its own Java
			// type instantiated, not the base Java class.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle must be set before FinishCreateInstance runs the Java constructor on
			// this, and TransferLocalRef hands ownership of the new local reference to the
			// wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/constructor[@name='SimplePieChartValueFormatter' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe SimplePieChartValueFormatter (int decimalDigitsNumber)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// One slot holds the int argument, for example 2, which is marshalled as a JNI int for
			// the "(I)V" constructor.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (decimalDigitsNumber);
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getDecimalDigitsNumber; it stays null until
		/// the handler method first runs.
		/// </summary>
		static Delegate cb_getDecimalDigitsNumber;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on DecimalDigitsNumber, so the runtime can find it when
		/// binding native methods for a managed subclass. It creates the delegate on its first call
		/// and returns the cached one on later calls.
		/// </summary>
		static Delegate GetGetDecimalDigitsNumberHandler ()
		{
			if (cb_getDecimalDigitsNumber == null)
				cb_getDecimalDigitsNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDecimalDigitsNumber);
			return cb_getDecimalDigitsNumber;
		}

		/// <summary>
		/// Java calls this for an overriding managed subclass. DoNotTransfer is used because Java
		/// keeps ownership of native__this for the duration of the call.
		/// </summary>
		static int n_GetDecimalDigitsNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DecimalDigitsNumber;
		}
#pragma warning restore 0169

		public virtual unsafe int DecimalDigitsNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/method[@name='getDecimalDigitsNumber' and count(parameter)=0]"
			[Register ("getDecimalDigitsNumber", "()I", "GetGetDecimalDigitsNumberHandler")]
			get {
				// The key joins the Java method name with its JNI signature; "()I" means no
				// arguments and an int result.
				const string __id = "getDecimalDigitsNumber.()I";
				try {
					// Passing null arguments fits the empty parameter list. The int comes back
					// unchanged from the Java getter.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for getDecimalSeparator callbacks, filled in on first use by the handler
		/// below.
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
		/// Recovers the managed wrapper and returns its DecimalSeparator, which may be an override,
		/// as a JNI char.
		/// </summary>
		static char n_GetDecimalSeparator (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DecimalSeparator;
		}
#pragma warning restore 0169

		public virtual unsafe char DecimalSeparator {
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/method[@name='getDecimalSeparator' and count(parameter)=0]"
			[Register ("getDecimalSeparator", "()C", "GetGetDecimalSeparatorHandler")]
			get {
				// "()C" is the JNI signature for a method with no parameters that returns a char.
				const string __id = "getDecimalSeparator.()C";
				try {
					return _members.InstanceMethods.InvokeVirtualCharMethod (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the formatChartValue callback, created once by the handler below.
		/// </summary>
		static Delegate cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_SliceValue_;
#pragma warning disable 0169
		static Delegate GetFormatChartValue_arrayCLlecho_lib_hellocharts_model_SliceValue_Handler ()
		{
			if (cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_SliceValue_ == null)
				cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_SliceValue_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int>) n_FormatChartValue_arrayCLlecho_lib_hellocharts_model_SliceValue_);
			return cb_formatChartValue_arrayCLlecho_lib_hellocharts_model_SliceValue_;
		}

		/// <summary>
		/// Java-to-managed formatChartValue takes a Java char array and a SliceValue handle and
		/// returns the int produced by the managed method.
		/// </summary>
		static int n_FormatChartValue_arrayCLlecho_lib_hellocharts_model_SliceValue_ (IntPtr jnienv, IntPtr native__this, IntPtr native_formattedValue, IntPtr native_value)
		{
			global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray makes a managed copy of the Java array, so writes made by the managed
			// formatter land only in that copy at first.
			char[] formattedValue = (char[]) JNIEnv.GetArray (native_formattedValue, JniHandleOwnership.DoNotTransfer, typeof (char));
			global::NorriLio.HelloCharts.Models.SliceValue value = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.SliceValue> (native_value, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.FormatChartValue (formattedValue, value);
			// Copying the managed buffer back into the Java array lets the Java caller see the
			// characters the managed override wrote.
			if (formattedValue != null)
				JNIEnv.CopyArray (formattedValue, native_formattedValue);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/method[@name='formatChartValue' and count(parameter)=2 and parameter[1][@type='char[]'] and parameter[2][@type='lecho.lib.hellocharts.model.SliceValue']]"
		[Register ("formatChartValue", "([CLlecho/lib/hellocharts/model/SliceValue;)I", "GetFormatChartValue_arrayCLlecho_lib_hellocharts_model_SliceValue_Handler")]
		public virtual unsafe int FormatChartValue (char[] formattedValue, global::NorriLio.HelloCharts.Models.SliceValue value)
		{
			// The signature key encodes a char array and a SliceValue parameter with an int
			// result.
			const string __id = "formatChartValue.([CLlecho/lib/hellocharts/model/SliceValue;)I";
			// Creates a Java copy of the managed buffer. With a 64-char buffer, Java gets a
			// 64-char array to write into.
			IntPtr native_formattedValue = JNIEnv.NewArray (formattedValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_formattedValue);
				// A null SliceValue is passed to Java as a null reference, IntPtr.Zero; otherwise
				// its existing handle is passed.
				__args [1] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				int __ret = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __ret;
			} finally {
				// The local array reference exists only when formattedValue was non-null, so the
				// copy-back and release happen only in that case.
				if (formattedValue != null) {
					// Copies the Java array's contents back into the caller's buffer, so
					// characters written by Java appear in formattedValue after the call returns.
					JNIEnv.CopyArray (native_formattedValue, formattedValue);
					// Frees the local reference right away instead of leaving it until the JNI
					// frame ends.
					JNIEnv.DeleteLocalRef (native_formattedValue);
				}
				// Keeps both managed objects alive until the Java call has finished, so value's
				// handle stays valid while Java uses it.
				global::System.GC.KeepAlive (formattedValue);
				global::System.GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Cached delegate for getAppendedText callbacks.
		/// </summary>
		static Delegate cb_getAppendedText;
#pragma warning disable 0169
		static Delegate GetGetAppendedTextHandler ()
		{
			if (cb_getAppendedText == null)
				cb_getAppendedText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAppendedText);
			return cb_getAppendedText;
		}

		static IntPtr n_GetAppendedText (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed override's char[] is copied into a new Java array, and that array's
			// reference is handed back to Java as the return value.
			return JNIEnv.NewArray (__this.GetAppendedText ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/method[@name='getAppendedText' and count(parameter)=0]"
		[Register ("getAppendedText", "()[C", "GetGetAppendedTextHandler")]
		public virtual unsafe char[] GetAppendedText ()
		{
			const string __id = "getAppendedText.()[C";
			try {
				// The Java getter returns a char array reference.
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets GetArray take ownership of the returned local reference
				// while it copies the contents into a managed char[].
				return (char[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (char));
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for getPrependedText callbacks.
		/// </summary>
		static Delegate cb_getPrependedText;
#pragma warning disable 0169
		static Delegate GetGetPrependedTextHandler ()
		{
			if (cb_getPrependedText == null)
				cb_getPrependedText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrependedText);
			return cb_getPrependedText;
		}

		static IntPtr n_GetPrependedText (IntPtr jnienv, IntPtr native__this)
		{
			global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same pattern as n_GetAppendedText: the managed result is copied into a new Java
			// array for the caller.
			return JNIEnv.NewArray (__this.GetPrependedText ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/method[@name='getPrependedText' and count(parameter)=0]"
		[Register ("getPrependedText", "()[C", "GetGetPrependedTextHandler")]
		public virtual unsafe char[] GetPrependedText ()
		{
			// "()[C" is a method with no parameters that returns a char array.
			const string __id = "getPrependedText.()[C";
			try {
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the Java array into a managed char[] and takes over the local
				// reference, as in GetAppendedText.
				return (char[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (char));
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for setAppendedText callbacks.
		/// </summary>
		static Delegate cb_setAppendedText_arrayC;
#pragma warning disable 0169
		static Delegate GetSetAppendedText_arrayCHandler ()
		{
			if (cb_setAppendedText_arrayC == null)
				cb_setAppendedText_arrayC = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAppendedText_arrayC);
			return cb_setAppendedText_arrayC;
		}

		static IntPtr n_SetAppendedText_arrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_appendedText)
		{
			global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Makes a managed copy of the Java argument before passing it to the managed override.
			char[] appendedText = (char[]) JNIEnv.GetArray (native_appendedText, JniHandleOwnership.DoNotTransfer, typeof (char));
			// ToLocalJniHandle turns the returned wrapper into a local JNI reference that Java can
			// receive as the method's result.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAppendedText (appendedText));
			// Copying back keeps any changes the override made to appendedText visible in the Java
			// array.
			if (appendedText != null)
				JNIEnv.CopyArray (appendedText, native_appendedText);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/method[@name='setAppendedText' and count(parameter)=1 and parameter[1][@type='char[]']]"
		[Register ("setAppendedText", "([C)Llecho/lib/hellocharts/formatter/SimplePieChartValueFormatter;", "GetSetAppendedText_arrayCHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter SetAppendedText (char[] appendedText)
		{
			// The JNI signature shows a char array argument and a SimplePieChartValueFormatter
			// result, which is what lets setters be chained.
			const string __id = "setAppendedText.([C)Llecho/lib/hellocharts/formatter/SimplePieChartValueFormatter;";
			// Java receives a copy of appendedText, not the managed array itself.
			IntPtr native_appendedText = JNIEnv.NewArray (appendedText);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_appendedText);
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetObject finds or creates the managed wrapper for the returned Java object.
				// This allows chains such as f.SetAppendedText(text).SetDecimalDigitsNumber(2).
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copies the Java-side array back and releases its local reference, only when a
				// non-null array was sent.
				if (appendedText != null) {
					JNIEnv.CopyArray (native_appendedText, appendedText);
					JNIEnv.DeleteLocalRef (native_appendedText);
				}
				global::System.GC.KeepAlive (appendedText);
			}
		}

		/// <summary>
		/// Cached delegate for setDecimalDigitsNumber callbacks.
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
		/// Java-to-managed setter: it forwards the int to the managed SetDecimalDigitsNumber and
		/// returns the resulting wrapper as a local reference.
		/// </summary>
		static IntPtr n_SetDecimalDigitsNumber_I (IntPtr jnienv, IntPtr native__this, int decimalDigitsNumber)
		{
			global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetDecimalDigitsNumber (decimalDigitsNumber));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/method[@name='setDecimalDigitsNumber' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDecimalDigitsNumber", "(I)Llecho/lib/hellocharts/formatter/SimplePieChartValueFormatter;", "GetSetDecimalDigitsNumber_IHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter SetDecimalDigitsNumber (int decimalDigitsNumber)
		{
			const string __id = "setDecimalDigitsNumber.(I)Llecho/lib/hellocharts/formatter/SimplePieChartValueFormatter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is passed unchanged as a JNI int; this wrapper adds no range check.
				__args [0] = new JniArgumentValue (decimalDigitsNumber);
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The setter returns a formatter object for chaining, wrapped here with ownership
				// of the returned local reference.
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for setDecimalSeparator callbacks.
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
		/// Forwards the JNI char, for example ',', to the managed SetDecimalSeparator and returns
		/// its result to Java as a local reference.
		/// </summary>
		static IntPtr n_SetDecimalSeparator_C (IntPtr jnienv, IntPtr native__this, char decimalSeparator)
		{
			global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetDecimalSeparator (decimalSeparator));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/method[@name='setDecimalSeparator' and count(parameter)=1 and parameter[1][@type='char']]"
		[Register ("setDecimalSeparator", "(C)Llecho/lib/hellocharts/formatter/SimplePieChartValueFormatter;", "GetSetDecimalSeparator_CHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter SetDecimalSeparator (char decimalSeparator)
		{
			const string __id = "setDecimalSeparator.(C)Llecho/lib/hellocharts/formatter/SimplePieChartValueFormatter;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The separator travels as a single JNI char; no string conversion takes place.
				__args [0] = new JniArgumentValue (decimalSeparator);
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for setPrependedText callbacks.
		/// </summary>
		static Delegate cb_setPrependedText_arrayC;
#pragma warning disable 0169
		static Delegate GetSetPrependedText_arrayCHandler ()
		{
			if (cb_setPrependedText_arrayC == null)
				cb_setPrependedText_arrayC = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPrependedText_arrayC);
			return cb_setPrependedText_arrayC;
		}

		static IntPtr n_SetPrependedText_arrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_prependedText)
		{
			global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Makes a managed copy of the Java array. The copy is written back below, after the
			// override returns.
			char[] prependedText = (char[]) JNIEnv.GetArray (native_prependedText, JniHandleOwnership.DoNotTransfer, typeof (char));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetPrependedText (prependedText));
			if (prependedText != null)
				JNIEnv.CopyArray (prependedText, native_prependedText);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='SimplePieChartValueFormatter']/method[@name='setPrependedText' and count(parameter)=1 and parameter[1][@type='char[]']]"
		[Register ("setPrependedText", "([C)Llecho/lib/hellocharts/formatter/SimplePieChartValueFormatter;", "GetSetPrependedText_arrayCHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter SetPrependedText (char[] prependedText)
		{
			const string __id = "setPrependedText.([C)Llecho/lib/hellocharts/formatter/SimplePieChartValueFormatter;";
			// Java receives its own copy of prependedText for the duration of the call.
			IntPtr native_prependedText = JNIEnv.NewArray (prependedText);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_prependedText);
				JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.SimplePieChartValueFormatter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// As in SetAppendedText: it copies the contents back and frees the local array
				// reference, only when a non-null array was sent.
				if (prependedText != null) {
					JNIEnv.CopyArray (native_prependedText, prependedText);
					JNIEnv.DeleteLocalRef (native_prependedText);
				}
				// Keeps the caller's array reachable until the Java call and copy-back are
				// complete.
				global::System.GC.KeepAlive (prependedText);
			}
		}

	}
}
