// Stands in for the native side that Linux lacks: it loads libobjc.so (objc.c) for the name the bindings import,
// keeps a record for each native object, and implements the methods of UIKit's and the SDK's native classes that
// the bindings send. Plain: it stores, records and calls back. A send to an app's own object runs its export.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using CoreGraphics;
using Foundation;
using UIKit;

namespace ObjCRuntime {
	public static unsafe class NativeStandIn {
		sealed class Record {
			public string Class;
			public NSObject Managed;
			public readonly Dictionary<string, object> Values = new ();
			public readonly List<string> Log = new ();
			public readonly List<IntPtr> Stack = new ();
		}

		sealed class ImplementsAttribute (params string [] selectors) : Attribute {
			public string [] Selectors => selectors;
		}

		static readonly IntPtr libobjc = NativeLibrary.Load (Path.Combine (Path.GetDirectoryName (typeof (NativeStandIn).Assembly.Location), "libobjc.so"));
		static readonly Dictionary<string, IntPtr> classes = "NSObject NSString NSCoder UIViewController UINavigationController UIView UILabel UIImageView UIColor UIFont DSSNavigationProxy DSSNortaVioDssProxy"
			.Split (' ').Concat ("DSSBaseVC DSSFixedVC DSSScrollVC AutoSignConfirmaionVC DSSAnimationTextVC DSSNavigationController DSSOperationContentVC DSSOperationsDemoVC DSSRutokenDemoVC DSSSetPasswordVC DSSShowQRVC DSSUserProfileVC MTSlideToOpenView"
			.Split (' ').Select (name => $"_TtC12DSSFramework{name.Length}{name}")).ToDictionary (name => name, name => New (name));
		static readonly Dictionary<string, IntPtr> methods = typeof (NativeStandIn).GetMethods (BindingFlags.Static | BindingFlags.NonPublic)
			.SelectMany (m => (m.GetCustomAttribute<ImplementsAttribute> ()?.Selectors ?? []).Select (s => (s, m.MethodHandle.GetFunctionPointer ()))).ToDictionary ();
		static IntPtr navigationDelegate;
		static bool innerLoading;

		[ModuleInitializer]
		internal static void Load ()
		{
			AssemblyLoadContext.Default.ResolvingUnmanagedDll += (assembly, name) => name == "/usr/lib/libobjc.dylib" ? libobjc : IntPtr.Zero;
			*(IntPtr*) NativeLibrary.GetExport (libobjc, "objc_lookup") = (IntPtr) (delegate* unmanaged<IntPtr, IntPtr, nint, IntPtr>) &Lookup;
		}

		static IntPtr New (string cls, NSObject managed = null) => GCHandle.ToIntPtr (GCHandle.Alloc (new Record { Class = cls, Managed = managed }));

		static Record Get (IntPtr handle) => (Record) GCHandle.FromIntPtr (handle).Target;

		internal static IntPtr GetClass (string name) => classes.GetValueOrDefault (name);

		internal static NativeHandle Alloc (NativeHandle cls, NSObject managed) => cls == NativeHandle.Zero
			? throw new Exception ($"Could not create a native instance of the type '{managed.GetType ()}': the native class hasn't been loaded.")
			: New (Get (cls).Class, managed);

		internal static void Bind (IntPtr handle, NSObject managed) => Get (handle).Managed ??= managed;

		internal static NSObject Managed (IntPtr handle) => Get (handle).Managed;

		// Stand-in only: an object's native class and the messages it recorded, in order.
		public static string Recorded (NativeHandle handle) => $"{Get (handle).Class}: {string.Join (" ", Get (handle).Log)}";

