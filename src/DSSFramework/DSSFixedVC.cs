using Foundation;
using ObjCRuntime;
using UIKit;

namespace DSSFramework {
	// @interface DSSFixedVC : DSSBaseVC
	[BaseType (typeof(DSSBaseVC), Name = "_TtC12DSSFramework10DSSFixedVC")]
	[DisableDefaultCtor]
	interface DSSFixedVC {
		// -(instancetype _Nullable)initWithCoder:(NSCoder * _Nonnull)coder __attribute__((objc_designated_initializer));
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		NativeHandle Constructor (NSCoder coder);
	}
}
