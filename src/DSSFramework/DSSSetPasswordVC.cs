using Foundation;
using ObjCRuntime;
using UIKit;

namespace DSSFramework {
	// @interface DSSSetPasswordVC : DSSScrollVC
	[BaseType (typeof(DSSScrollVC), Name = "_TtC12DSSFramework16DSSSetPasswordVC")]
	[DisableDefaultCtor]
	interface DSSSetPasswordVC {
		// -(instancetype _Nullable)initWithCoder:(NSCoder * _Nonnull)coder __attribute__((objc_designated_initializer));
		[Export ("initWithCoder:")]
		[DesignatedInitializer]
		NativeHandle Constructor (NSCoder coder);
	}
}
