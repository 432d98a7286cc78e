/*
 * Wraps a Java point object for managed code. No Java constructors or methods are bound here, so
 * an instance comes only from a Java handle the runtime hands back and wraps through the protected
 * constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='PointValue']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/model/PointValue", DoNotGenerateAcw=true)]
	public class PointValue : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/model/PointValue", typeof (PointValue));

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

		/// <summary>
		/// Wraps a Java reference that is already held; transfer decides whether this wrapper takes
		/// ownership of that reference.
		/// </summary>
		protected PointValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
