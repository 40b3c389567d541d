using System.ComponentModel;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace DSSFramework {
	// @interface DSSNavigationController : UINavigationController
	[BaseType (typeof(UINavigationController), Name = "_TtC12DSSFramework23DSSNavigationController")]
	interface DSSNavigationController {
		// -(instancetype _Nullable)initWithCoder:(NSCoder * _Nonnull)coder __attribute__((objc_designated_initializer));
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		NativeHandle Constructor (NSCoder coder);

		// @property (readonly, nonatomic) UIStatusBarStyle preferredStatusBarStyle;
		[Export ("preferredStatusBarStyle")]
		UIStatusBarStyle PreferredStatusBarStyle { get; }

		// @property (readonly, nonatomic) UIInterfaceOrientationMask supportedInterfaceOrientations;
		[Export ("supportedInterfaceOrientations")]
		UIInterfaceOrientationMask SupportedInterfaceOrientations { get; }

		// -(void)viewWillAppear:(BOOL)animated;
		[Export ("viewWillAppear:")]
		void ViewWillAppear (bool animated);

		// -(void)viewDidAppear:(BOOL)animated;
		[Export ("viewDidAppear:")]
		void ViewDidAppear (bool animated);
	}

	// @interface DSSNavigationControllerDSSFramework_Swift_402 (DSSNavigationController)
	[Category]
	[BaseType (typeof(DSSNavigationController))]
	interface DSSNavigationController_DSSFramework_Swift_402 {
		// -(UIViewController * _Nullable)popViewControllerAnimated:(BOOL)animated __attribute__((warn_unused_result));
		[Export ("popViewControllerAnimated:")]
		UIViewController PopViewControllerAnimated (bool animated);

		// -(void)pushViewController:(UIViewController * _Nonnull)viewController animated:(BOOL)animated;
		[Export ("pushViewController:animated:")]
		void PushViewController (UIViewController viewController, bool animated);
	}
}
