/*
 * Wraps Java instances of the abstract grid column model that have no concrete managed subclass,
 * so managed code can call them. Every member resolves through one shared set of JNI peer members
 * built for the same Java class.
 */
using System;

#pragma warning disable CS1591

namespace DevExpress.XamarinAndroid.Grid
{
	[global::Android.Runtime.Register ("com/devexpress/dxgrid/models/GridColumnModel", DoNotGenerateAcw=true)]
	internal class GridColumnModelInvoker : GridColumnModel {

		/// <summary>
		/// Adopts an existing Java object's handle instead of creating a new Java instance.
		/// </summary>
		public GridColumnModelInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		static readonly Java.Interop.JniPeerMembers _members =  new Android.Runtime.XAPeerMembers ("com/devexpress/dxgrid/models/GridColumnModel", typeof (GridColumnModelInvoker));

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public override unsafe IViewProvider ViewProvider {
			[global::Android.Runtime.Register ("getViewProvider", "()Lcom/devexpress/dxgrid/providers/ViewProvider;", "GetGetViewProviderHandler")]
			get {
				// Calls the Java abstract getter dynamically, then wraps the returned local
				// reference, releasing it after wrapping.
				return global::Java.Lang.Object.GetObject<IViewProvider> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getViewProvider.()Lcom/devexpress/dxgrid/providers/ViewProvider;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);}
		}

	}
}
