using System;

namespace ch.AlraBex.Lantaria.Common.Windows.ServiceTools
{
	public static class ServiceCmdLineParser
	{
		public static ServiceCmdLineAction ParseServiceCommandLine(string[] args)
		{
			if (args == null || args.Length == 0)
			{
				return ServiceCmdLineAction.Run;
			}
			if (args.Length > 1)
			{
				return ServiceCmdLineAction.Help;
			}
			string option = args[0].TrimStart('-', '/').ToLowerInvariant();
			switch (option)
			{
				case "i":
				case "install":
					return ServiceCmdLineAction.Install;
				case "u":
				case "uninstall":
					return ServiceCmdLineAction.Uninstall;
				case "start":
					return ServiceCmdLineAction.Start;
				case "stop":
					return ServiceCmdLineAction.Stop;
				default:
					return ServiceCmdLineAction.Help;
			}
		}
	}
}
