using Foundation;
using ObjCRuntime;
using UIKit;

namespace DSSFramework {
	// @interface DSSUserProfileVC : DSSFixedVC
	[BaseType (typeof(DSSFixedVC), Name = "_TtC12DSSFramework16DSSUserProfileVC")]
	[DisableDefaultCtor]
	interface DSSUserProfileVC {
		// -(instancetype _Nullable)initWithCoder:(NSCoder * _Nonnull)coder __attribute__((objc_designated_initializer));
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		NativeHandle Constructor (NSCoder coder);

		// -(void)viewDidLoad;
		[Export ("viewDidLoad")]
		void ViewDidLoad ();
	}
}
