/*
 * Binds a native proxy class that is created with init and then started through a method that
 * hands an NSString back to a managed callback. The callback is wrapped in a native block for the
 * length of the send and disposed afterwards. As with the other bound classes, a managed subclass
 * reaches the native implementation through a superclass send.
 */
using System;
using Foundation;
using ObjCRuntime;
using UIKit;
using DSSFramework;
using System.ComponentModel;
using ApiDefinition;

namespace DSSFrameworkProxy {
	/// <summary>
	/// The second argument marks this as a wrapper for an existing native class named
	/// DSSNortaVioDssProxy, not a new class to create.
	/// </summary>
	[Register ("DSSNortaVioDssProxy", true)]
	public class DSSNortaVioDssProxy : NSObject {
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		static readonly NativeHandle class_ptr = Class.GetHandle ("DSSNortaVioDssProxy");
		public override NativeHandle ClassHandle {
			get { return class_ptr; }
		}
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[Export ("init")]
		public DSSNortaVioDssProxy () : base (NSObjectFlag.Empty)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
			if (IsDirectBinding) {
				InitializeHandle (Messaging.IntPtr_objc_msgSend (Handle, Selector.GetHandle ("init")), "init");
			} else {
				InitializeHandle (Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.GetHandle ("init")), "init");
			}
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected DSSNortaVioDssProxy (NSObjectFlag t) : base (t)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected internal DSSNortaVioDssProxy (NativeHandle handle) : base (handle)
		{
			IsDirectBinding = GetType ().Assembly == Messaging.this_assembly;
		}

		[Export ("_initWithCompletionHandler:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public virtual unsafe void _initWithCompletionHandler ([BlockProxy (typeof (Trampolines.NIDActionArity1V1))] Action<NSString> completionHandler)
		{
			// Checked before CreateBlock, so a null callback throws with no block to dispose.
			if (completionHandler is null)
				ThrowHelper.ThrowArgumentNullException (nameof (completionHandler));

			// The block is a stack local whose address is passed; native code that invokes
			// completionHandler after the send returns needs its own copy of the block.
			var block_completionHandler = Trampolines.SDActionArity1V1.CreateBlock (completionHandler);
			try {
				if (IsDirectBinding) {
					Messaging.void_objc_msgSend_NativeHandle (Handle, Selector.GetHandle ("_initWithCompletionHandler:"), (IntPtr) (&block_completionHandler));
				} else {
					// Managed subclasses go through SuperHandle, so the native method runs rather
					// than a same-named export of the subclass.
					Messaging.void_objc_msgSendSuper_NativeHandle (SuperHandle, Selector.GetHandle ("_initWithCompletionHandler:"), (IntPtr) (&block_completionHandler));
				}
			} finally {
				// Runs whether or not the send throws, releasing the block created above.
				block_completionHandler.Dispose ();
			}
		}
	}
}
