using System;
using Foundation;
using ObjCRuntime;
using DSSFramework;

namespace DSSFrameworkProxy {
	/// <summary>
	/// The DSSNavigationDelegateProxy protocol. An app implements it on its own NSObject subclass; a native object
	/// that conforms to it is reached through DSSNavigationDelegateProxyWrapper.
	/// </summary>
	[Protocol (Name = "DSSNavigationDelegateProxy", WrapperType = typeof (DSSNavigationDelegateProxyWrapper))]
	public interface IDSSNavigationDelegateProxy : INativeObject {
		[Export ("needShowWithNavigationController:animated:completion:")]
		void NeedShowWithNavigationController (DSSNavigationController navigationController, bool animated, [BlockProxy (typeof (Trampolines.NIDAction))] Action completion);

		[Export ("needHideWithNavigationController:animated:completion:")]
		void NeedHideWithNavigationController (DSSNavigationController navigationController, bool animated, [BlockProxy (typeof (Trampolines.NIDAction))] Action completion);

		[Export ("needShowLoading")]
		void NeedShowLoading ();

		[Export ("needHideLoading")]
		void NeedHideLoading ();
	}
}
