/*
 * Holds the settings for saving a configuration as a server: instance name, location, repository
 * file and overwrite flag. It runs the save on a background thread through an IServerHdfService.
 * Each property setter raises its matching change event. Execute hands the action to a worker that
 * calls SaveAsServer and reports start and completion through events. Cancel, Steps, Source and
 * ServerDataInterface all go to the same service.
 */
using System;
using System.ComponentModel;
using System.Threading;
using ch.AlraBex.Lantaria.Actions;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Interfaces.Actions;
using ch.AlraBex.Lantaria.SystemManagement;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Configurator.ServerHdf
{
	public class ServerHdfAction : IAction, IProjectAction
	{
		public delegate ServerDataInterface BrowseServerDelegate();

		/// <summary>
		/// Static, so every instance shares it, and each constructor replaces it with a new
		/// ServerHdfService.
		/// </summary>
		private static IServerHdfService m_service;

		private string m_instanceName;
		private string m_location;
		private bool m_overwriteServerDataRepositoryFile;
		private string m_serverDataRepositoryFile;

		public event EventHandler ActionStarted;
		public event EventHandler<ActionCompleteEventArgs> ActionCompleted;
		public event CancelEventHandler ActionCanceled;
		public event EventHandler InstanceNameChanged;
		public event EventHandler LocationChanged;
		public event EventHandler ServerDataRepositoryFileChanged;
		public event EventHandler AdvancedSettingsEnabledChanged;
		public event EventHandler OverwriteServerDataRepositoryFileChanged;
		public event BrowseServerDelegate BrowseServer;

		public bool IsLocalHost { get; }

		/// <summary>
		/// These setters raise their change events on every assignment, even when the value is the
		/// same.
		/// </summary>
		public string InstanceName
		{
			get { return m_instanceName; }
			set
			{
				m_instanceName = value;
				InstanceNameChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string Location
		{
			get { return m_location; }
			set
			{
				m_location = value;
				LocationChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string ServerDataRepositoryFile
		{
			get { return m_serverDataRepositoryFile; }
			set
			{
				m_serverDataRepositoryFile = value;
				ServerDataRepositoryFileChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public bool OverwriteServerDataRepositoryFile
		{
			get { return m_overwriteServerDataRepositoryFile; }
			set
			{
				m_overwriteServerDataRepositoryFile = value;
				OverwriteServerDataRepositoryFileChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public LantariaConfiguration Configuration { get; }

		public bool RenewIds { get; }

		public System.Collections.Generic.IEnumerable<IOperationInfo> Steps
		{
			get { return m_service.GetSteps(); }
		}

		public ServerConfigurationSource Source
		{
			get { return m_service.Source; }
		}

		public ServerDataInterface ServerDataInterface
		{
			get { return m_service.ServerDataInterface; }
		}

		public ServerHdfAction(LantariaConfiguration configuration, bool renewIds, bool isLocalHost)
		{
			m_service = new ServerHdfService();
			IsLocalHost = isLocalHost;
			Configuration = configuration;
			RenewIds = renewIds;
		}

		/// <summary>
		/// Returns at once; ActionStarted and ActionCompleted are then raised on the new monitored
		/// thread, not on the caller's thread.
		/// </summary>
		public void Execute()
		{
			MonitoredThread monitoredThread = new MonitoredThread(new ThreadStart(new ProcessWorker(this).Process), StringTable.Get(21035), false);
			monitoredThread.Thread.Start();
		}

		private class ProcessWorker
		{
			private readonly ServerHdfAction m_action;

			public ProcessWorker(ServerHdfAction action)
			{
				m_action = action;
			}

			internal void Process()
			{
				// Only these two exception types are turned into a completion with an error; any
				// other exception escapes the worker thread.
				try
				{
					// Called without a null check, so both ActionStarted and ActionCompleted need
					// a handler before Execute; the sender passed is null.
					m_action.ActionStarted(null, EventArgs.Empty);
					m_service.SaveAsServer(m_action);
					m_action.ActionCompleted(null, new ActionCompleteEventArgs());
				}
				catch (ActionCanceledException e)
				{
					m_action.ActionCompleted(null, new ActionCompleteEventArgs(e));
				}
				catch (DatabaseManagementException e)
				{
					m_action.ActionCompleted(null, new ActionCompleteEventArgs(e));
				}
			}
		}

		public void Cancel()
		{
			// Goes to the shared service, which SaveAsServer also uses.
			m_service.CancelOperation();
		}

		public ServerDataInterface ConnectToServer()
		{
			// Returns null when no BrowseServer handler is attached; with several handlers, the
			// last one's result is returned.
			return BrowseServer?.Invoke();
		}

		public void NotifyActionCanceled(CancelEventArgs cancelEventArgs)
		{
			ActionCanceled?.Invoke(this, cancelEventArgs);
		}
	}
}
