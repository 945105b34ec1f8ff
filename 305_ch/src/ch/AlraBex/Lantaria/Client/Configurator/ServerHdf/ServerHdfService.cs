using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Interfaces.Actions;
using ch.AlraBex.Lantaria.SystemManagement;
using ServerManagementTexts = ch.AlraBex.Lantaria.Localization.Common.ServerManagement;

namespace ch.AlraBex.Lantaria.Client.Configurator.ServerHdf
{
  public class ServerHdfService : IServerHdfService
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger("Configurator.ServerHdfService");
    private static readonly TimeSpan CONNECTION_TIMEOUT = TimeSpan.FromMinutes(1.0);
    private readonly IServerManagement m_serverManagement = new ServerManagement();
    private readonly object m_lock = new object();
    private IEnumerable<IOperationInfo> m_steps;
    private ServerHdfAction m_action;
    private OperationInfo m_currentOperation;
    private string m_serverConfigurationFile;

    public ServerConfigurationSource Source { get; private set; }

    public ServerDataInterface ServerDataInterface { get; private set; }

    public IEnumerable<IOperationInfo> GetSteps()
    {
      if (this.m_steps == null)
      {
        this.m_steps = new List<IOperationInfo>
        {
          new OperationInfo(ServerManagementTexts.ServerSaveAsStep_CreateServerStorage, true, this.CreateServer, false),
          new OperationInfo(ServerManagementTexts.ServerSaveAsStep_StartServer, true, this.StartServer, false),
          new OperationInfo(ServerManagementTexts.ServerSaveAsStep_ConnectToServer, true, this.ConnectToServer, false),
          new OperationInfo(ServerManagementTexts.ServerSaveAsStep_SaveConfiguration, true, this.SaveConfiguration, false)
        };
        foreach (IOperationInfo operation in this.m_steps)
          operation.Initialize();
      }
      return this.m_steps;
    }

    public void CancelOperation()
    {
      lock (this.m_lock)
      {
        if (this.m_currentOperation == null)
          return;
        this.m_currentOperation.OperationCanceled = true;
        this.m_currentOperation.CurrentDetailText = ServerManagementTexts.OperationCanceled;
      }
    }

    public void SaveAsServer(ServerHdfAction action)
    {
      this.m_action = action;
      try
      {
        foreach (OperationInfo operation in this.GetSteps().OfType<OperationInfo>())
        {
          lock (this.m_lock)
            this.m_currentOperation = operation;
          operation.CurrentStatus = OperationStatus.InProgress;
          operation.SetProgressMinMaxValue(0M, 1M);
          operation.CurrentDetailText = operation.Text;
          operation.Action(operation, null);
          operation.ProgressCurrentValue = operation.ProgressMaxValue;
          operation.CurrentStatus = OperationStatus.Finished;
          lock (this.m_lock)
          {
            if (this.m_currentOperation.OperationCanceled)
              throw new ActionCanceledException();
          }
        }
      }
      catch (ActionCanceledException ex)
      {
        _logger.Warning(ex);
        throw;
      }
      catch (DatabaseManagementException ex)
      {
        _logger.Error(ex);
        throw;
      }
      catch (Exception ex)
      {
        _logger.Error(ex);
        if (ExceptionHelper.IsUnwrappable(ex))
          throw;
        throw new DatabaseManagementException(string.Format(ServerManagementTexts.ErrorExecutionStepErrorMessage, this.m_currentOperation?.Text), ex);
      }
    }

    private void CreateServer(OperationInfo operation, object parameter)
    {
      this.m_serverConfigurationFile = this.m_serverManagement.CreateServerStorage(new ServerCreationInfo(this.m_action.Location, this.m_action.InstanceName, this.m_action.OverwriteServerDataRepositoryFile));
    }

    private void StartServer(OperationInfo operation, object parameter)
    {
      this.m_serverManagement.LaunchServer(this.m_serverConfigurationFile);
    }

    private void ConnectToServer(OperationInfo operation, object parameter)
    {
      ServerDataInterface serverDataInterface = new DiscoveredServerDataInterface(new DiscoveredServerIdentifier(LantariaEnvironment.Instance.GetInstallGuid(), this.m_action.InstanceName));
      DateTime start = DateTime.Now;
      while (!serverDataInterface.IsConnected && DateTime.Now - start < CONNECTION_TIMEOUT)
      {
        lock (this.m_lock)
        {
          if (this.m_currentOperation.OperationCanceled)
            throw new ActionCanceledException();
        }
        try
        {
          serverDataInterface.Connect();
        }
        catch (Exception ex)
        {
          _logger.Debug(ex, "Exception while connecting to the server: " + this.m_action.InstanceName);
        }
        if (!serverDataInterface.IsConnected)
          Thread.Sleep(1000);
      }
      if (!serverDataInterface.IsConnected)
      {
        serverDataInterface.Dispose();
        throw new DatabaseManagementException(string.Format(ServerManagementTexts.ErrorExecutionStepErrorMessage, operation.Text));
      }
      this.ServerDataInterface = serverDataInterface;
    }

    private void SaveConfiguration(OperationInfo operation, object parameter)
    {
      ServerConfigurationSource source = new ServerConfigurationSource(this.ServerDataInterface);
      if (this.m_action.RenewIds)
        this.m_action.Configuration.RenewIds();
      source.Save(this.m_action.Configuration);
      this.Source = source;
    }
  }
}
