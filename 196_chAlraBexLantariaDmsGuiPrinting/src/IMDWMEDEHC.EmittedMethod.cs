using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;

internal sealed partial class IMDWMEDEHC
{
	private sealed partial class NWRLTOSGGN
	{
		private void XFVGOFWCUK(TypeBuilder typeBuilder)
		{
			MethodBuilder methodBuilder = typeBuilder.DefineMethod("?", MethodAttributes.Public | MethodAttributes.Static, typeof(string), new Type[1] { typeof(Stream) });
			ILGenerator iLGenerator = methodBuilder.GetILGenerator();
			string text = typeof(IMDWMEDEHC).AssemblyQualifiedName;
			iLGenerator.Emit(OpCodes.Ldstr, text);
			iLGenerator.Emit(OpCodes.Call, typeof(AppDomain).GetProperty("CurrentDomain").GetGetMethod());
			iLGenerator.Emit(OpCodes.Ldstr, text);
			iLGenerator.Emit(OpCodes.Newobj, typeof(Hashtable).GetConstructor(Type.EmptyTypes));
			iLGenerator.Emit(OpCodes.Callvirt, typeof(AppDomain).GetMethod("SetData", new Type[2] { typeof(string), typeof(object) }));
			iLGenerator.Emit(OpCodes.Ret);
		}
	}
}
