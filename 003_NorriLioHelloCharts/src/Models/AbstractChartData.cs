/*
 * Wraps the abstract Java chart-data base class and binds its finish() and update(float) methods
 * in both directions. A managed call to Finish or Update goes through _members to the Java method.
 * A Java call on a managed subclass comes back through the handler named in each Register
 * attribute. That handler builds a delegate on first use, caches it, and routes the call to
 * n_Finish or n_Update_F. Those find the managed object and call the virtual method, so a managed
 * override runs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace NorriLio.HelloCharts.Models {

	// Metadata.xml XPath class reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='AbstractChartData']"
	[global::Android.Runtime.Register ("lecho/lib/hellocharts/model/AbstractChartData", DoNotGenerateAcw=true)]
	public abstract class AbstractChartData : global::Java.Lang.Object {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("lecho/lib/hellocharts/model/AbstractChartData", typeof (AbstractChartData));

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

		protected AbstractChartData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached delegate; GetFinishHandler builds it on first request and returns the same one
		/// afterwards.
		/// </summary>
		static Delegate cb_finish;
#pragma warning disable 0169
		static Delegate GetFinishHandler ()
		{
			if (cb_finish == null)
				cb_finish = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Finish);
			return cb_finish;
		}

		static void n_Finish (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the reference belongs to the incoming JNI call, so the lookup neither
			// takes it over nor releases it.
			global::NorriLio.HelloCharts.Models.AbstractChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.AbstractChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Finish ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='AbstractChartData']/method[@name='finish' and count(parameter)=0]"
		[Register ("finish", "()V", "GetFinishHandler")]
		public virtual unsafe void Finish ()
		{
			// The id joins the Java name to its JNI signature; "()V" means no parameters and no
			// return value.
			const string __id = "finish.()V";
			// No arguments, so null is passed instead of an argument block.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_update_F;
#pragma warning disable 0169
		static Delegate GetUpdate_FHandler ()
		{
			if (cb_update_F == null)
				cb_update_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_Update_F);
			return cb_update_F;
		}

		static void n_Update_F (IntPtr jnienv, IntPtr native__this, float scale)
		{
			global::NorriLio.HelloCharts.Models.AbstractChartData __this = global::Java.Lang.Object.GetObject<global::NorriLio.HelloCharts.Models.AbstractChartData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Update (scale);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='lecho.lib.hellocharts.model']/class[@name='AbstractChartData']/method[@name='update' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("update", "(F)V", "GetUpdate_FHandler")]
		public virtual unsafe void Update (float scale)
		{
			const string __id = "update.(F)V";
			// A single argument slot lives on the stack for the length of the call, so no heap
			// memory is used.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The float travels as the JNI 'F' argument named in the signature "(F)V".
			__args [0] = new JniArgumentValue (scale);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}
}
