// Stands in for UIKit and CoreGraphics of the .NET for iOS platform assembly: the classes the SDK's types derive
// from or hand back, and the values its controllers answer with. Their native side is in Native.cs.
using System.Runtime.InteropServices;
using Foundation;
using ObjCRuntime;

namespace UIKit {
	[Register ("UIViewController", true)]
	public class UIViewController : NSObject {
		protected UIViewController (NSObjectFlag t) : base (t) { }
		protected internal UIViewController (NativeHandle handle) : base (handle) { }
	}

	[Register ("UINavigationController", true)]
	public class UINavigationController : UIViewController {
		protected UINavigationController (NSObjectFlag t) : base (t) { }
		protected internal UINavigationController (NativeHandle handle) : base (handle) { }
	}

	[Register ("UIView", true)]
	public class UIView : NSObject {
		protected UIView (NSObjectFlag t) : base (t) { }
		protected internal UIView (NativeHandle handle) : base (handle) { }
	}

	[Register ("UILabel", true)]
	public class UILabel : UIView {
		protected internal UILabel (NativeHandle handle) : base (handle) { }
	}

	[Register ("UIImageView", true)]
	public class UIImageView : UIView {
		protected internal UIImageView (NativeHandle handle) : base (handle) { }
	}

	[Register ("UIColor", true)]
	public class UIColor : NSObject {
		protected internal UIColor (NativeHandle handle) : base (handle) { }
		public UIColor () { }
	}

	[Register ("UIFont", true)]
	public class UIFont : NSObject {
		protected internal UIFont (NativeHandle handle) : base (handle) { }
		public UIFont () { }
	}

	public enum UIStatusBarStyle : long {
		Default = 0,
	}

	[System.Flags]
	public enum UIInterfaceOrientationMask : ulong {
		Portrait = 2,
		LandscapeRight = 8,
		LandscapeLeft = 16,
		AllButUpsideDown = Portrait | LandscapeLeft | LandscapeRight,
	}
}

namespace CoreGraphics {
	[StructLayout (LayoutKind.Sequential)]
	public record struct CGRect (NFloat X, NFloat Y, NFloat Width, NFloat Height);
}
