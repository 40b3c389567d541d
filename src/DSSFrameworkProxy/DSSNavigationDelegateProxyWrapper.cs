/*
 * Lets managed code call into a native object that plays the navigation-delegate role, asking it
 * to show or hide a navigation controller or a loading indicator. The class is sealed, so every
 * call is a direct send to Handle with no superclass branch. The show and hide calls turn the
 * managed completion into a native block that exists only for the duration of the send and is
 * disposed afterwards.
 */
using System;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;
using DSSFramework;
using ApiDefinition;

namespace DSSFrameworkProxy {
	internal sealed class DSSNavigationDelegateProxyWrapper : BaseWrapper, IDSSNavigationDelegateProxy {
		/// <summary>
		/// Conditional preservation keeps this constructor whenever the type itself survives
		/// linking.
		/// </summary>
		[Preserve (Conditional = true)]
		public DSSNavigationDelegateProxyWrapper (NativeHandle handle, bool owns) : base (handle, owns)
		{
		}

		[Export ("needShowWithNavigationController:animated:completion:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void NeedShowWithNavigationController (DSSNavigationController navigationController, bool animated, [BlockProxy (typeof (Trampolines.NIDAction))] Action completion)
		{
			// Both arguments are checked before the block is created, so a rejected call leaves
			// nothing to dispose.
			var navigationController__handle__ = navigationController.GetNonNullHandle (nameof (navigationController));
			if (completion is null)
				ThrowHelper.ThrowArgumentNullException (nameof (completion));

			// The block is a local struct whose address is passed, so native code that keeps the
			// completion past this call needs its own copy of the block.
			var block_completion = Trampolines.SDAction.CreateBlock (completion);
			try {
				Messaging.void_objc_msgSend_NativeHandle_bool_NativeHandle (Handle, Selector.GetHandle ("needShowWithNavigationController:animated:completion:"), navigationController__handle__, animated, (IntPtr) (&block_completion));
			} finally {
				// Runs whether or not the send throws, so the block created above is always
				// released.
				block_completion.Dispose ();
			}
		}

		[Export ("needHideWithNavigationController:animated:completion:")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public unsafe void NeedHideWithNavigationController (DSSNavigationController navigationController, bool animated, [BlockProxy (typeof (Trampolines.NIDAction))] Action completion)
		{
			var navigationController__handle__ = navigationController.GetNonNullHandle (nameof (navigationController));
			if (completion is null)
				ThrowHelper.ThrowArgumentNullException (nameof (completion));

			var block_completion = Trampolines.SDAction.CreateBlock (completion);
			try {
				Messaging.void_objc_msgSend_NativeHandle_bool_NativeHandle (Handle, Selector.GetHandle ("needHideWithNavigationController:animated:completion:"), navigationController__handle__, animated, (IntPtr) (&block_completion));
			} finally {
				block_completion.Dispose ();
			}
		}

		[Export ("needShowLoading")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void NeedShowLoading ()
		{
			Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("needShowLoading"));
		}

		[Export ("needHideLoading")]
		[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]
		public void NeedHideLoading ()
		{
			Messaging.void_objc_msgSend (Handle, Selector.GetHandle ("needHideLoading"));
		}
	}
}
