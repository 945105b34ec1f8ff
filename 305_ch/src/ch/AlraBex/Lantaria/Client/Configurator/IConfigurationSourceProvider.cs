using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal interface IConfigurationSourceProvider
  {
    string DisplayedFileType { get; }

    bool ProvidesConfigurationHistory { get; }

    OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus);

    OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus,
      string configurationFileName);

    SaveResult TryOpenSavingSourceAndSave(
      IConfigurationRootNode configuration,
      bool renewIds,
      out ConfigurationSource source);

    ConfigurationInformation[] GetConfigurationsHistory();
  }
}
