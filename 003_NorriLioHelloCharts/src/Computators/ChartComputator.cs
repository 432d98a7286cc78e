/*
 * Wraps the Java class lecho.lib.hellocharts.computator.ChartComputator so its Java objects can be
 * held from managed code. It binds no methods. Its only constructor wraps a Java object that
 * already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Computators {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.computator']/class[@name='ChartComputator']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/computator/ChartComputator", DoNotGenerateAcw=true)]
	public class ChartComputator : global::Java.Lang.Object {
		/// <summary>
		/// The JNI table for this Java class; the class handle and every member lookup go through
		/// it.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/computator/ChartComputator", typeof (ChartComputator));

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
		/// Used to wrap an existing Java reference; transfer says whether the new wrapper takes
		/// ownership of that reference.
		/// </summary>
		protected ChartComputator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
