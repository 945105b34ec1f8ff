/*
 * Loads a lookup key once, when the type is first used, and then serves strings by integer id. The
 * static constructor opens a manifest resource whose name comes from the XOR routine, and passes
 * that stream to a method on a type built at runtime, which returns the key. RDKESSJEJS uses that
 * key to read a Hashtable from the AppDomain's data slots and returns the entry for the given id.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;

internal sealed partial class IMDWMEDEHC
{
	private static string tableKey;

	private static IMDWMEDEHC.NameDecoder resourceNameDecoder = IMDWMEDEHC.RDKESSJEJT;

	static IMDWMEDEHC()
	{
		Assembly executingAssembly = Assembly.GetExecutingAssembly();
		Stream manifestResourceStream = HiddenResourceStream.Open(executingAssembly.GetManifestResourceStream(IMDWMEDEHC.resourceNameDecoder(0)));
		IMDWMEDEHC.NWRLTOSGGN tableReader = new IMDWMEDEHC.NWRLTOSGGN();
		IMDWMEDEHC.tableKey = tableReader.XFVGOFWCUL(manifestResourceStream);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string RDKESSJEJS(int id)
	{
		// A Hashtable lookup of an absent id returns null, so the result is null rather than an
		// exception; the id is boxed as an int, so the table's keys must be ints too.
		return (string)((Hashtable)AppDomain.CurrentDomain.GetData(IMDWMEDEHC.tableKey))[id];
	}

	public static string RDKESSJEJT(int key)
	{
		char[] array = "\f*\u0017\r".ToCharArray();
		for (int i = array.Length - 1; i >= 0; i--)
		{
			// Each char is XORed with both 121 and key, so with key 0 only the 121 mask applies.
			array[i] = (char)(array[i] ^ 121 ^ key);
		}
		return new string(array);
	}

	private sealed partial class NWRLTOSGGN
	{
		public string XFVGOFWCUL(Stream stream)
		{
			AssemblyName assemblyName = new AssemblyName();
			assemblyName.Name = "}";
			TypeBuilder typeBuilder = AppDomain.CurrentDomain
				.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run)
				.DefineDynamicModule("L")
				.DefineType("w", TypeAttributes.NotPublic);
			this.XFVGOFWCUK(typeBuilder);
			Type type = typeBuilder.CreateType();
			// InvokeMember throws unless the built type has a public static method named "?" that
			// accepts the stream.
			return (string)type.InvokeMember("?", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, new object[] { stream });
		}
	}

	private delegate string NameDecoder(int key);
}