		[UnmanagedCallersOnly]
		static IntPtr Lookup (IntPtr receiver, IntPtr selector, nint super)
		{
			var name = Marshal.PtrToStringAnsi (selector);
			// Only an app's own object with a matching managed export goes to managed code, and
			// every selector with a colon uses the object, bool, block shape. The .NET for iOS
			// registrar gives each exported method a native entry point that matches its own
			// signature.
			if (super == 0 && Get (receiver).Managed is { } app && app.GetType ().GetCustomAttribute<RegisterAttribute> (false) is not { IsWrapper: true } && Export (app.GetType (), name).method is not null)
				return name.Contains (':') ? (IntPtr) (delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte, IntPtr, void>) &SendToApp3 : (IntPtr) (delegate* unmanaged<IntPtr, IntPtr, void>) &SendToApp0;
			if (methods.TryGetValue (name, out var method))
				return method;
			// A selector with no implementation becomes a stored-value setter or getter here. The
			// Objective-C runtime instead reports an unrecognized selector and raises an
			// exception.
			return name.StartsWith ("set") ? (IntPtr) (delegate* unmanaged<IntPtr, IntPtr, IntPtr, void>) &SetObject : (IntPtr) (delegate* unmanaged<IntPtr, IntPtr, IntPtr>) &GetObject;
		}

		static (MethodInfo method, ParameterInfo [] parameters) Export (Type type, string selector)
		{
			foreach (var map in type.GetInterfaces ().Select (type.GetInterfaceMap))
				for (var i = 0; i < map.InterfaceMethods.Length; i++)
					if (map.InterfaceMethods [i].GetCustomAttribute<ExportAttribute> ()?.Selector == selector)
						return (map.TargetMethods [i], map.InterfaceMethods [i].GetParameters ());
			var method = type.GetMethods ().FirstOrDefault (m => m.GetCustomAttribute<ExportAttribute> ()?.Selector == selector);
			return (method, method?.GetParameters ());
		}

		[UnmanagedCallersOnly]
		static void SendToApp0 (IntPtr self, IntPtr selector) => SendToApp (self, selector);

		[UnmanagedCallersOnly]
		static void SendToApp3 (IntPtr self, IntPtr selector, IntPtr arg1, byte arg2, IntPtr arg3) => SendToApp (self, selector, arg1, arg2, arg3);

