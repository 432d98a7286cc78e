/*
 * Holds a managed wrapper for a Java axis auto-values object. Nothing is bound beyond wrapping a
 * handle that Java code already produced.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Utils {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.util']/class[@name='AxisAutoValues']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/util/AxisAutoValues", DoNotGenerateAcw=true)]
	public class AxisAutoValues : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/util/AxisAutoValues", typeof (AxisAutoValues));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type bound here. The
		/// runtime compares them with an instance's actual type when choosing how to dispatch
		/// calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected AxisAutoValues (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
