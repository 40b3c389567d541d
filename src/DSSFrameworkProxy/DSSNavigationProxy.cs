/*
 * Binds a native proxy class that managed code creates with init and then configures with a
 * delegate object and a flag about modal loading for silent requests. Each setter forwards its
 * argument unchanged. For this exact type it uses a direct send, and for a managed subclass a
 * superclass send, as fixed by the constructors.
 */
using Foundation;
using ObjCRuntime;
using UIKit;
using DSSFramework;
using System.ComponentModel;
using ApiDefinition;

namespace DSSFrameworkProxy {
	[Register ("DSSNavigationProxy", true)]
	public class DSSNavigationProxy : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("DSSNavigationProxy");
		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public DSSNavigationProxy () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				// The pointer returned by init replaces Handle, because an initializer may return
				// a different object.
				InitializeHandle (Messaging.IntPtr_objc_msgSend (Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected DSSNavigationProxy (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal DSSNavigationProxy (NativeHandle handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[Export ("setDelegateWithDelegate:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void SetDelegateWithDelegate (NSObject @delegate)
		{
			if (IsDirectBinding) {
				// Only the native handle is passed; this method keeps no managed reference to the
				// delegate object.
				Messaging.void_objc_msgSend_NativeHandle (Handle, Selector.GetHandle ("setDelegateWithDelegate:"), @delegate.GetHandle ());
			} else {
				Messaging.void_objc_msgSendSuper_NativeHandle (SuperHandle, Selector.GetHandle ("setDelegateWithDelegate:"), @delegate.GetHandle ());
			}
		}

		[Export ("setModalLoadingForSilentRequestTypeWithIsInner:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void SetModalLoadingForSilentRequestTypeWithIsInner (bool isInner)
		{
			if (IsDirectBinding) {
				// isInner travels as a single byte to match the native BOOL parameter.
				Messaging.void_objc_msgSend_bool (Handle, Selector.GetHandle ("setModalLoadingForSilentRequestTypeWithIsInner:"), isInner);
			} else {
				Messaging.void_objc_msgSendSuper_bool (SuperHandle, Selector.GetHandle ("setModalLoadingForSilentRequestTypeWithIsInner:"), isInner);
			}
		}
	}
}
