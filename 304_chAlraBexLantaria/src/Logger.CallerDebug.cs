using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria
{
	public partial class Logger
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Debug()
		{
			if (!_logger.IsDebugEnabled)
			{
				return;
			}
			MethodBase method = new StackFrame(1, false).GetMethod();
			string name = (method == null) ? string.Empty : ((method.DeclaringType == null) ? method.Name : (method.DeclaringType.FullName + "." + method.Name));
			Write(NLog.LogLevel.Debug, null, name, null);
		}
	}
}
