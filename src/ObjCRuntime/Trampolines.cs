/*
 * Bridges Objective-C blocks and .NET delegates for three block signatures: no argument, one
 * NSString and one bool. For a call from native code, an SD class puts its own Invoke into a
 * BlockLiteral with the managed delegate as target, and native code calls that invoke. For a call
 * from managed code, an NID class wraps a native block pointer, and calling the delegate jumps
 * straight to the block's own invoke. The bindings pick a pair through the BlockProxy attribute
 * and the generated method bodies.
 */
using System;
using System.Runtime.InteropServices;
using Foundation;

namespace ObjCRuntime {
	/// <summary>
	/// One pair per block signature: SD* makes a native block whose invoke runs a managed delegate, NID* makes a
	/// managed delegate that invokes a native block (null for a zero block).
	/// </summary>
	static unsafe partial class Trampolines {
		internal static class SDAction {
			/// <summary>
			/// UnmanagedCallersOnly lets the method's address serve as the block's native invoke
			/// pointer. As with every block call, the block itself comes first and leads back to
			/// the stored delegate.
			/// </summary>
			[UnmanagedCallersOnly]
			internal static void Invoke (IntPtr block) => BlockLiteral.GetTarget<Action> (block) ();

			internal static BlockLiteral CreateBlock (Action callback) => new BlockLiteral ((delegate* unmanaged<IntPtr, void>) &Invoke, callback);
		}

		internal sealed class NIDAction : TrampolineBlockBase {
			NIDAction (IntPtr block) : base (block) { }

			internal static Action Create (IntPtr block) => block == IntPtr.Zero ? null : new NIDAction (block).Invoke;

			/// <summary>
			/// The invoke field is read from the native BlockLiteral on each call, and the block
			/// pointer is passed as the first argument.
			/// </summary>
			void Invoke () => ((delegate* unmanaged<IntPtr, void>) ((BlockLiteral*) BlockPointer)->invoke) (BlockPointer);
		}

		internal static class SDActionArity1V1 {
			[UnmanagedCallersOnly]
			internal static void Invoke (IntPtr block, IntPtr obj) => BlockLiteral.GetTarget<Action<NSString>> (block) (Runtime.GetNSObject<NSString> (obj));

			internal static BlockLiteral CreateBlock (Action<NSString> callback) => new BlockLiteral ((delegate* unmanaged<IntPtr, IntPtr, void>) &Invoke, callback);
		}

		internal sealed class NIDActionArity1V1 : TrampolineBlockBase {
			NIDActionArity1V1 (IntPtr block) : base (block) { }

			internal static Action<NSString> Create (IntPtr block) => block == IntPtr.Zero ? null : new NIDActionArity1V1 (block).Invoke;

			void Invoke (NSString obj) => ((delegate* unmanaged<IntPtr, IntPtr, void>) ((BlockLiteral*) BlockPointer)->invoke) (BlockPointer, obj.GetHandle ());
		}

		internal static class SDActionArity1V2 {
			[UnmanagedCallersOnly]
			internal static void Invoke (IntPtr block, byte value) => BlockLiteral.GetTarget<Action<bool>> (block) (value != 0);

			internal static BlockLiteral CreateBlock (Action<bool> callback) => new BlockLiteral ((delegate* unmanaged<IntPtr, byte, void>) &Invoke, callback);
		}

		internal sealed class NIDActionArity1V2 : TrampolineBlockBase {
			NIDActionArity1V2 (IntPtr block) : base (block) { }

			internal static Action<bool> Create (IntPtr block) => block == IntPtr.Zero ? null : new NIDActionArity1V2 (block).Invoke;

			/// <summary>
			/// true is sent as the byte 1 and false as 0.
			/// </summary>
			void Invoke (bool value) => ((delegate* unmanaged<IntPtr, byte, void>) ((BlockLiteral*) BlockPointer)->invoke) (BlockPointer, value ? (byte) 1 : (byte) 0);
		}
	}
}
