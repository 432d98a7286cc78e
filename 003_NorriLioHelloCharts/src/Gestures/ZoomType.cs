/*
 * Wraps the Java class lecho.lib.hellocharts.gesture.ZoomType. The class is sealed and its
 * constructor is internal, so code outside this assembly can neither subclass it nor create one;
 * it only receives wrappers handed over from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Gestures {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.gesture']/class[@name='ZoomType']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/gesture/ZoomType", DoNotGenerateAcw=true)]
	public sealed class ZoomType : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/gesture/ZoomType", typeof (ZoomType));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name this exact Java and managed type, for the runtime
		/// to compare against.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ZoomType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
