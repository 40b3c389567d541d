using Foundation;
using ObjCRuntime;
using UIKit;

namespace DSSFramework {
	// @interface DSSShowQRVC : DSSFixedVC
	[BaseType (typeof(DSSFixedVC), Name = "_TtC12DSSFramework11DSSShowQRVC")]
	[DisableDefaultCtor]
	interface DSSShowQRVC {
		// -(instancetype _Nullable)initWithCoder:(NSCoder * _Nonnull)coder __attribute__((objc_designated_initializer));
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		NativeHandle Constructor (NSCoder coder);
	}
}
