/*
 * Binds a native Swift view-controller class that can be entered four ways: plain init, init from
 * an archive, a constructor that leaves native initialization to the caller, and wrapping an
 * existing native handle. Each sets IsDirectBinding from the object's assembly before any message
 * is sent, because that flag decides whether sends target Handle or SuperHandle. The two public
 * constructors show the caller-initialized pattern: they pass NSObjectFlag.Empty to the base and
 * then install the result of their own init message.
 */
using Foundation;
using ObjCRuntime;
using UIKit;
using DSSFrameworkProxy;
using System.ComponentModel;
using ApiDefinition;

namespace DSSFramework {
	[Register ("_TtC12DSSFramework18DSSAnimationTextVC", true)]
	public class DSSAnimationTextVC : DSSFixedVC {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("_TtC12DSSFramework18DSSAnimationTextVC");
		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public DSSAnimationTextVC () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				// init may hand back a different object, so its return value becomes the handle.
				InitializeHandle (Messaging.IntPtr_objc_msgSend (Handle, Selector.GetHandle ("init")), "init");
			} else {
				// For a managed subclass the super send runs this class's native init instead of
				// an init the subclass may export.
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[DesignatedInitializer]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("initWithCoder:")]
		public DSSAnimationTextVC (NSCoder coder) : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend_IntPtr (Handle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper_IntPtr (SuperHandle, Selector.GetHandle ("initWithCoder:"), coder.Handle), "initWithCoder:");
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected DSSAnimationTextVC (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal DSSAnimationTextVC (NativeHandle handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}
	}
}
