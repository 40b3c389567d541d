using Foundation;
using ObjCRuntime;
using UIKit;

namespace DSSFramework {
	// @interface DSSBaseVC : UIViewController
	[BaseType (typeof(UIViewController), Name = "_TtC12DSSFramework9DSSBaseVC")]
	[DisableDefaultCtor]
	interface DSSBaseVC {
		// -(instancetype _Nullable)initWithCoder:(NSCoder * _Nonnull)coder __attribute__((objc_designated_initializer));
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		NativeHandle Constructor (NSCoder coder);
	}
}
