/*
 * Gives managed code a typed wrapper for a Java subcolumn value. Only the wrapping constructor is
 * bound, so a SubcolumnValue is obtained from a Java handle rather than created from C#.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='SubcolumnValue']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/model/SubcolumnValue", DoNotGenerateAcw=true)]
	public class SubcolumnValue : global::Java.Lang.Object {
		/// <summary>
		/// One static peer-members table per class resolves the Java type that class_ref,
		/// ThresholdClass and ThresholdType all read.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/model/SubcolumnValue", typeof (SubcolumnValue));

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

		protected SubcolumnValue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
