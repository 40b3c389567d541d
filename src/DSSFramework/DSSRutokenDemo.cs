using Foundation;
using ObjCRuntime;
using UIKit;

namespace DSSFramework {
	// @interface DSSRutokenDemoVC : DSSScrollVC
	[BaseType (typeof(DSSScrollVC), Name = "_TtC12DSSFramework16DSSRutokenDemoVC")]
	interface DSSRutokenDemoVC {
		// -(instancetype _Nullable)initWithCoder:(NSCoder * _Nonnull)coder __attribute__((objc_designated_initializer));
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		NativeHandle Constructor (NSCoder coder);
	}
}
