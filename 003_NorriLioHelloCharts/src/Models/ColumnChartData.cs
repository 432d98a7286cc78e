/*
 * Wraps the Java class lecho.lib.hellocharts.model.ColumnChartData, a subclass of
 * AbstractChartData. It inherits Finish and Update and adds no members of its own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='ColumnChartData']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/model/ColumnChartData", DoNotGenerateAcw=true)]
	public class ColumnChartData : global::NorriLio.HelloCharts.Models.AbstractChartData {
		/// <summary>
		/// Declared with new, so this table hides the base one and this type's handle and lookups
		/// refer to ColumnChartData rather than the abstract base.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/model/ColumnChartData", typeof (ColumnChartData));

		internal static new IntPtr class_ref {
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

		protected ColumnChartData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
