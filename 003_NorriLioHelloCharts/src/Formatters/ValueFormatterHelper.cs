/*
 * Exposes a Java formatter class to C#, so managed code can call it and managed subclasses can
 * override it. Each public member forwards to the Java method of the same name through the shared
 * _members table. Char buffers are copied into fresh Java arrays before each call and copied back
 * afterwards, so edits the Java side makes in place reach the caller. The reverse path runs the
 * other way: when Java invokes a method registered with a handler name, a static n_ method finds
 * the managed peer and calls its virtual member, so a C# override runs in place of the Java code.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Formatters
{
	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/formatter/ValueFormatterHelper", DoNotGenerateAcw=true)]
	public class ValueFormatterHelper : global::Java.Lang.Object {

		/// <summary>
		/// Raw JNI handle of the Java class, read from the same peer-type table that every call in
		/// this class goes through.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/field[@name='DEFAULT_DIGITS_NUMBER']"
		[Register ("DEFAULT_DIGITS_NUMBER")]
		public const int DefaultDigitsNumber = (int) 0;

		/// <summary>
		/// All instance calls below resolve their Java methods through this one table, keyed by
		/// strings of the form "name.signature".
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base object compares the runtime type against this class handle and ThresholdType to
		/// tell a plain wrapper from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Pairs with ThresholdClass: the managed type that corresponds exactly to the Java class,
		/// as opposed to a user subclass of it.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		protected ValueFormatterHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/constructor[@name='ValueFormatterHelper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ValueFormatterHelper () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle may already be attached before this body runs; returning early then keeps a
			// second Java object from being created for the same wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passes the runtime type, not typeof(ValueFormatterHelper), so a managed subclass
			// gets a Java object of its own counterpart class and its overrides can be reached
			// from Java.
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// Attaching the handle between the start and finish steps ties the Java object to this
			// wrapper before the "()V" constructor completes. TransferLocalRef hands ownership of
			// the local reference to the wrapper, so it is not deleted here.
			SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same no-argument signature passed to
			// StartCreateInstance; the two signature strings have to match.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Caches the callback delegate once it is built. Native code keeps using the registered
		/// function, so the delegate has to stay reachable, and this static field holds the
		/// reference that does that.
		/// </summary>
		static Delegate cb_getDecimalDigitsNumber;
#pragma warning disable 0169
		/// <summary>
		/// Its name is the third argument of the Register attribute on DecimalDigitsNumber. The
		/// runtime calls it when a managed subclass needs the Java method routed to
		/// n_GetDecimalDigitsNumber, and the delegate is built only on the first request.
		/// </summary>
		static Delegate GetGetDecimalDigitsNumberHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the static method so that a managed exception
			// thrown during the callback is caught at the boundary and does not unwind into the
			// Java frame.
			if (cb_getDecimalDigitsNumber == null)
				cb_getDecimalDigitsNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDecimalDigitsNumber);
			return cb_getDecimalDigitsNumber;
		}

		/// <summary>
		/// Entry point from Java: jnienv is the calling thread's environment and native__this is
		/// the Java object, which is mapped back to its managed peer.
		/// </summary>
		static int n_GetDecimalDigitsNumber (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the reference belongs to the Java caller. The virtual
			// property is read, so a subclass override supplies the value Java receives.
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DecimalDigitsNumber;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only view of the Java getter; no setter is declared here. Changing the value goes
		/// through SetDecimalDigitsNumber, which returns the helper for chaining.
		/// </summary>
		public virtual unsafe int DecimalDigitsNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='getDecimalDigitsNumber' and count(parameter)=0]"
			[Register ("getDecimalDigitsNumber", "()I", "GetGetDecimalDigitsNumberHandler")]
			get {
				// The lookup key joins the Java name and the JNI descriptor "()I" (no arguments,
				// returns int). A typo here fails at call time, not at compile time.
				const string __id = "getDecimalDigitsNumber.()I";
				// Dispatches virtually when this object is exactly a ValueFormatterHelper, and
				// non-virtually on the Java class when it is a subclass. That way an override that
				// calls base reaches the Java code instead of calling back into itself.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Same caching pattern as cb_getDecimalDigitsNumber, here for the separator getter.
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
		/// A JNI char and a C# char are both single UTF-16 code units, so the value passes through
		/// unchanged.
		/// </summary>
		static char n_GetDecimalSeparator (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DecimalSeparator;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the separator the Java object currently holds, whether it came from
		/// SetDecimalSeparator or from DetermineDecimalSeparator.
		/// </summary>
		public virtual unsafe char DecimalSeparator {
			// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='getDecimalSeparator' and count(parameter)=0]"
			[Register ("getDecimalSeparator", "()C", "GetGetDecimalSeparatorHandler")]
			get {
				const string __id = "getDecimalSeparator.()C";
				// "()C" means no arguments and a char result, so the char-typed invoke is used.
				return _members.InstanceMethods.InvokeVirtualCharMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Delegate cache for the appendText callback, kept alive in the same way as the others.
		/// </summary>
		static Delegate cb_appendText_arrayC;
#pragma warning disable 0169
		static Delegate GetAppendText_arrayCHandler ()
		{
			if (cb_appendText_arrayC == null)
				cb_appendText_arrayC = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AppendText_arrayC);
			return cb_appendText_arrayC;
		}

		/// <summary>
		/// native_formattedValue is a Java char array. The managed override cannot see it directly,
		/// so it gets a copy.
		/// </summary>
		static void n_AppendText_arrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_formattedValue)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray builds a new managed char[] holding the Java array's contents; the Java
			// array itself stays owned by the caller.
			char[] __arg0 = (char[]) JNIEnv.GetArray (native_formattedValue, JniHandleOwnership.DoNotTransfer, typeof (char));
			__this.AppendText (__arg0);
			// Copies the override's edits back into the Java array; without this, text written
			// into the buffer by managed code would never reach Java. A null Java array maps to a
			// null copy, and nothing is written back.
			if (__arg0 != null)
				JNIEnv.CopyArray (__arg0, native_formattedValue);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='appendText' and count(parameter)=1 and parameter[1][@type='char[]']]"
		[Register ("appendText", "([C)V", "GetAppendText_arrayCHandler")]
		public virtual unsafe void AppendText (char[] formattedValue)
		{
			// Java cannot address managed memory, so the buffer is duplicated into a new Java char
			// array for the duration of the call.
			IntPtr native_formattedValue = JNIEnv.NewArray (formattedValue);
			try {
				// The argument block lives on the stack and holds one slot for each parameter, in
				// descriptor order "([C)V".
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_formattedValue);
				const string __id = "appendText.([C)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The copy-back and cleanup run in finally, so they also happen when the Java call
				// throws. The buffer then still reflects whatever the Java side had written.
				if (formattedValue != null) {
					// The Java method fills the array it receives, and this copy carries that
					// content back into the caller's formattedValue.
					JNIEnv.CopyArray (native_formattedValue, formattedValue);
					// Releases the temporary local reference at once. Local reference slots are
					// limited, and repeated formatting calls would otherwise pile them up until
					// the calling frame returns.
					JNIEnv.DeleteLocalRef (native_formattedValue);
					// Keeps the managed array reachable until the copy-back has finished.
					GC.KeepAlive (formattedValue);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the determineDecimalSeparator callback.
		/// </summary>
		static Delegate cb_determineDecimalSeparator;
#pragma warning disable 0169
		static Delegate GetDetermineDecimalSeparatorHandler ()
		{
			if (cb_determineDecimalSeparator == null)
				cb_determineDecimalSeparator = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DetermineDecimalSeparator);
			return cb_determineDecimalSeparator;
		}

		/// <summary>
		/// Has no arguments and no result: it only routes Java's call to the managed virtual, which
		/// a subclass may override.
		/// </summary>
		static void n_DetermineDecimalSeparator (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DetermineDecimalSeparator ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='determineDecimalSeparator' and count(parameter)=0]"
		[Register ("determineDecimalSeparator", "()V", "GetDetermineDecimalSeparatorHandler")]
		public virtual unsafe void DetermineDecimalSeparator ()
		{
			// "()V" means no arguments and no result. Any effect shows up later through
			// DecimalSeparator.
			const string __id = "determineDecimalSeparator.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Delegate cache for the three-argument formatFloatValue callback, named after its
		/// descriptor parts: char array, float, int.
		/// </summary>
		static Delegate cb_formatFloatValue_arrayCFI;
#pragma warning disable 0169
		static Delegate GetFormatFloatValue_arrayCFIHandler ()
		{
			if (cb_formatFloatValue_arrayCFI == null)
				cb_formatFloatValue_arrayCFI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, int, int>) n_FormatFloatValue_arrayCFI);
			return cb_formatFloatValue_arrayCFI;
		}

		/// <summary>
		/// value and decimalDigitsNumber arrive as plain JNI primitives; only the buffer needs
		/// converting.
		/// </summary>
		static int n_FormatFloatValue_arrayCFI (IntPtr jnienv, IntPtr native__this, IntPtr native_formattedValue, float value, int decimalDigitsNumber)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] __arg0 = (char[]) JNIEnv.GetArray (native_formattedValue, JniHandleOwnership.DoNotTransfer, typeof (char));
			// The managed override's int result is handed back to Java unchanged, after the buffer
			// has been synchronised.
			int __ret = __this.FormatFloatValue (__arg0, value, decimalDigitsNumber);
			if (__arg0 != null)
				JNIEnv.CopyArray (__arg0, native_formattedValue);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='formatFloatValue' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='float'] and parameter[3][@type='int']]"
		[Register ("formatFloatValue", "([CFI)I", "GetFormatFloatValue_arrayCFIHandler")]
		public virtual unsafe int FormatFloatValue (char[] formattedValue, float value, int decimalDigitsNumber)
		{
			// The Java method writes into this copy. The caller's array length bounds what the
			// Java code has room to write.
			IntPtr native_formattedValue = JNIEnv.NewArray (formattedValue);
			try {
				// Three slots, in the order of "([CFI)I": the buffer, the float value, then the
				// int digit count.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_formattedValue);
				__args [1] = new JniArgumentValue (value);
				__args [2] = new JniArgumentValue (decimalDigitsNumber);
				const string __id = "formatFloatValue.([CFI)I";
				// Returns whatever int the Java method produces; this wrapper does not interpret
				// it.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// The copy-back runs even when the return statement above has already produced its
				// value, because finally executes before control leaves the method.
				if (formattedValue != null) {
					JNIEnv.CopyArray (native_formattedValue, formattedValue);
					JNIEnv.DeleteLocalRef (native_formattedValue);
				}
				// Unlike AppendText, this KeepAlive sits outside the null check and runs on every
				// path.
				GC.KeepAlive (formattedValue);
			}
		}

		/// <summary>
		/// Delegate cache for the overload whose descriptor is char array, float, char array.
		/// </summary>
		static Delegate cb_formatFloatValueWithPrependedAndAppendedText_arrayCFarrayC;
#pragma warning disable 0169
		static Delegate GetFormatFloatValueWithPrependedAndAppendedText_arrayCFarrayCHandler ()
		{
			if (cb_formatFloatValueWithPrependedAndAppendedText_arrayCFarrayC == null)
				cb_formatFloatValueWithPrependedAndAppendedText_arrayCFarrayC = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, IntPtr, int>) n_FormatFloatValueWithPrependedAndAppendedText_arrayCFarrayC);
			return cb_formatFloatValueWithPrependedAndAppendedText_arrayCFarrayC;
		}

		/// <summary>
		/// Both arrays arrive as Java references and are converted one at a time, because each can
		/// be null on its own.
		/// </summary>
		static int n_FormatFloatValueWithPrependedAndAppendedText_arrayCFarrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_formattedValue, float value, IntPtr native_label)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] __arg0 = (char[]) JNIEnv.GetArray (native_formattedValue, JniHandleOwnership.DoNotTransfer, typeof (char));
			// The label gets its own managed copy, which the override receives as its third
			// argument.
			char[] __arg2 = (char[]) JNIEnv.GetArray (native_label, JniHandleOwnership.DoNotTransfer, typeof (char));
			int __ret = __this.FormatFloatValueWithPrependedAndAppendedText (__arg0, value, __arg2);
			if (__arg0 != null)
				JNIEnv.CopyArray (__arg0, native_formattedValue);
			// The label is copied back as well, so an override that changes the label text in
			// place also updates the Java array.
			if (__arg2 != null)
				JNIEnv.CopyArray (__arg2, native_label);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='formatFloatValueWithPrependedAndAppendedText' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='float'] and parameter[3][@type='char[]']]"
		[Register ("formatFloatValueWithPrependedAndAppendedText", "([CF[C)I", "GetFormatFloatValueWithPrependedAndAppendedText_arrayCFarrayCHandler")]
		public virtual unsafe int FormatFloatValueWithPrependedAndAppendedText (char[] formattedValue, float value, char[] label)
		{
			// Two temporary Java arrays are created, one per managed array argument. Each is
			// released separately in finally.
			IntPtr native_formattedValue = JNIEnv.NewArray (formattedValue);
			// Created before try, so a failure while creating either array skips the finally
			// cleanup.
			IntPtr native_label = JNIEnv.NewArray (label);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_formattedValue);
				__args [1] = new JniArgumentValue (value);
				__args [2] = new JniArgumentValue (native_label);
				const string __id = "formatFloatValueWithPrependedAndAppendedText.([CF[C)I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				// Each array is copied back and released on its own non-null check, so a null
				// label does not stop the buffer from being written back.
				if (formattedValue != null) {
					JNIEnv.CopyArray (native_formattedValue, formattedValue);
					JNIEnv.DeleteLocalRef (native_formattedValue);
				}
				// The label is copied back too, for symmetry with the callback path, even though
				// the method is named for formatting a value.
				if (label != null) {
					JNIEnv.CopyArray (native_label, label);
					JNIEnv.DeleteLocalRef (native_label);
				}
				// Both managed arrays stay reachable until both copy-backs are done.
				GC.KeepAlive (formattedValue);
				GC.KeepAlive (label);
			}
		}

		/// <summary>
		/// Delegate cache for the overload that takes an int where the other overload takes a label
		/// array.
		/// </summary>
		static Delegate cb_formatFloatValueWithPrependedAndAppendedText_arrayCFI;
#pragma warning disable 0169
		static Delegate GetFormatFloatValueWithPrependedAndAppendedText_arrayCFIHandler ()
		{
			if (cb_formatFloatValueWithPrependedAndAppendedText_arrayCFI == null)
				cb_formatFloatValueWithPrependedAndAppendedText_arrayCFI = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, int, int>) n_FormatFloatValueWithPrependedAndAppendedText_arrayCFI);
			return cb_formatFloatValueWithPrependedAndAppendedText_arrayCFI;
		}

		/// <summary>
		/// The three overloads share one Java name. Each has its own callback, told apart by
		/// descriptor: "([CF[C)I", "([CFI)I" and "([CFI[C)I".
		/// </summary>
		static int n_FormatFloatValueWithPrependedAndAppendedText_arrayCFI (IntPtr jnienv, IntPtr native__this, IntPtr native_formattedValue, float value, int defaultDigitsNumber)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] __arg0 = (char[]) JNIEnv.GetArray (native_formattedValue, JniHandleOwnership.DoNotTransfer, typeof (char));
			// Overload resolution on the int argument selects the managed three-parameter int
			// version here, not the label version.
			int __ret = __this.FormatFloatValueWithPrependedAndAppendedText (__arg0, value, defaultDigitsNumber);
			if (__arg0 != null)
				JNIEnv.CopyArray (__arg0, native_formattedValue);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='formatFloatValueWithPrependedAndAppendedText' and count(parameter)=3 and parameter[1][@type='char[]'] and parameter[2][@type='float'] and parameter[3][@type='int']]"
		[Register ("formatFloatValueWithPrependedAndAppendedText", "([CFI)I", "GetFormatFloatValueWithPrependedAndAppendedText_arrayCFIHandler")]
		public virtual unsafe int FormatFloatValueWithPrependedAndAppendedText (char[] formattedValue, float value, int defaultDigitsNumber)
		{
			// Only one array argument here, so only one temporary Java array needs cleanup.
			IntPtr native_formattedValue = JNIEnv.NewArray (formattedValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_formattedValue);
				__args [1] = new JniArgumentValue (value);
				__args [2] = new JniArgumentValue (defaultDigitsNumber);
				// Method lookup goes by this exact descriptor; the name alone would be ambiguous
				// among the three overloads.
				const string __id = "formatFloatValueWithPrependedAndAppendedText.([CFI)I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				if (formattedValue != null) {
					JNIEnv.CopyArray (native_formattedValue, formattedValue);
					JNIEnv.DeleteLocalRef (native_formattedValue);
				}
				GC.KeepAlive (formattedValue);
			}
		}

		/// <summary>
		/// Delegate cache for the four-argument overload, which takes both a digit count and a
		/// label.
		/// </summary>
		static Delegate cb_formatFloatValueWithPrependedAndAppendedText_arrayCFIarrayC;
#pragma warning disable 0169
		static Delegate GetFormatFloatValueWithPrependedAndAppendedText_arrayCFIarrayCHandler ()
		{
			if (cb_formatFloatValueWithPrependedAndAppendedText_arrayCFIarrayC == null)
				cb_formatFloatValueWithPrependedAndAppendedText_arrayCFIarrayC = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, float, int, IntPtr, int>) n_FormatFloatValueWithPrependedAndAppendedText_arrayCFIarrayC);
			return cb_formatFloatValueWithPrependedAndAppendedText_arrayCFIarrayC;
		}

		/// <summary>
		/// Parameter order on this path matches the descriptor "([CFI[C)I": buffer, value, digit
		/// count, label.
		/// </summary>
		static int n_FormatFloatValueWithPrependedAndAppendedText_arrayCFIarrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_formattedValue, float value, int defaultDigitsNumber, IntPtr native_label)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] __arg0 = (char[]) JNIEnv.GetArray (native_formattedValue, JniHandleOwnership.DoNotTransfer, typeof (char));
			char[] __arg3 = (char[]) JNIEnv.GetArray (native_label, JniHandleOwnership.DoNotTransfer, typeof (char));
			// Both arrays have been converted beforehand; each is written back afterwards only
			// when its managed copy is non-null.
			int __ret = __this.FormatFloatValueWithPrependedAndAppendedText (__arg0, value, defaultDigitsNumber, __arg3);
			if (__arg0 != null)
				JNIEnv.CopyArray (__arg0, native_formattedValue);
			if (__arg3 != null)
				JNIEnv.CopyArray (__arg3, native_label);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='formatFloatValueWithPrependedAndAppendedText' and count(parameter)=4 and parameter[1][@type='char[]'] and parameter[2][@type='float'] and parameter[3][@type='int'] and parameter[4][@type='char[]']]"
		[Register ("formatFloatValueWithPrependedAndAppendedText", "([CFI[C)I", "GetFormatFloatValueWithPrependedAndAppendedText_arrayCFIarrayCHandler")]
		public virtual unsafe int FormatFloatValueWithPrependedAndAppendedText (char[] formattedValue, float value, int defaultDigitsNumber, char[] label)
		{
			// Same lifecycle as the three-argument label overload: two temporary arrays, each
			// released on its own.
			IntPtr native_formattedValue = JNIEnv.NewArray (formattedValue);
			IntPtr native_label = JNIEnv.NewArray (label);
			try {
				// Four slots. Reading the descriptor "([CFI[C)I" in order gives char[], float,
				// int, char[], with an int result after the parenthesis.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_formattedValue);
				__args [1] = new JniArgumentValue (value);
				__args [2] = new JniArgumentValue (defaultDigitsNumber);
				__args [3] = new JniArgumentValue (native_label);
				// Lookup key for the four-parameter Java method; it differs from the other
				// overloads only in its descriptor.
				const string __id = "formatFloatValueWithPrependedAndAppendedText.([CFI[C)I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				return __rm;
			} finally {
				if (formattedValue != null) {
					JNIEnv.CopyArray (native_formattedValue, formattedValue);
					JNIEnv.DeleteLocalRef (native_formattedValue);
				}
				if (label != null) {
					JNIEnv.CopyArray (native_label, label);
					JNIEnv.DeleteLocalRef (native_label);
				}
				GC.KeepAlive (formattedValue);
				GC.KeepAlive (label);
			}
		}

		/// <summary>
		/// Delegate cache for the appended-text getter callback.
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
		/// The returned IntPtr is a new Java array made from the managed result; returning it hands
		/// the local reference to the Java caller.
		/// </summary>
		static IntPtr n_GetAppendedText (IntPtr jnienv, IntPtr native__this)
		{
			// NewArray copies the managed array into Java, so later changes to the managed array
			// do not reach the value Java received.
			return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetAppendedText ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='getAppendedText' and count(parameter)=0]"
		[Register ("getAppendedText", "()[C", "GetGetAppendedTextHandler")]
		public virtual unsafe char[] GetAppendedText ()
		{
			// "()[C" means no arguments and a char array result.
			const string __id = "getAppendedText.()[C";
			// GetArray copies the Java result into a new managed array. TransferLocalRef lets it
			// release the returned local reference, so the caller owns a detached copy.
			return (char[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (char));
		}

		/// <summary>
		/// Delegate cache for the getAppliedDecimalDigitsNumber callback.
		/// </summary>
		static Delegate cb_getAppliedDecimalDigitsNumber_I;
#pragma warning disable 0169
		static Delegate GetGetAppliedDecimalDigitsNumber_IHandler ()
		{
			if (cb_getAppliedDecimalDigitsNumber_I == null)
				cb_getAppliedDecimalDigitsNumber_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int>) n_GetAppliedDecimalDigitsNumber_I);
			return cb_getAppliedDecimalDigitsNumber_I;
		}

		/// <summary>
		/// Forwards Java's int argument straight to the managed virtual and returns its int, with
		/// no marshaling in between.
		/// </summary>
		static int n_GetAppliedDecimalDigitsNumber_I (IntPtr jnienv, IntPtr native__this, int defaultDigitsNumber)
		{
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetAppliedDecimalDigitsNumber (defaultDigitsNumber);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='getAppliedDecimalDigitsNumber' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getAppliedDecimalDigitsNumber", "(I)I", "GetGetAppliedDecimalDigitsNumber_IHandler")]
		public virtual unsafe int GetAppliedDecimalDigitsNumber (int defaultDigitsNumber)
		{
			// One stack slot for the single int argument of "(I)I"; no array copy is needed, so
			// there is no try/finally.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (defaultDigitsNumber);
			const string __id = "getAppliedDecimalDigitsNumber.(I)I";
			// The result comes from the Java method, or from a subclass override via the callback
			// path. This wrapper only relays it.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}

		/// <summary>
		/// Delegate cache for the prepended-text getter callback.
		/// </summary>
		static Delegate cb_getPrependedText;
#pragma warning disable 0169
		static Delegate GetGetPrependedTextHandler ()
		{
			if (cb_getPrependedText == null)
				cb_getPrependedText = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrependedText);
			return cb_getPrependedText;
		}

		/// <summary>
		/// Mirrors n_GetAppendedText: the managed result is copied into a new Java array for the
		/// caller.
		/// </summary>
		static IntPtr n_GetPrependedText (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetPrependedText ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='getPrependedText' and count(parameter)=0]"
		[Register ("getPrependedText", "()[C", "GetGetPrependedTextHandler")]
		public virtual unsafe char[] GetPrependedText ()
		{
			// Same descriptor shape as getAppendedText, "()[C"; only the name differs.
			const string __id = "getPrependedText.()[C";
			// The caller gets a managed copy, so writing into it does not change the prefix held
			// by the Java object; SetPrependedText does that.
			return (char[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (char));
		}

		/// <summary>
		/// Delegate cache for the prependText callback, whose descriptor is a char array and an
		/// int.
		/// </summary>
		static Delegate cb_prependText_arrayCI;
#pragma warning disable 0169
		static Delegate GetPrependText_arrayCIHandler ()
		{
			if (cb_prependText_arrayCI == null)
				cb_prependText_arrayCI = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_PrependText_arrayCI);
			return cb_prependText_arrayCI;
		}

		/// <summary>
		/// charsNumber is passed through untouched; only the buffer needs converting and writing
		/// back.
		/// </summary>
		static void n_PrependText_arrayCI (IntPtr jnienv, IntPtr native__this, IntPtr native_formattedValue, int charsNumber)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] __arg0 = (char[]) JNIEnv.GetArray (native_formattedValue, JniHandleOwnership.DoNotTransfer, typeof (char));
			// The override works on the managed copy, and the copy-back below carries its edits to
			// Java.
			__this.PrependText (__arg0, charsNumber);
			if (__arg0 != null)
				JNIEnv.CopyArray (__arg0, native_formattedValue);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='prependText' and count(parameter)=2 and parameter[1][@type='char[]'] and parameter[2][@type='int']]"
		[Register ("prependText", "([CI)V", "GetPrependText_arrayCIHandler")]
		public virtual unsafe void PrependText (char[] formattedValue, int charsNumber)
		{
			// Temporary Java copy of the buffer, which the Java method edits in place.
			IntPtr native_formattedValue = JNIEnv.NewArray (formattedValue);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_formattedValue);
				__args [1] = new JniArgumentValue (charsNumber);
				const string __id = "prependText.([CI)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Same ordering as AppendText: the KeepAlive sits inside the null check, and the
				// copy-back precedes the release.
				if (formattedValue != null) {
					JNIEnv.CopyArray (native_formattedValue, formattedValue);
					JNIEnv.DeleteLocalRef (native_formattedValue);
					GC.KeepAlive (formattedValue);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the setAppendedText callback, which returns an object reference.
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
		/// Returns an IntPtr, because the Java setter returns the helper object itself, not void.
		/// </summary>
		static IntPtr n_SetAppendedText_arrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_appendedText)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] __arg0 = (char[]) JNIEnv.GetArray (native_appendedText, JniHandleOwnership.DoNotTransfer, typeof (char));
			// ToLocalJniHandle gives Java a local reference to whatever object the managed setter
			// returned; the value is captured before the copy-back below.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAppendedText (__arg0));
			if (__arg0 != null)
				JNIEnv.CopyArray (__arg0, native_appendedText);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='setAppendedText' and count(parameter)=1 and parameter[1][@type='char[]']]"
		[Register ("setAppendedText", "([C)Llecho/lib/hellocharts/formatter/ValueFormatterHelper;", "GetSetAppendedText_arrayCHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper SetAppendedText (char[] appendedText)
		{
			// The text is copied into a Java array for the call. The copy-back in finally means
			// changes the Java side makes to that array reach the caller's array too.
			IntPtr native_appendedText = JNIEnv.NewArray (appendedText);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_appendedText);
				const string __id = "setAppendedText.([C)Llecho/lib/hellocharts/formatter/ValueFormatterHelper;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef passes the returned local reference to GetObject, which yields
				// the managed peer, so calls can be chained.
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (appendedText != null) {
					JNIEnv.CopyArray (native_appendedText, appendedText);
					JNIEnv.DeleteLocalRef (native_appendedText);
				}
				// The KeepAlive runs whether or not appendedText was null.
				GC.KeepAlive (appendedText);
			}
		}

		/// <summary>
		/// Delegate cache for the setDecimalDigitsNumber callback.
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
		/// Returns the setter's result to Java as a local reference; a managed override decides
		/// which object that is.
		/// </summary>
		static IntPtr n_SetDecimalDigitsNumber_I (IntPtr jnienv, IntPtr native__this, int decimalDigitsNumber)
		{
			// The int is forwarded unchanged; any range rules are the Java or override
			// implementation's to enforce.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetDecimalDigitsNumber (decimalDigitsNumber));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='setDecimalDigitsNumber' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDecimalDigitsNumber", "(I)Llecho/lib/hellocharts/formatter/ValueFormatterHelper;", "GetSetDecimalDigitsNumber_IHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper SetDecimalDigitsNumber (int decimalDigitsNumber)
		{
			// A single int argument, so there are no temporary arrays to clean up.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (decimalDigitsNumber);
			const string __id = "setDecimalDigitsNumber.(I)Llecho/lib/hellocharts/formatter/ValueFormatterHelper;";
			// The object-typed invoke is used because the descriptor ends in an object type rather
			// than void.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned Java object as a ValueFormatterHelper and takes over its local
			// reference.
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setDecimalSeparator callback.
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
		/// The char arrives as a UTF-16 unit and passes straight to the managed setter.
		/// </summary>
		static IntPtr n_SetDecimalSeparator_C (IntPtr jnienv, IntPtr native__this, char decimalSeparator)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetDecimalSeparator (decimalSeparator));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='setDecimalSeparator' and count(parameter)=1 and parameter[1][@type='char']]"
		[Register ("setDecimalSeparator", "(C)Llecho/lib/hellocharts/formatter/ValueFormatterHelper;", "GetSetDecimalSeparator_CHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper SetDecimalSeparator (char decimalSeparator)
		{
			// One slot holding the separator char, matching "(C)".
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (decimalSeparator);
			const string __id = "setDecimalSeparator.(C)Llecho/lib/hellocharts/formatter/ValueFormatterHelper;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// As with the other setters, the peer is looked up from the returned handle, so
			// chained calls keep working on a managed object.
			return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Delegate cache for the setPrependedText callback.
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
		/// Same shape as n_SetAppendedText: the array is converted, the setter is called, the
		/// result is wrapped and the array is written back.
		/// </summary>
		static IntPtr n_SetPrependedText_arrayC (IntPtr jnienv, IntPtr native__this, IntPtr native_prependedText)
		{
			var __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			char[] __arg0 = (char[]) JNIEnv.GetArray (native_prependedText, JniHandleOwnership.DoNotTransfer, typeof (char));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetPrependedText (__arg0));
			if (__arg0 != null)
				JNIEnv.CopyArray (__arg0, native_prependedText);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.formatter']/class[@name='ValueFormatterHelper']/method[@name='setPrependedText' and count(parameter)=1 and parameter[1][@type='char[]']]"
		[Register ("setPrependedText", "([C)Llecho/lib/hellocharts/formatter/ValueFormatterHelper;", "GetSetPrependedText_arrayCHandler")]
		public virtual unsafe global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper SetPrependedText (char[] prependedText)
		{
			// Mirrors SetAppendedText: the prefix is copied into Java for the call and copied back
			// afterwards.
			IntPtr native_prependedText = JNIEnv.NewArray (prependedText);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_prependedText);
				const string __id = "setPrependedText.([C)Llecho/lib/hellocharts/formatter/ValueFormatterHelper;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Each setter hands back the helper object the Java method returns, which lets
				// callers chain several Set calls on one line.
				return global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Formatters.ValueFormatterHelper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (prependedText != null) {
					JNIEnv.CopyArray (native_prependedText, prependedText);
					JNIEnv.DeleteLocalRef (native_prependedText);
				}
				GC.KeepAlive (prependedText);
			}
		}

		/// <summary>
		/// Binds the JNI class name to this managed type. Every method lookup, invocation and
		/// constructor call above goes through this shared instance, and nothing runs before it is
		/// initialized, because static field initializers complete before the field's first use.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/formatter/ValueFormatterHelper", typeof (ValueFormatterHelper));
	}
}
