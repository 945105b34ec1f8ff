using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Common;

namespace LantariaConfigurator
{
    /// <summary>
    /// Opens a configuration from one source and keeps that source so a later save goes back to it.
    /// </summary>
    internal interface IConfigurationSelector
    {
        string DisplayedFileType { get; }
        /// <summary>
        /// When false, callers should not rely on GetConfigurationsHistory for earlier versions.
        /// </summary>
        bool ProvidesConfigurationHistory { get; }

        /// <summary>
        /// try to open configuration and save the source for saving
        /// </summary>
        OpenResult TryOpenSourceAndConfiguration(out ConfigurationSource source, out IConfigurationRootNode configuration, ConfigurationStatus configurationStatus);

        /// <summary>
        /// try to open configuration and save the source for saving. Don't ask for file name
        /// </summary>
        OpenResult TryOpenSourceAndConfiguration(out ConfigurationSource source, out IConfigurationRootNode configuration, ConfigurationStatus configurationStatus, string configurationFileName);

        /// <summary>
        /// re-open configuration and save configuration
        /// </summary>
        SaveResult TryOpenSavingSourceAndSave(IConfigurationRootNode configuration, bool renewIds, out ConfigurationSource source);

        ConfigurationInformation[] GetConfigurationsHistory();
    }
}
