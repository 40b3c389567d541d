using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using CoreGraphics;
using DSSFramework;
using DSSFrameworkProxy;
using Foundation;
using ObjCRuntime;
using UIKit;

// The SDK keeps one navigation delegate, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class BindingTests {
	/// <summary>
	/// Records each call and runs the completion at once, which lets the SDK's show and hide steps
	/// go on to the next step.
	/// </summary>
	class AppNavigationDelegate : NSObject, IDSSNavigationDelegateProxy {
		public readonly List<string> Calls = new ();

		public void NeedShowWithNavigationController (DSSNavigationController navigationController, bool animated, Action completion)
		{
			Calls.Add ($"show {navigationController.GetType ().Name} {animated}");
			completion ();
		}

		public void NeedHideWithNavigationController (DSSNavigationController navigationController, bool animated, Action completion)
		{
			Calls.Add ($"hide {navigationController.GetType ().Name} {animated}");
			completion ();
		}

		public void NeedShowLoading () => Calls.Add ("showLoading");

		public void NeedHideLoading () => Calls.Add ("hideLoading");
	}

	/// <summary>
	/// Sets its flag before calling base, so a recorded viewDidLoad shows that the override passed
	/// the call on to the native screen.
	/// </summary>
	class ProfileScreen : DSSUserProfileVC {
		public bool Loaded;

		public ProfileScreen (NSCoder coder) : base (coder) { }

		public override void ViewDidLoad ()
		{
			Loaded = true;
			base.ViewDidLoad ();
		}
	}

	/// <summary>
	/// ScreensFailWithoutACoderOrANativeClass expects constructing this type to throw an exception
	/// whose message mentions a native class.
	/// </summary>
	[Register ("UnknownVC", true)]
	class UnknownVC : UIViewController {
		public UnknownVC () : base (NSObjectFlag.Empty) { }
	}

	/// <summary>
	/// Reads status right after the call, so the result is null unless the handler runs before
	/// _initWithCompletionHandler returns.
	/// </summary>
	static string InitSdk ()
	{
		string status = null;
		new DSSNortaVioDssProxy ()._initWithCompletionHandler (s => status = s.ToString ());
		return status;
	}

	[Fact]
	public void InitialisesTheSdkAndReportsItsStatus ()
	{
		// Clears any delegate left by an earlier test, and the status is then expected to be
		// empty.
		new DSSNavigationProxy ().SetDelegateWithDelegate (null);
		Assert.Equal ("", InitSdk ());

		// With a plain native object as delegate, the status lists each selector the SDK sent,
		// with a completion entry after each show and hide.
		var native = new NSObject ();
		var navigation = new DSSNavigationProxy ();
		navigation.SetDelegateWithDelegate (native);
		navigation.SetModalLoadingForSilentRequestTypeWithIsInner (false);
		Assert.Equal ("needShowLoading needShowWithNavigationController:animated:completion: completion needHideWithNavigationController:animated:completion: completion needHideLoading", InitSdk ());
		Assert.Throws<ArgumentNullException> (() => new DSSNortaVioDssProxy ()._initWithCompletionHandler (null));
	}

	[Fact]
	public void RoutesTheSdksNavigationToTheApp ()
	{
		var app = new AppNavigationDelegate ();
		var navigation = new DSSNavigationProxy ();
		navigation.SetDelegateWithDelegate (app);
		navigation.SetModalLoadingForSilentRequestTypeWithIsInner (false);
		Assert.Equal ("needShowLoading needShowWithNavigationController:animated:completion: completion needHideWithNavigationController:animated:completion: completion needHideLoading", InitSdk ());
		Assert.Equal (new [] { "showLoading", "show DSSNavigationController True", "hide DSSNavigationController True", "hideLoading" }, app.Calls);

		app.Calls.Clear ();
		// With isInner true, the expected status and calls drop the loading steps and keep only
		// show and hide.
		navigation.SetModalLoadingForSilentRequestTypeWithIsInner (true);
		Assert.Equal ("needShowWithNavigationController:animated:completion: completion needHideWithNavigationController:animated:completion: completion", InitSdk ());
		Assert.Equal (new [] { "show DSSNavigationController True", "hide DSSNavigationController True" }, app.Calls);
	}

	[Fact]
	public void CallsANativeNavigationDelegate ()
	{
		var native = new NSObject ();
		// The wrapper forwards each call as a message to the native object, so the calls are
		// recorded under its handle.
		var navigationDelegate = Runtime.GetINativeObject<IDSSNavigationDelegateProxy> (native.Handle, false);
		var controller = new DSSNavigationController (new NSCoder ());
		var completions = 0;
		navigationDelegate.NeedShowLoading ();
		navigationDelegate.NeedShowWithNavigationController (controller, true, () => completions++);
		navigationDelegate.NeedHideWithNavigationController (controller, false, () => completions++);
		navigationDelegate.NeedHideLoading ();
		// Bool arguments are appended to their selector, so True and False here are the animated
		// flags passed above.
		Assert.Equal ("NSObject: needShowLoading needShowWithNavigationController:animated:completion:True needHideWithNavigationController:animated:completion:False needHideLoading", NativeStandIn.Recorded (native.Handle));
		// Both managed completions ran, so the wrapper hands the completion to native code as a
		// block that calls back into managed code.
		Assert.Equal (2, completions);

		// A null controller or a null completion throws before anything is sent.
		Assert.Throws<ArgumentNullException> (() => navigationDelegate.NeedShowWithNavigationController (null, true, () => { }));
		Assert.Throws<ArgumentNullException> (() => navigationDelegate.NeedHideWithNavigationController (controller, true, null));
	}

	[Fact]
	public void DrivesTheSdksNavigationController ()
	{
		var controller = new DSSNavigationController (new NSCoder ());
		Assert.Equal (UIStatusBarStyle.Default, controller.PreferredStatusBarStyle);
		// AllButUpsideDown is Portrait | LandscapeLeft | LandscapeRight, which is 2 | 16 | 8 = 26.
		Assert.Equal (UIInterfaceOrientationMask.AllButUpsideDown, controller.SupportedInterfaceOrientations);
		controller.ViewWillAppear (true);
		controller.ViewDidAppear (false);
		Assert.Equal ("_TtC12DSSFramework23DSSNavigationController: initWithCoder: viewWillAppear:True viewDidAppear:False", NativeStandIn.Recorded (controller.Handle));

		var root = new DSSShowQRVC (new NSCoder ());
		var screen = new DSSAnimationTextVC ();
		controller.PushViewController (root, false);
		controller.PushViewController (screen, true);
		// The pop gives back the same managed instance that was pushed, and the second pop gives
		// null because only the root is left.
		Assert.Same (screen, controller.PopViewControllerAnimated (true));
		Assert.Null (controller.PopViewControllerAnimated (true));
	}

	[Fact]
	public void BuildsTheSdksScreens ()
	{
		var coder = new NSCoder ();
		var confirmation = new AutoSignConfirmaionVC (coder);
		var profile = new DSSUserProfileVC (coder);
		confirmation.ViewDidLoad ();
		profile.ViewDidLoad ();
		// Each screen is paired with the selectors expected on its native object, and only the
		// parameterless constructor sends init.
		var screens = new (NSObject screen, string recorded) [] { (confirmation, "initWithCoder: viewDidLoad"), (profile, "initWithCoder: viewDidLoad"), (new DSSAnimationTextVC (), "init"),
			(new DSSAnimationTextVC (coder), "initWithCoder:"), (new DSSOperationContentVC (coder), "initWithCoder:"), (new DSSOperationsDemoVC (coder), "initWithCoder:"), (new DSSRutokenDemoVC (coder), "initWithCoder:"),
			(new DSSScrollVC (coder), "initWithCoder:"), (new DSSSetPasswordVC (coder), "initWithCoder:"), (new DSSShowQRVC (coder), "initWithCoder:"), (new DSSFixedVC (coder), "initWithCoder:"), (new DSSBaseVC (coder), "initWithCoder:") };
		foreach (var (screen, recorded) in screens)
			Assert.Equal ($"{screen.GetType ().GetCustomAttribute<RegisterAttribute> ().Name}: {recorded}", NativeStandIn.Recorded (screen.Handle));
	}

	[Fact]
	public void AnAppSubclassReachesTheNativeScreenThroughSuper ()
	{
		var screen = new ProfileScreen (new NSCoder ());
		screen.ViewDidLoad ();
		Assert.True (screen.Loaded);
		// The log is under the SDK class's registered name, not under a name of ProfileScreen's
		// own.
		Assert.Equal ("_TtC12DSSFramework16DSSUserProfileVC: initWithCoder: viewDidLoad", NativeStandIn.Recorded (screen.Handle));
	}

	[Fact]
	public void ScreensFailWithoutACoderOrANativeClass ()
	{
		// A null coder ends in a NullReferenceException, not an ArgumentNullException.
		Assert.Throws<NullReferenceException> (() => new DSSShowQRVC (null));
		Assert.Contains ("native class", Assert.Throws<Exception> (() => new UnknownVC ()).Message);
	}

	[Fact]
	public void DrivesTheSlideToOpenControl ()
	{
		var slide = new MTSlideToOpenView (new CGRect (1, 2, 300, 44));
		var color = new UIColor ();
		var font = new UIFont ();
		var changes = new List<bool> ();
		slide.AnimationVelocity = 0.25;
		slide.SliderCornerRadius = 8.5f;
		slide.ShowSliderText = true;
		slide.LabelText = "Slide to sign";
		slide.TextColor = color;
		slide.TextFont = font;
		slide.WeakDelegate = color;
		// The method group becomes the block, and setting IsEnabled below is expected to call it
		// with true.
		slide.AnimationChangedEnabledBlock = changes.Add;
		slide.IsEnabled = true;
		slide.AnimationChangedEnabledBlock (false);
		slide.ResetStateWithAnimation (true);

		Assert.Equal (0.25, slide.AnimationVelocity);
		Assert.Equal ((NFloat) 8.5f, slide.SliderCornerRadius);
		// The properties that were never set read back as zero or null.
		Assert.Equal ((NFloat) 0, slide.ThumbnailViewTopDistance);
		Assert.True (slide.ShowSliderText);
		Assert.True (slide.IsEnabled);
		Assert.Equal ("Slide to sign", slide.LabelText);
		Assert.Same (color, slide.TextColor);
		Assert.Same (font, slide.TextFont);
		Assert.Same (color, slide.WeakDelegate);
		Assert.Null (slide.ThumbnailColor);
		Assert.Equal (new [] { true, false }, changes);
		Assert.IsType<UIView> (slide.View);
		Assert.IsType<UIView> (slide.DraggedView);
		Assert.IsType<UILabel> (slide.TextLabel);
		Assert.IsType<UIImageView> (slide.ThumnailImageView);
		// Only the initializer and resetStateWithAnimation: are in the log, so the property sets
		// above are not recorded as messages.
		Assert.Equal ("_TtC12DSSFramework17MTSlideToOpenView: initWithFrame:CGRect { X = 1, Y = 2, Width = 300, Height = 44 } resetStateWithAnimation:True", NativeStandIn.Recorded (slide.Handle));

		// The weak delegate and the block accept null, while TextColor and PushViewController
		// throw on null.
		slide.WeakDelegate = null;
		slide.AnimationChangedEnabledBlock = null;
		Assert.Null (slide.WeakDelegate);
		Assert.Null (slide.AnimationChangedEnabledBlock);
		Assert.Throws<ArgumentNullException> (() => slide.TextColor = null);
		Assert.Throws<ArgumentNullException> (() => new DSSNavigationController (new NSCoder ()).PushViewController (null, true));
	}
}
