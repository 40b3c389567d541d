// The library's example: an app hosts the SDK's navigation, then starts the SDK and prints its status.
using System;
using DSSFramework;
using DSSFrameworkProxy;
using Foundation;

// Both controllers below take an NSCoder in their constructors, so one coder is made here and
// passed to each.
var coder = new NSCoder ();
var navigationController = new DSSNavigationController (coder);
navigationController.PushViewController (new DSSUserProfileVC (coder), false);
Console.WriteLine ($"Navigation controller ready, orientations: {navigationController.SupportedInterfaceOrientations}");

var navigation = new DSSNavigationProxy ();
navigation.SetDelegateWithDelegate (new AppNavigation ());
navigation.SetModalLoadingForSilentRequestTypeWithIsInner (false);
new DSSNortaVioDssProxy ()._initWithCompletionHandler (status => Console.WriteLine ($"SDK status: {status}"));

/// <summary>
/// AppNavigation is a plain NSObject subclass, not a wrapper. The native side reaches these methods
/// through the Export selectors declared on IDSSNavigationDelegateProxy.
/// </summary>
class AppNavigation : NSObject, IDSSNavigationDelegateProxy {
	public void NeedShowWithNavigationController (DSSNavigationController navigationController, bool animated, Action completion)
	{
		Console.WriteLine ($"Presenting the SDK's {navigationController.GetType ().Name}");
		// Calling completion hands control back to the SDK. The app itself presents nothing.
		completion ();
	}

	public void NeedHideWithNavigationController (DSSNavigationController navigationController, bool animated, Action completion)
	{
		Console.WriteLine ($"Dismissing the SDK's {navigationController.GetType ().Name}");
		completion ();
	}

	public void NeedShowLoading () => Console.WriteLine ("Loading…");

	public void NeedHideLoading () => Console.WriteLine ("Loaded");
}
