/*
 * Binds a native Swift view-controller class so managed code can create it from an archive, or
 * wrap an existing instance, and forward viewDidLoad to it. Each constructor records whether the
 * object is the bound type itself or a managed subclass, and ViewDidLoad uses that flag to choose
 * a direct send or a superclass send.
 */
using Foundation;
using ObjCRuntime;
using UIKit;
using DSSFrameworkProxy;
using System.ComponentModel;
using ApiDefinition;

namespace DSSFramework {
	[Register ("_TtC12DSSFramework21AutoSignConfirmaionVC", true)]
	public class AutoSignConfirmaionVC : DSSFixedVC {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("_TtC12DSSFramework21AutoSignConfirmaionVC");
		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[DesignatedInitializer]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public AutoSignConfirmaionVC (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				// An Objective-C initializer may return a different object than the one it was
				// sent to, so the returned pointer, not the earlier Handle, becomes this object's
				// handle.
				InitializeHandle (Messaging.IntPtr_objc_msgSend_IntPtr (Handle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper_IntPtr (SuperHandle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected AutoSignConfirmaionVC (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal AutoSignConfirmaionVC (NativeHandle handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[Export ("viewDidLoad")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual void ViewDidLoad ()
		{
			if (IsDirectBinding) {
				Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("viewDidLoad"));
			} else {
				// A subclass override that calls base arrives here; a direct send would dispatch
				// back to that override and recurse, so the super send runs the bound class's own
				// viewDidLoad.
				Messaging.void_objc_msgSendSuper (SuperHandle, Selector.GetHandle ("viewDidLoad"));
			}
		}
	}
}
