using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
	internal sealed class Class
	{
		public static Class Of { get; } = new Class();

		private Class()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Type Static()
		{
			return new StackFrame(1, false).GetMethod()?.DeclaringType;
		}
	}
}
