/*
 * Binds a Java slice value so managed code can create one in three ways: empty, from a float, or
 * from a float and an int color. Each public constructor packs its arguments into a stack array.
 * It then asks the shared peer members to create the Java object under a JNI signature and binds
 * the returned reference to this wrapper as its handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='SliceValue']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/model/SliceValue", DoNotGenerateAcw=true)]
	public class SliceValue : global::Java.Lang.Object {
		/// <summary>
		/// Shared by every instance, this resolves the Java class once and caches constructor and
		/// method IDs keyed by JNI signature.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/model/SliceValue", typeof (SliceValue));

		internal static IntPtr class_ref {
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

		protected SliceValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='SliceValue']/constructor[@name='SliceValue' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe SliceValue () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a Java object is already attached to this wrapper, as
			// when Java itself constructed it, so creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef lets the wrapper take over the local reference from creation.
			// Creation is split into start and finish around this call, so the wrapper holds the
			// new object's handle before the sequence completes.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='SliceValue']/constructor[@name='SliceValue' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register (".ctor", "(F)V", "")]
		public unsafe SliceValue (float value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(F)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(F)V", this, __args);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='SliceValue']/constructor[@name='SliceValue' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='int']]"
		[Register (".ctor", "(FI)V", "")]
		public unsafe SliceValue (float value, int color) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (value);
			__args [1] = new JniArgumentValue (color);
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(FI)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(FI)V", this, __args);
		}
	}
}
