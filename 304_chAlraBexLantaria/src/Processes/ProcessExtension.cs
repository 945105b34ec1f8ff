using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ch.AlraBex.Lantaria.Processes
{
	public static class ProcessExtension
	{
		private const int PROCESS_MEMORY_PRIORITY_INFORMATION_CLASS = 0;
		private const int PROCESS_IO_PRIORITY_INFORMATION_CLASS = 33;

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ProcessExtension));

		[StructLayout(LayoutKind.Sequential)]
		private struct MemoryPriorityInformation
		{
			public uint MemoryPriority;
		}

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool SetProcessInformation(IntPtr hProcess, int processInformationClass, ref MemoryPriorityInformation processInformation, int processInformationSize);

		[DllImport("ntdll.dll")]
		private static extern int NtSetInformationProcess(IntPtr processHandle, int processInformationClass, ref int processInformation, int processInformationLength);

		private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

		public static bool SetMemoryPriority(this Process process, int memoryPriority)
		{
			if (process == null)
			{
				throw new ArgumentNullException(nameof(process));
			}

			if (!IsWindows)
			{
				_logger.Debug("Memory priority {Priority} not set: not supported on this platform", memoryPriority);
				return false;
			}

			var information = new MemoryPriorityInformation { MemoryPriority = (uint)memoryPriority };
			if (!SetProcessInformation(process.Handle, PROCESS_MEMORY_PRIORITY_INFORMATION_CLASS, ref information, Marshal.SizeOf(typeof(MemoryPriorityInformation))))
			{
				_logger.Warning(new Win32Exception(Marshal.GetLastWin32Error()), "Unable to set the memory priority {Priority}", memoryPriority);
				return false;
			}

			return true;
		}

		public static bool SetIoPriority(this Process process, int ioPriority)
		{
			if (process == null)
			{
				throw new ArgumentNullException(nameof(process));
			}

			if (!IsWindows)
			{
				_logger.Debug("IO priority {Priority} not set: not supported on this platform", ioPriority);
				return false;
			}

			var status = NtSetInformationProcess(process.Handle, PROCESS_IO_PRIORITY_INFORMATION_CLASS, ref ioPriority, sizeof(int));
			if (status != 0)
			{
				_logger.Warning("Unable to set the IO priority {Priority}: status {Status:X8}", ioPriority, status);
				return false;
			}

			return true;
		}
	}
}
