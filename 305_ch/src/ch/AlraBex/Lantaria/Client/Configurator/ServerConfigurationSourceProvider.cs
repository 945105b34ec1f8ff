/*
 * Opens, saves and lists the history of configurations held on a server that the user picks
 * through IServerConfigurationSourceUI. Each call to open or to get history prompts for a server
 * again. Saving is handed to a ServerHdfActionDescriptor, whose flags are mapped to Cancelled,
 * Error, Success or Partial. Opening from a named file is not supported.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.ServerHdf;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal class ServerConfigurationSourceProvider : IConfigurationSourceProvider
  {
    private readonly IServerConfigurationSourceUI m_userInterface;

    public string DisplayedFileType => null;

    /// <summary>
    /// True here, unlike the file and device providers, because GetConfigurationsHistory is
    /// implemented.
    /// </summary>
    public bool ProvidesConfigurationHistory { get; } = true;

    public ServerConfigurationSourceProvider(IServerConfigurationSourceUI userInterface)
    {
      this.m_userInterface = userInterface ?? throw new ArgumentNullException("XPUUGQATZY");
    }

    public OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus)
    {
      Lantaria.Client.DataInterfaces.Server.ServerDataInterface serverToOpen = this.m_userInterface.GetServerToOpen();
      if (serverToOpen == null)
      {
        source = null;
        configuration = null;
        return OpenResult.Cancelled;
      }
      ServerConfigurationSource configurationSource = new ServerConfigurationSource(serverToOpen);
      // The status is passed straight to the server source, with no range check like the device
      // and HDA providers have.
      configuration = configurationSource.Open(configurationStatus);
      // The source is handed back only when a configuration was read.
      source = configuration != null ? configurationSource : (ConfigurationSource) null;
      return configuration == null ? OpenResult.Error : OpenResult.Succeeded;
    }

    public OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus,
      string configurationFileName)
    {
      throw new NotSupportedException();
    }

    public ConfigurationInformation[] GetConfigurationsHistory()
    {
      Lantaria.Client.DataInterfaces.Server.ServerDataInterface serverToOpen = this.m_userInterface.GetServerToOpen();
      // If no server is chosen the result is null, not an empty array.
      return serverToOpen == null ? null : new ServerConfigurationSource(serverToOpen).GetConfigurationsHistory().ToArray();
    }

    public SaveResult TryOpenSavingSourceAndSave(
      IConfigurationRootNode configuration,
      bool renewIds,
      out ConfigurationSource source)
    {
      source = null;
      Lantaria.Client.DataInterfaces.Server.ServerDataInterface serverDataInterface = null;
      if (configuration != null)
      {
        ServerHdfActionDescriptor actionDescriptor = new ServerHdfActionDescriptor(configuration, renewIds);
        // The user interface object is cast to IWin32Window, so it must implement that interface
        // or the cast throws InvalidCastException.
        actionDescriptor.Execute((IWin32Window) this.m_userInterface);
        // Either cancel flag gives Cancelled, and both are checked before the error flag.
        if (actionDescriptor.OperationCanceled || actionDescriptor.OperationCancelledBeforeServerCreation)
          return SaveResult.Cancelled;
        if (actionDescriptor.OperationError)
          return SaveResult.Error;
        source = actionDescriptor.Source;
        serverDataInterface = actionDescriptor.ServerDataInterface;
      }
      // Success needs a connected server interface. A null configuration skips the descriptor and
      // leaves the interface null, so the result is Partial with no source, and a disconnected
      // server also gives Partial.
      return serverDataInterface?.IsConnected == true ? SaveResult.Success : SaveResult.Partial;
    }
  }
}
