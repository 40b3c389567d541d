// Stands in for the Foundation namespace of the .NET for iOS platform assembly: NSObject's alloc/init path and
// the few types and attributes the binding calls.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using ObjCRuntime;

namespace Foundation {
	[Register ("NSObject", true)]
	public class NSObject : INativeObject {
		IntPtr super;

		public NSObject () : this (NSObjectFlag.Empty) { }

		protected NSObject (NSObjectFlag x) => Handle = NativeStandIn.Alloc (ClassHandle, this);

		protected internal NSObject (NativeHandle handle) => NativeStandIn.Bind (Handle = handle, this);

		public NativeHandle Handle { get; private set; }

		protected internal bool IsDirectBinding { get; set; }

		// The native class of the nearest type that binds one; an app's own subclass runs on it.
		public virtual NativeHandle ClassHandle {
			get {
				var type = GetType ();
				while (type.GetCustomAttribute<RegisterAttribute> (false) is not { IsWrapper: true })
					type = type.BaseType;
				return Class.GetHandle (type.GetCustomAttribute<RegisterAttribute> (false).Name);
			}
		}

		// An objc_super pair: the object, and the class where the method lookup starts.
		protected NativeHandle SuperHandle {
			get {
				if (super == IntPtr.Zero)
					super = Marshal.AllocHGlobal (2 * IntPtr.Size);
				Marshal.WriteIntPtr (super, Handle);
				Marshal.WriteIntPtr (super, IntPtr.Size, ClassHandle);
				return super;
			}
		}

		protected void InitializeHandle (NativeHandle handle, string initSelector)
		{
			if (handle == NativeHandle.Zero)
				throw new Exception ($"Could not initialize an instance of the type '{GetType ()}': the native '{initSelector}' method returned nil.");
			Handle = handle;
		}
	}

	public sealed class NSObjectFlag {
		public static readonly NSObjectFlag Empty;
	}

	[Register ("NSCoder", true)]
	public class NSCoder : NSObject { }

	[Register ("NSString", true)]
	public class NSString : NSObject {
		readonly string value;

		public NSString (string str) => value = str ?? throw new ArgumentNullException (nameof (str));

		protected internal NSString (NativeHandle handle) : base (handle) { }

		public static string FromHandle (NativeHandle handle) => Runtime.GetNSObject<NSString> (handle)?.ToString ();

		public override string ToString () => value;
	}

	public sealed class RegisterAttribute (string name, bool isWrapper) : Attribute {
		public string Name => name;
		public bool IsWrapper => isWrapper;
	}

	public sealed class ExportAttribute (string selector) : Attribute {
		public string Selector => selector;
	}

	public sealed class PreserveAttribute : Attribute {
		public bool Conditional { get; set; }
	}
}