		static void SendToApp (IntPtr self, IntPtr selector, params object [] args)
		{
			var app = Get (self).Managed;
			var (method, parameters) = Export (app.GetType (), Marshal.PtrToStringAnsi (selector));
			method.Invoke (app, parameters.Select ((p, i) => p.GetCustomAttribute<BlockProxyAttribute> () is { } proxy
				? proxy.Type.GetMethod ("Create", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke (null, [args [i]])
				: p.ParameterType == typeof (bool) ? (byte) args [i] != 0 : Runtime.GetNSObject ((IntPtr) args [i], p.ParameterType)).ToArray ());
		}

		static IntPtr Log (IntPtr self, IntPtr selector, object argument = null)
		{
			Get (self).Log.Add (Marshal.PtrToStringAnsi (selector) + argument);
			return self;
		}

		static void Invoke (IntPtr block) => ((delegate* unmanaged<IntPtr, void>) ((BlockLiteral*) block)->invoke) (block);

		static T Value<T> (IntPtr self, string key) => Get (self).Values.TryGetValue (key, out var value) ? (T) value : default;

		static T Value<T> (IntPtr self, IntPtr getter) => Value<T> (self, Marshal.PtrToStringAnsi (getter));

		// setX: stores the value that x answers.
		static void Set (IntPtr self, IntPtr setter, object value)
		{
			var name = Marshal.PtrToStringAnsi (setter);
			Get (self).Values [char.ToLowerInvariant (name [3]) + name [4..^1]] = value;
		}

		[UnmanagedCallersOnly, Implements ("init")]
		static IntPtr Init (IntPtr self, IntPtr selector) => Log (self, selector);

		/// <summary>
		/// The coder is not read here, whereas UIKit's initWithCoder: decodes the object's state
		/// from it.
		/// </summary>
		[UnmanagedCallersOnly, Implements ("initWithCoder:")]
		static IntPtr InitWithCoder (IntPtr self, IntPtr selector, IntPtr coder) => Log (self, selector);

		[UnmanagedCallersOnly, Implements ("initWithFrame:")]
		static IntPtr InitWithFrame (IntPtr self, IntPtr selector, CGRect frame)
		{
			foreach (var (key, cls) in new [] { ("view", "UIView"), ("sliderHolderView", "UIView"), ("draggedView", "UIView"), ("textLabel", "UILabel"), ("sliderTextLabel", "UILabel"), ("thumnailImageView", "UIImageView") })
				Get (self).Values [key] = New (cls);
			// The frame is only written to the log here, whereas UIView's initWithFrame: sets the
			// view's frame from it.
			return Log (self, selector, frame);
		}

		[UnmanagedCallersOnly, Implements ("viewDidLoad", "needShowLoading", "needHideLoading")]
		static void Record0 (IntPtr self, IntPtr selector) => Log (self, selector);

		[UnmanagedCallersOnly, Implements ("viewWillAppear:", "viewDidAppear:", "resetStateWithAnimation:")]
		static void RecordFlag (IntPtr self, IntPtr selector, byte flag) => Log (self, selector, flag != 0);

		// A native navigation delegate: it records the message and runs the completion at once.
		[UnmanagedCallersOnly, Implements ("needShowWithNavigationController:animated:completion:", "needHideWithNavigationController:animated:completion:")]
		static void ShowOrHide (IntPtr self, IntPtr selector, IntPtr controller, byte animated, IntPtr completion)
		{
			Log (self, selector, animated != 0);
			Invoke (completion);
		}

		[UnmanagedCallersOnly, Implements ("preferredStatusBarStyle")]
		static nint PreferredStatusBarStyle (IntPtr self, IntPtr selector) => (nint) UIStatusBarStyle.Default;

		/// <summary>
		/// This mask is fixed here, whereas UIKit's default depends on the device: all orientations
		/// on iPad, all but upside down on iPhone.
		/// </summary>
		[UnmanagedCallersOnly, Implements ("supportedInterfaceOrientations")]
		static nuint SupportedInterfaceOrientations (IntPtr self, IntPtr selector) => (nuint) UIInterfaceOrientationMask.AllButUpsideDown;

		/// <summary>
		/// This only appends to the stack and ignores animated, whereas UIKit's
		/// pushViewController:animated: also shows the controller and animates the transition when
		/// the flag is set.
		/// </summary>
		[UnmanagedCallersOnly, Implements ("pushViewController:animated:")]
		static void Push (IntPtr self, IntPtr selector, IntPtr controller, byte animated) => Get (self).Stack.Add (controller);

		// UIKit's rule: the root controller is never popped.
		[UnmanagedCallersOnly, Implements ("popViewControllerAnimated:")]
		static IntPtr Pop (IntPtr self, IntPtr selector, byte animated)
		{
			var stack = Get (self).Stack;
			if (stack.Count < 2)
				return IntPtr.Zero;
			var top = stack [^1];
			stack.RemoveAt (stack.Count - 1);
			return top;
		}

		[UnmanagedCallersOnly]
		static IntPtr GetObject (IntPtr self, IntPtr selector) => Value<IntPtr> (self, selector);

		[UnmanagedCallersOnly]
		static void SetObject (IntPtr self, IntPtr selector, IntPtr value) => Set (self, selector, value);

		[UnmanagedCallersOnly, Implements ("animationVelocity")]
		static double GetDouble (IntPtr self, IntPtr selector) => Value<double> (self, selector);

		[UnmanagedCallersOnly, Implements ("setAnimationVelocity:")]
		static void SetDouble (IntPtr self, IntPtr selector, double value) => Set (self, selector, value);

		[UnmanagedCallersOnly, Implements ("sliderCornerRadius", "sliderViewTopDistance", "textLabelLeadingDistance", "thumbnailViewStartingDistance", "thumbnailViewTopDistance")]
		static NFloat GetNFloat (IntPtr self, IntPtr selector) => Value<NFloat> (self, selector);

		[UnmanagedCallersOnly, Implements ("setSliderCornerRadius:", "setSliderViewTopDistance:", "setTextLabelLeadingDistance:", "setThumbnailViewStartingDistance:", "setThumbnailViewTopDistance:")]
		static void SetNFloat (IntPtr self, IntPtr selector, NFloat value) => Set (self, selector, value);

		[UnmanagedCallersOnly, Implements ("isEnabled", "showSliderText")]
		static byte GetBool (IntPtr self, IntPtr selector) => Value<byte> (self, selector);

		[UnmanagedCallersOnly, Implements ("setShowSliderText:")]
		static void SetBool (IntPtr self, IntPtr selector, byte value) => Set (self, selector, value);

		[UnmanagedCallersOnly, Implements ("setIsEnabled:")]
		static void SetIsEnabled (IntPtr self, IntPtr selector, byte value)
		{
			Set (self, selector, value);
			var block = Value<IntPtr> (self, "animationChangedEnabledBlock");
			if (block != IntPtr.Zero)
				((delegate* unmanaged<IntPtr, byte, void>) ((BlockLiteral*) block)->invoke) (block, value);
		}

		[UnmanagedCallersOnly, Implements ("setAnimationChangedEnabledBlock:")]
		static void SetBlock (IntPtr self, IntPtr selector, IntPtr block)
		{
			var old = Value<IntPtr> (self, "animationChangedEnabledBlock");
			if (old != IntPtr.Zero)
				BlockLiteral.Release (old);
			Set (self, selector, block == IntPtr.Zero ? block : BlockLiteral.Copy (block));
		}

		[UnmanagedCallersOnly, Implements ("setDelegateWithDelegate:")]
		static void SetDelegate (IntPtr self, IntPtr selector, IntPtr value) => navigationDelegate = value;

		[UnmanagedCallersOnly, Implements ("setModalLoadingForSilentRequestTypeWithIsInner:")]
		static void SetModalLoading (IntPtr self, IntPtr selector, byte isInner) => innerLoading = isInner != 0;

		[UnmanagedCallersOnly]
		static void Completion (IntPtr block) => BlockLiteral.GetTarget<Action> (block) ();

		// The SDK's start: it shows its navigation through the delegate, then reports what it sent and what ran.
		[UnmanagedCallersOnly, Implements ("_initWithCompletionHandler:")]
		static void InitWithCompletionHandler (IntPtr self, IntPtr selector, IntPtr handler)
		{
			var report = new List<string> ();
			var send = NativeLibrary.GetExport (libobjc, "objc_msgSend");
			var completion = new BlockLiteral ((delegate* unmanaged<IntPtr, void>) &Completion, (Action) (() => report.Add ("completion")));
			var block = (IntPtr) (&completion);
			void Send (string message)
			{
				report.Add (message);
				((delegate* unmanaged<IntPtr, IntPtr, void>) send) (navigationDelegate, Selector.GetHandle (message));
			}
			void SendController (string message, IntPtr controller)
			{
				report.Add (message);
				((delegate* unmanaged<IntPtr, IntPtr, IntPtr, byte, IntPtr, void>) send) (navigationDelegate, Selector.GetHandle (message), controller, 1, block);
			}
			if (navigationDelegate != IntPtr.Zero) {
				var controller = New ("_TtC12DSSFramework23DSSNavigationController");
				if (!innerLoading)
					Send ("needShowLoading");
				SendController ("needShowWithNavigationController:animated:completion:", controller);
				SendController ("needHideWithNavigationController:animated:completion:", controller);
				if (!innerLoading)
					Send ("needHideLoading");
			}
			completion.Dispose ();
			((delegate* unmanaged<IntPtr, IntPtr, void>) ((BlockLiteral*) handler)->invoke) (handler, new NSString (string.Join (" ", report)).Handle);
		}
	}
}
