/*
 * Registers and unregisters an OPC server by launching OpcServer.Server.exe from the entry
 * assembly's folder with "/regserver" or "/unregserver" plus a "/guid:" argument. The server reads
 * these back through AppPluginUtils.GetServerApplicationId. Each run first requires the current
 * Windows user to be an administrator and blocks until the process exits. Registration state is
 * checked separately through the COM ProgID lookup.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Security.Principal;

// ReSharper disable once CheckNamespace

namespace ch.AlraBex.Lantaria.OpcServer.Utils
{
	public class OpcServersPublisher
	{
		#region Constructors

		internal OpcServersPublisher()
		{
			var directory = new FileInfo(ExecutionContext.Instance.EntryAssemblyLocation).DirectoryName;
			// One Process object is reused for every call; only its arguments change per run.
			_opcServerProcess = CreateProcess(Path.Combine(directory, "OpcServer.Server.exe"), directory);
		}

		#endregion

		#region Public Members

		public void RegisterServer(Guid serverApplicationId)
		{
			_logger.Information($"Registering server for ApplicationId '{serverApplicationId}'");

			try
			{
				// The GUID's default format is the hyphenated form that new Guid(string) parses on
				// the server side.
				RunProcess(_opcServerProcess, $"/regserver /guid:{serverApplicationId}");
			}
			catch (Exception ex)
			{
				_logger.Error(ex, $"Exception thrown when registering server for ApplicationId: {serverApplicationId}");
				throw;
			}

			_logger.Information($"Server registered for ApplicationId '{serverApplicationId}'");
		}

		public void UnregisterServer(Guid serverApplicationId)
		{
			_logger.Information($"Unregistering server for ApplicationId '{serverApplicationId}'");

			try
			{
				RunProcess(_opcServerProcess, $"/unregserver /guid:{serverApplicationId}");
			}
			catch (Exception ex)
			{
				_logger.Error(ex,
					$"Exception thrown when unregistering server for ApplicationId: {serverApplicationId}");
				throw;
			}

			_logger.Information($"Server unregistered for ApplicationId '{serverApplicationId}'");
		}

		public bool IsRegistred(string serverName)
		{
			// Returns true only if the name resolves to a registered COM ProgID.
			return Type.GetTypeFromProgID(serverName) is not null;
		}

		#endregion

		#region Non-Public Methods

		private Process CreateProcess(string fileName, string workingDirectory)
		{
			var process = new Process
			{
				StartInfo =
				{
					FileName = fileName, WorkingDirectory = workingDirectory, UseShellExecute = false
				}
			};

			// On OS major version 6 and above, elevation is requested through the "runas" verb.
			if (Environment.OSVersion.Version.Major >= 6)
			{
				process.StartInfo.Verb = "runas";
			}

			return process;
		}
		private void RunProcess(Process process, string arguments)
		{
			// Rights are checked before Start, so a non-administrator gets a SecurityException
			// without anything being launched.
			CheckRights();
			process.StartInfo.Arguments = arguments;
			process.Start();
			// Blocks the caller until the server process ends.
			process.WaitForExit();
		}

		private static void CheckRights()
		{
			var identity = WindowsIdentity.GetCurrent();
			if (identity is null)
			{
				throw new SecurityException("No windows identity");
			}

			var principal = new WindowsPrincipal(identity);
			if (!principal.IsInRole(WindowsBuiltInRole.Administrator))
			{
				throw new SecurityException("Must have administrator rights");
			}
		}

		#endregion

		#region Fields
		private readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcServersPublisher));
		private readonly Process _opcServerProcess;

		#endregion
	}
}
