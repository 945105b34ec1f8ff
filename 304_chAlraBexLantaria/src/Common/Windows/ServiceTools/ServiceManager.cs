using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace ch.AlraBex.Lantaria.Common.Windows.ServiceTools
{
	public static class ServiceManager
	{
		private const uint SC_MANAGER_ALL_ACCESS = 0xF003F;

		private const uint SERVICE_ALL_ACCESS = 0xF01FF;

		private const uint SERVICE_WIN32_OWN_PROCESS = 0x10;

		private const uint SERVICE_ERROR_NORMAL = 1;

		private const uint SERVICE_CONFIG_DESCRIPTION = 1;

		private static readonly TimeSpan ServiceStatusTimeout = TimeSpan.FromSeconds(30);

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServiceManager));

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct SERVICE_DESCRIPTION
		{
			public string lpDescription;
		}

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern IntPtr OpenSCManager(string machineName, string databaseName, uint desiredAccess);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern IntPtr CreateService(IntPtr hSCManager, string serviceName, string displayName, uint desiredAccess, uint serviceType, uint startType, uint errorControl, string binaryPathName, string loadOrderGroup, IntPtr tagId, string dependencies, string serviceStartName, string password);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern IntPtr OpenService(IntPtr hSCManager, string serviceName, uint desiredAccess);

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool DeleteService(IntPtr hService);

		[DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		private static extern bool ChangeServiceConfig2(IntPtr hService, uint infoLevel, ref SERVICE_DESCRIPTION info);

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool CloseServiceHandle(IntPtr hSCObject);

		public static bool IsServiceInstalled(string serviceName)
		{
			try
			{
				return ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
			}
			catch (Exception ex)
			{
				throw new ServiceManagerException($"Unable to read the installed services while looking for the service '{serviceName}'.", ex);
			}
		}

		public static ServiceState GetServiceStatus(string serviceName)
		{
			if (!IsServiceInstalled(serviceName))
			{
				return ServiceState.NotInstalled;
			}
			try
			{
				using (var serviceController = new ServiceController(serviceName))
				{
					switch (serviceController.Status)
					{
						case ServiceControllerStatus.Stopped:
							return ServiceState.Stopped;
						case ServiceControllerStatus.StartPending:
							return ServiceState.StartPending;
						case ServiceControllerStatus.StopPending:
							return ServiceState.StopPending;
						case ServiceControllerStatus.Running:
							return ServiceState.Running;
						case ServiceControllerStatus.ContinuePending:
							return ServiceState.Resuming;
						case ServiceControllerStatus.PausePending:
							return ServiceState.Pausing;
						case ServiceControllerStatus.Paused:
							return ServiceState.Paused;
						default:
							return ServiceState.Unknown;
					}
				}
			}
			catch (Exception ex)
			{
				throw new ServiceManagerException($"Unable to read the status of the service '{serviceName}'.", ex);
			}
		}

		public static void StartService(string serviceName)
		{
			try
			{
				using (var serviceController = new ServiceController(serviceName))
				{
					if (serviceController.Status == ServiceControllerStatus.Running)
					{
						return;
					}
					serviceController.Start();
					serviceController.WaitForStatus(ServiceControllerStatus.Running, ServiceStatusTimeout);
				}
			}
			catch (Exception ex)
			{
				throw new ServiceManagerException($"Unable to start the service '{serviceName}'.", ex);
			}
		}

		public static void StopService(string serviceName)
		{
			try
			{
				using (var serviceController = new ServiceController(serviceName))
				{
					if (serviceController.Status == ServiceControllerStatus.Stopped)
					{
						return;
					}
					serviceController.Stop();
					serviceController.WaitForStatus(ServiceControllerStatus.Stopped, ServiceStatusTimeout);
				}
			}
			catch (Exception ex)
			{
				throw new ServiceManagerException($"Unable to stop the service '{serviceName}'.", ex);
			}
		}

		public static void StartServer(string serverName, string serviceName)
		{
			_logger.Information($"Starting the server '{serverName}' (service '{serviceName}')");
			StartService(serviceName);
		}

		public static void StopServer(string serverName, string serviceName)
		{
			_logger.Information($"Stopping the server '{serverName}' (service '{serviceName}')");
			StopService(serviceName);
		}

		public static void Install(string serviceName, string displayName, string serviceFilePath, ServiceStartMode startMode, string arguments)
		{
			string binaryPathName = "\"" + serviceFilePath + "\"";
			if (!string.IsNullOrEmpty(arguments))
			{
				binaryPathName += " " + arguments;
			}
			IntPtr scManager = OpenSCManagerOrThrow();
			try
			{
				IntPtr service = CreateService(scManager, serviceName, displayName, SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS, (uint)startMode, SERVICE_ERROR_NORMAL, binaryPathName, null, IntPtr.Zero, null, null, null);
				if (service == IntPtr.Zero)
				{
					throw new ServiceManagerException($"Unable to install the service '{serviceName}'.", new Win32Exception(Marshal.GetLastWin32Error()));
				}
				try
				{
					var description = new SERVICE_DESCRIPTION { lpDescription = displayName };
					ChangeServiceConfig2(service, SERVICE_CONFIG_DESCRIPTION, ref description);
				}
				finally
				{
					CloseServiceHandle(service);
				}
			}
			finally
			{
				CloseServiceHandle(scManager);
			}
			_logger.Information($"The service '{serviceName}' has been installed for '{binaryPathName}'");
		}

		public static void Uninstall(string serviceName)
		{
			ServiceState serviceState = GetServiceStatus(serviceName);
			if (serviceState != ServiceState.Stopped && serviceState != ServiceState.NotInstalled)
			{
				StopService(serviceName);
			}
			IntPtr scManager = OpenSCManagerOrThrow();
			try
			{
				IntPtr service = OpenService(scManager, serviceName, SERVICE_ALL_ACCESS);
				if (service == IntPtr.Zero)
				{
					throw new ServiceManagerException($"Unable to open the service '{serviceName}'.", new Win32Exception(Marshal.GetLastWin32Error()));
				}
				try
				{
					if (!DeleteService(service))
					{
						throw new ServiceManagerException($"Unable to uninstall the service '{serviceName}'.", new Win32Exception(Marshal.GetLastWin32Error()));
					}
				}
				finally
				{
					CloseServiceHandle(service);
				}
			}
			finally
			{
				CloseServiceHandle(scManager);
			}
			_logger.Information($"The service '{serviceName}' has been uninstalled");
		}

		private static IntPtr OpenSCManagerOrThrow()
		{
			IntPtr scManager;
			try
			{
				scManager = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
			}
			catch (Exception ex)
			{
				throw new ServiceManagerException("Unable to open the service control manager.", ex);
			}
			if (scManager == IntPtr.Zero)
			{
				throw new ServiceManagerException("Unable to open the service control manager.", new Win32Exception(Marshal.GetLastWin32Error()));
			}
			return scManager;
		}
	}
}
