using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria
{
	public static partial class LoggerProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Logger GetLogger()
		{
			MethodBase method = new StackFrame(1, false).GetMethod();
			return GetLogger(method?.DeclaringType);
		}
	}
}
