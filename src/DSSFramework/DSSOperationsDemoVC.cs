using Foundation;
using ObjCRuntime;
using UIKit;

namespace DSSFramework {
	// @interface DSSOperationsDemoVC : DSSScrollVC
	[BaseType (typeof(DSSScrollVC), Name = "_TtC12DSSFramework19DSSOperationsDemoVC")]
	interface DSSOperationsDemoVC {
		// -(instancetype _Nullable)initWithCoder:(NSCoder * _Nonnull)coder __attribute__((objc_designated_initializer));
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		NativeHandle Constructor (NSCoder coder);
	}
}
