// Stands in for the ObjCRuntime namespace of the .NET for iOS platform assembly: only what the binding calls.
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.InteropServices;
using Foundation;

namespace ObjCRuntime {
	public readonly record struct NativeHandle (IntPtr Handle) {
		public static readonly NativeHandle Zero;
		public static implicit operator IntPtr (NativeHandle value) => value.Handle;
		public static implicit operator NativeHandle (IntPtr value) => new NativeHandle (value);
	}

	public interface INativeObject {
		NativeHandle Handle { get; }
	}

	public static class NativeObjectExtensions {
		public static NativeHandle GetHandle (this INativeObject self) => self is null ? NativeHandle.Zero : self.Handle;

		public static NativeHandle GetNonNullHandle (this INativeObject self, string argumentName)
		{
			if (self is null)
				ThrowHelper.ThrowArgumentNullException (argumentName);
			return self.Handle;
		}
	}

	public static class ThrowHelper {
		public static void ThrowArgumentNullException (string argumentName) => throw new ArgumentNullException (argumentName);
	}

	public abstract class BaseWrapper : INativeObject {
		/// <summary>
		/// The owns argument is ignored in this stub, unlike the platform's BaseWrapper, which
		/// retains an object it does not own.
		/// </summary>
		protected BaseWrapper (NativeHandle handle, bool owns) => Handle = handle;

		public NativeHandle Handle { get; }
	}

	public static class Class {
		public static NativeHandle GetHandle (string name) => NativeStandIn.GetClass (name);
	}

	public static class Selector {
		static readonly ConcurrentDictionary<string, IntPtr> selectors = new ();

		public static NativeHandle GetHandle (string name) => selectors.GetOrAdd (name, Marshal.StringToHGlobalAnsi);
	}

	public static class Runtime {
		public static T GetNSObject<T> (IntPtr ptr) where T : NSObject => (T) GetNSObject (ptr, typeof (T));

		internal static NSObject GetNSObject (IntPtr ptr, Type type) => ptr == IntPtr.Zero ? null : NativeStandIn.Managed (ptr)
			?? (NSObject) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { (NativeHandle) ptr }, null);

		public static T GetINativeObject<T> (IntPtr ptr, bool owns) where T : class, INativeObject => ptr == IntPtr.Zero ? null : NativeStandIn.Managed (ptr) as T
			?? (T) Activator.CreateInstance (typeof (T).GetCustomAttribute<ProtocolAttribute> ().WrapperType, (NativeHandle) ptr, owns);
	}

	// The native block layout (isa, flags, reserved, invoke, descriptor), then a handle to the managed target.
	[StructLayout (LayoutKind.Sequential)]
	public unsafe struct BlockLiteral : IDisposable {
		IntPtr isa;
		int flags;
		int reserved;
		public IntPtr invoke;
		IntPtr descriptor;
		IntPtr target;

		public BlockLiteral (void* invoke, object target)
		{
			this = default;
			this.invoke = (IntPtr) invoke;
			this.target = GCHandle.ToIntPtr (GCHandle.Alloc (target));
		}

		public static T GetTarget<T> (IntPtr block) => (T) GCHandle.FromIntPtr (((BlockLiteral*) block)->target).Target;

		// What _Block_copy does for the host: a heap block with its own handle to the same target.
		public static IntPtr Copy (IntPtr block)
		{
			var copy = (BlockLiteral*) Marshal.AllocHGlobal (sizeof (BlockLiteral));
			*copy = *(BlockLiteral*) block;
			copy->target = GCHandle.ToIntPtr (GCHandle.Alloc (GetTarget<object> (block)));
			return (IntPtr) copy;
		}

		public static void Release (IntPtr block)
		{
			((BlockLiteral*) block)->Dispose ();
			Marshal.FreeHGlobal (block);
		}

		public void Dispose ()
		{
			if (target != IntPtr.Zero)
				GCHandle.FromIntPtr (target).Free ();
			target = IntPtr.Zero;
		}
	}

	// Holds its own copy of a native block for a managed delegate that invokes it.
	public abstract class TrampolineBlockBase {
		protected readonly IntPtr BlockPointer;

		protected TrampolineBlockBase (IntPtr block) => BlockPointer = BlockLiteral.Copy (block);

		~TrampolineBlockBase () => BlockLiteral.Release (BlockPointer);
	}

	[Flags]
	public enum BindingImplOptions {
		GeneratedCode = 1,
		Optimizable = 2,
	}

	public sealed class BindingImplAttribute : Attribute {
		/// <summary>
		/// The options are dropped in this stub, unlike the platform attribute, which keeps them in
		/// its Options property.
		/// </summary>
		public BindingImplAttribute (BindingImplOptions options) { }
	}

	public sealed class DesignatedInitializerAttribute : Attribute { }

	public sealed class BlockProxyAttribute (Type type) : Attribute {
		public Type Type => type;
	}

	public sealed class ProtocolAttribute : Attribute {
		public string Name { get; set; }
		public Type WrapperType { get; set; }
	}
}
