// Stands in for the .NET for iOS binding generator: turns the API definitions (handed in as AdditionalFiles) into
// binding classes in the style of the generated files in src/. It knows only the shapes those definitions hold.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace Bgen {
	[Generator]
	public sealed class BindingGenerator : IIncrementalGenerator {
		public void Initialize (IncrementalGeneratorInitializationContext context)
		{
			var definitions = context.AdditionalTextsProvider.Where (file => file.Path.EndsWith (".cs")).Collect ();
			context.RegisterSourceOutput (definitions.Combine (context.CompilationProvider), (output, input) => {
				foreach (var file in input.Left) {
					// Each definition file is parsed here as syntax only. The .NET for iOS
					// generator instead compiles the definitions and reads their types.
					var unit = (CompilationUnitSyntax) CSharpSyntaxTree.ParseText (file.GetText ().ToString ()).GetRoot ();
					foreach (var definition in unit.DescendantNodes ().OfType<InterfaceDeclarationSyntax> ())
						output.AddSource (definition.Identifier.Text + ".g.cs", new Binding (input.Right, unit, definition).ToString ());
				}
			});
		}
	}

	sealed class Binding {
		const string BindingImpl = "[BindingImpl (BindingImplOptions.GeneratedCode | BindingImplOptions.Optimizable)]";
		readonly Compilation compilation;
		readonly List<string> namespaces;
		readonly StringBuilder text = new StringBuilder ();
		readonly string name, baseType;
		readonly bool category;

		public Binding (Compilation compilation, CompilationUnitSyntax unit, InterfaceDeclarationSyntax definition)
		{
			this.compilation = compilation;
			name = definition.Identifier.Text;
			var ns = ((BaseNamespaceDeclarationSyntax) definition.Parent).Name.ToString ();
			namespaces = unit.Usings.Select (u => u.Name.ToString ()).Concat (new [] { "System", "System.ComponentModel", "ApiDefinition" }).Distinct ().ToList ();
			var attribute = Attribute (definition, "BaseType").ArgumentList.Arguments;
			baseType = ((TypeOfExpressionSyntax) attribute [0].Expression).Type.ToString ();
			var nativeName = attribute.Where (a => a.NameEquals?.Name.Identifier.Text == "Name").Select (a => Literal (a.Expression)).FirstOrDefault () ?? name;
			category = Attribute (definition, "Category") != null;

			text.Append (string.Concat (namespaces.Select (n => $"using {n};\n"))).Append ($"\nnamespace {ns} {{\n");
			namespaces.Add (ns);
			if (category) {
				text.Append ($"\tpublic unsafe static partial class {name} {{\n");
			} else {
				text.Append ($"\t[Register (\"{nativeName}\", true)]\n\tpublic unsafe class {name} : {baseType} {{\n");
				text.Append ($"\t\t{BindingImpl}\n\t\tstatic readonly NativeHandle class_ptr = Class.GetHandle (\"{nativeName}\");\n");
				text.Append ("\t\tpublic override NativeHandle ClassHandle {\n\t\t\tget { return class_ptr; }\n\t\t}\n");
				if (Attribute (definition, "DisableDefaultCtor") == null)
					Constructor ("init", new ParameterSyntax [0], false);
				foreach (var (access, parameter) in new [] { ("protected", "NSObjectFlag t) : base (t"), ("protected internal", "NativeHandle handle) : base (handle") })
					text.Append ($"\n\t\t{BindingImpl}\n\t\t[EditorBrowsable (EditorBrowsableState.Advanced)]\n\t\t{access} {name} ({parameter})\n\t\t{{\n\t\t\tIsDirectBinding = GetType ().Assembly == Messaging.this_assembly;\n\t\t}}\n");
			}
			foreach (var member in definition.Members) {
				if (member is MethodDeclarationSyntax { Identifier.Text: "Constructor" } constructor)
					Constructor (Selector (member), constructor.ParameterList.Parameters, Attribute (member, "DesignatedInitializer") != null);
				else if (member is MethodDeclarationSyntax method)
					Method (method);
				else if (member is PropertyDeclarationSyntax property)
					Property (property);
			}
			text.Append ("\t}\n}\n");
		}

		public override string ToString () => text.ToString ();

		static AttributeSyntax Attribute (SyntaxNode node, string attribute) => node.ChildNodes ().OfType<AttributeListSyntax> ().SelectMany (l => l.Attributes).FirstOrDefault (a => a.Name.ToString () == attribute);

		static string Literal (ExpressionSyntax expression) => ((LiteralExpressionSyntax) expression).Token.ValueText;

		static string Selector (SyntaxNode member) => Literal (Attribute (member, "Export").ArgumentList.Arguments [0].Expression);

		// void, bool, double, nfloat, CGRect, string, block, the enum's underlying long or ulong, else object.
		string Kind (string type)
		{
			if (type.StartsWith ("Action"))
				return "block";
			if (new [] { "void", "bool", "double", "nfloat", "CGRect", "string" }.Contains (type))
				return type;
			var symbol = namespaces.Select (n => compilation.GetTypeByMetadataName (n + "." + type)).FirstOrDefault (t => t != null);
			if (symbol?.TypeKind == TypeKind.Enum)
				return symbol.EnumUnderlyingType.SpecialType == SpecialType.System_UInt64 ? "ulong" : "long";
			return "object";
		}

		string Token (string type)
		{
			switch (Kind (type)) {
			case "void": case "bool": case "nfloat": case "CGRect": return type;
			case "double": return "Double";
			case "long": return "IntPtr";
			case "ulong": return "UIntPtr";
			default: return "NativeHandle";
			}
		}

		// The Trampolines pair whose NID Create gives this delegate type.
		string Trampoline (string type) => compilation.GetTypeByMetadataName ("ObjCRuntime.Trampolines").GetTypeMembers ()
			.First (t => t.Name.StartsWith ("NID") && t.GetMembers ("Create").OfType<IMethodSymbol> ().Any (m => m.ReturnType.ToDisplayString (SymbolDisplayFormat.MinimallyQualifiedFormat) == type)).Name.Substring (3);

		string Return (string type, string send)
		{
			switch (Kind (type)) {
			case "object": return $"Runtime.GetNSObject<{type}> ({send})";
			case "string": return $"NSString.FromHandle ({send})";
			// The Trampolines pair is one already in the compilation, found by the delegate type
			// that its NID Create returns: Action gives NIDAction, then SDAction. The .NET for iOS
			// generator writes these Trampolines classes itself.
			case "block": return $"Trampolines.NID{Trampoline (type)}.Create ({send})";
			case "long": case "ulong": return $"({type}) ({Kind (type)}) {send}";
			default: return send;
			}
		}

		string Argument (string type, string name, bool nullAllowed)
		{
			switch (Kind (type)) {
			case "object": return nullAllowed ? $"{name}.GetHandle ()" : $"{name}.GetNonNullHandle (nameof ({name}))";
			case "string": return $"new NSString ({name}).Handle";
			case "block": return $"{name} is null ? IntPtr.Zero : (IntPtr) (&block_{name})";
			default: return name;
			}
		}

		void Constructor (string selector, IReadOnlyList<ParameterSyntax> parameters, bool designated)
		{
			var types = parameters.Select (p => p.Type.ToString ()).ToList ();
			var send = "IntPtr_objc_msgSend" + string.Concat (types.Select (t => Kind (t) == "object" ? "_IntPtr" : "_" + Token (t)));
			var arguments = string.Concat (parameters.Select (p => ", " + p.Identifier + (Kind (p.Type.ToString ()) == "object" ? ".Handle" : "")));
			// The send is looked up in an ApiDefinition.Messaging already in the compilation, with
			// the NativeHandle_ name used when the IntPtr_ one is absent. The .NET for iOS
			// generator emits the Messaging declarations itself.
			if (!compilation.GetTypeByMetadataName ("ApiDefinition.Messaging").GetMembers (send).Any ())
				send = "NativeHandle_objc_msgSend" + string.Concat (types.Select (t => "_" + Token (t)));
			text.Append ($"\n\t\t{BindingImpl}\n{(designated ? "\t\t[DesignatedInitializer]\n" : "")}\t\t[EditorBrowsable (EditorBrowsableState.Advanced)]\n\t\t[Export (\"{selector}\")]\n");
			text.Append ($"\t\tpublic {name} ({string.Join (", ", parameters.Select (p => $"{p.Type} {p.Identifier}"))}) : base (NSObjectFlag.Empty)\n\t\t{{\n");
			text.Append ("\t\t\tIsDirectBinding = GetType ().Assembly == Messaging.this_assembly;\n\t\t\tif (IsDirectBinding) {\n");
			text.Append ($"\t\t\t\tInitializeHandle (Messaging.{send} (Handle, Selector.GetHandle (\"{selector}\"){arguments}), \"{selector}\");\n\t\t\t}} else {{\n");
			text.Append ($"\t\t\t\tInitializeHandle (Messaging.{send.Replace ("msgSend", "msgSendSuper")} (SuperHandle, Selector.GetHandle (\"{selector}\"){arguments}), \"{selector}\");\n\t\t\t}}\n\t\t}}\n");
		}

		void Method (MethodDeclarationSyntax method)
		{
			var parameters = method.ParameterList.Parameters;
			var declared = string.Join (", ", (category ? new [] { $"this {baseType} This" } : new string [0]).Concat (parameters.Select (p => $"{p.Type} {p.Identifier}")));
			text.Append ($"\n\t\t[Export (\"{Selector (method)}\")]\n\t\t{BindingImpl}\n\t\tpublic {(category ? "static" : "virtual")} {method.ReturnType} {method.Identifier} ({declared})\n\t\t{{\n");
			Body ("\t\t\t", Selector (method), method.ReturnType.ToString (), parameters.Select (p => (p.Type.ToString (), p.Identifier.Text, Attribute (p, "NullAllowed") != null)).ToList ());
			text.Append ("\t\t}\n");
		}

		void Property (PropertyDeclarationSyntax property)
		{
			var selector = Selector (property);
			var type = property.Type.ToString ();
			text.Append ($"\n\t\tpublic virtual {type} {property.Identifier} {{\n\t\t\t[Export (\"{selector}\")]\n\t\t\t{BindingImpl}\n\t\t\tget {{\n");
			Body ("\t\t\t\t", selector, type, new List<(string, string, bool)> ());
			text.Append ("\t\t\t}\n");
			if (property.AccessorList.Accessors.Any (a => a.Keyword.Text == "set")) {
				selector = "set" + char.ToUpperInvariant (selector [0]) + selector.Substring (1) + ":";
				text.Append ($"\t\t\t[Export (\"{selector}\")]\n\t\t\t{BindingImpl}\n\t\t\tset {{\n");
				Body ("\t\t\t\t", selector, "void", new List<(string, string, bool)> { (type, "value", Attribute (property, "NullAllowed") != null) });
				text.Append ("\t\t\t}\n");
			}
			text.Append ("\t\t}\n");
		}

		void Body (string indent, string selector, string returnType, List<(string type, string name, bool nullAllowed)> parameters)
		{
			var blocks = parameters.Where (p => Kind (p.type) == "block").ToList ();
			foreach (var block in blocks)
				text.Append ($"{indent}var block_{block.name} = {block.name} is null ? default (BlockLiteral) : Trampolines.SD{Trampoline (block.type)}.CreateBlock ({block.name});\n");
			if (blocks.Count > 0)
				text.Append ($"{indent}try {{\n");
			var inner = blocks.Count > 0 ? indent + "\t" : indent;
			var send = $"{Token (returnType)}_objc_msgSend{{0}}{string.Concat (parameters.Select (p => "_" + Token (p.type)))}";
			var arguments = $"Selector.GetHandle (\"{selector}\"){string.Concat (parameters.Select (p => ", " + Argument (p.type, p.name, p.nullAllowed)))}";
			var statement = returnType == "void" ? "" : "return ";
			if (category) {
				text.Append ($"{inner}{statement}{Return (returnType, $"Messaging.{string.Format (send, "")} (This.Handle, {arguments})")};\n");
			} else {
				text.Append ($"{inner}if (IsDirectBinding) {{\n{inner}\t{statement}{Return (returnType, $"Messaging.{string.Format (send, "")} (Handle, {arguments})")};\n");
				text.Append ($"{inner}}} else {{\n{inner}\t{statement}{Return (returnType, $"Messaging.{string.Format (send, "Super")} (SuperHandle, {arguments})")};\n{inner}}}\n");
			}
			if (blocks.Count > 0)
				text.Append ($"{indent}}} finally {{\n{string.Concat (blocks.Select (b => $"{inner}block_{b.name}.Dispose ();\n"))}{indent}}}\n");
		}
	}
}
