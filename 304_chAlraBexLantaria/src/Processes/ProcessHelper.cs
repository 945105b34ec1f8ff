using System.Diagnostics;
using System.IO;

namespace ch.AlraBex.Lantaria.Processes
{
	public static class ProcessHelper
	{
		public static Process OpenProcessIfNeeded(string filePath)
		{
			string fullPath = Path.GetFullPath(filePath);
			foreach (Process process in Process.GetProcesses())
			{
				try
				{
					if (process.MainWindowTitle.IndexOf(Path.GetFileName(fullPath), System.StringComparison.OrdinalIgnoreCase) >= 0)
					{
						return process;
					}
				}
				catch (System.InvalidOperationException)
				{
				}
			}
			return Process.Start(new ProcessStartInfo(fullPath)
			{
				UseShellExecute = true
			});
		}
	}
}
