using Foundation;
using ObjCRuntime;
using UIKit;

namespace DSSFramework {
	// @interface DSSOperationContentVC : DSSFixedVC
	[BaseType (typeof(DSSFixedVC), Name = "_TtC12DSSFramework21DSSOperationContentVC")]
	[DisableDefaultCtor]
	interface DSSOperationContentVC {
		// -(instancetype _Nullable)initWithCoder:(NSCoder * _Nonnull)coder __attribute__((objc_designated_initializer));
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		NativeHandle Constructor (NSCoder coder);
	}
}
