/*
 * Creates a new server instance through an IServerManagementProvider on a background thread.
 * Progress is reported through a single operation step, and the start and finish are reported
 * through events. Callers set InstanceName, Location, ServerDataRepositoryFile and the overwrite
 * and auto-startup options before Execute, and CreateServer reads them on the worker thread. On
 * success ActionCompleted carries the ServerDescription as sender. A failure, including a name
 * already registered on local host or a missing provider, raises ActionCompleted with a null
 * sender and the exception.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.ServiceProcess;
	using System.Threading;
	using ch.AlraBex.Lantaria.Forms;
	using NLog;

	using Interfaces.Actions;
	using Threading;

	using HostService.Client.Core.ServerManagement;
	using HostService.Services.ServerManagement;

	using Localization;

	using Actions.ServersManagementCreate;

	internal class ServersManagementCreateAction : Interfaces.Actions.IAction, ch.AlraBex.Lantaria.Actions.IProjectAction
	{
		private readonly IServerManagementProvider m_serverManagementProvider;
		private string m_instanceName;
		/// <summary>
		/// Built once by Steps and reused, so progress set in CreateServer lands on the same
		/// objects callers read.
		/// </summary>
		private IEnumerable<IOperationInfo> m_steps;

		public ServersManagementCreateAction(IServerManagementProvider provider, bool isLocalHost)
		{
			this.m_serverManagementProvider = provider;
			this.IsLocalHost = isLocalHost;
		}

		public event EventHandler ActionStarted;
		public event EventHandler<ActionCompleteEventArgs> ActionCompleted;

		public event CancelEventHandler ActionCanceled;
		public event EventHandler InstanceNameChanged;

		public event EventHandler LocationChanged;
		public event EventHandler ServerDataRepositoryFileChanged;
		public event EventHandler AdvancedSettingsEnabledChanged;

		public bool IsLocalHost { get; }

		public string InstanceName
		{
			get => this.m_instanceName;
			set
			{
				this.m_instanceName = value;
				// Raised on every set, even when the value is unchanged.
				this.InstanceNameChanged?.Invoke(this, EventArgs.Empty);
			}
		}

    public string Location { get; set; }

    public string ServerDataRepositoryFile { get; set; }

		public bool OverwriteServerDataRepositoryFile { get; set; }

		public bool AdvancedSettingsEnabled { get; set; }

		public bool AutoStartup { get; set; }

		public IEnumerable<IOperationInfo> Steps
		{
			get
			{
				// Builds the one-step list on first read only.
				this.m_steps ??= new List<IOperationInfo>
				{
					new OperationInfo(ServersManagementCreateResources.Task_CreateServer)
				};

				return this.m_steps;
			}
		}

		public void Execute()
		{
			// Execute returns at once; the outcome arrives only through ActionCompleted, raised on
			// the worker thread.
			var thread = new MonitoredThread(this.CreateServer, nameof(ServersManagementCreateAction));
			thread.Thread.Start();
		}

		public bool CheckIfServerAlreadyRegistered(string serverName)
		{
			if (this.m_serverManagementProvider != null)
			{
				// Any state other than NotFound counts as already registered.
				return this.m_serverManagementProvider.GetServerState(serverName) != ServerState.NotFound;
			}

			throw new InvalidOperationException();
		}

		private void CreateServer()
		{
			try
			{
				ServerDescription serverDescription = null;

				this.ActionStarted(null, EventArgs.Empty);

				// OfType keeps only concrete OperationInfo items, since status and progress are
				// set through that type.
				foreach (var operationInfo in this.Steps.OfType<OperationInfo>())
				{
					operationInfo.CurrentStatus = OperationStatus.Waiting;
					operationInfo.SetProgressMinMaxValue(0, 1);

					// The duplicate check runs only for local host; the ArgumentException is
					// caught below and reported as a failure.
					if (this.IsLocalHost &&
							this.CheckIfServerAlreadyRegistered(this.InstanceName))
					{
						throw new ArgumentException();
					}

					if (this.OverwriteServerDataRepositoryFile)
					{
						// With overwrite set, only the repository file and its storage folder are
						// deleted before creation.
						var repositoryFile = new FileInfo(Path.Combine(this.Location, this.ServerDataRepositoryFile));
						if (repositoryFile.Exists)
						{
							repositoryFile.Delete();
						}
						// The Storage folder under Location is deleted recursively, for example
						// Location C:\Srv gives C:\Srv\Storage.
						var storageDirectoryInfo = new DirectoryInfo(Path.Combine(this.Location, "Storage"));
						if (storageDirectoryInfo.Exists)
						{
							storageDirectoryInfo.Delete(true);
						}
					}

					if (this.m_serverManagementProvider != null)
					{
            serverDescription = this.m_serverManagementProvider.CreateServer(this.Location,
              this.InstanceName,
              this.AutoStartup ? ServiceStartMode.Automatic : ServiceStartMode.Manual);
					  var delay = new Delay();

						// Progress is set to full, and the one-second pauses let the display show
						// full progress and then the finished state before completion is raised.
						operationInfo.ProgressCurrentValue = operationInfo.ProgressMaxValue;
						delay.Wait(1000);
						delay.Restart();

						operationInfo.CurrentStatus = OperationStatus.Finished;
						delay.Wait(1000);
					}
					else
					{
						throw new InvalidOperationException();
					}
				}

				this.ActionCompleted(serverDescription, new ActionCompleteEventArgs());
			}
			catch (Exception exception)
			{
				// A null sender together with the exception marks the failure.
				this.ActionCompleted(null, new ActionCompleteEventArgs(exception));
			}
		}
	}
}
