/*
 * Opens a configuration from a device through a DeviceConfigurationSource built around the main
 * window given to the constructor. Only opening with a status up to Active is supported. Opening
 * from a named file, saving and history all throw NotSupportedException, and any exception thrown
 * while opening is reported as OpenResult.Error.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal class DeviceConfigurationSourceProvider : IConfigurationSourceProvider
  {
    private readonly IWin32Window m_mainForm;

    /// <summary>
    /// A null file type, as this provider does not work with files.
    /// </summary>
    public string DisplayedFileType => null;

    /// <summary>
    /// The property has no setter or initializer, so it is always false, which matches
    /// GetConfigurationsHistory throwing.
    /// </summary>
    public bool ProvidesConfigurationHistory { get; }

    public DeviceConfigurationSourceProvider(IWin32Window mainForm)
    {
      this.m_mainForm = mainForm ?? throw new ArgumentNullException("XPUUGQATYD");
    }

    public OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus)
    {
      // Any status ordered after Active in the enum is rejected before a device source is built.
      if (configurationStatus > ConfigurationStatus.Active)
        throw new NotSupportedException();
      try
      {
        DeviceConfigurationSource configurationSource = new DeviceConfigurationSource(this.m_mainForm);
        // The source is assigned before TryOpen, so the caller gets it even when TryOpen reports a
        // failure without throwing.
        source = configurationSource;
        return configurationSource.TryOpen(out configuration);
      }
      catch
      {
        // The bare catch also takes exceptions from the DeviceConfigurationSource constructor and
        // from TryOpen, so neither output is left holding a partly opened source.
        source = null;
        configuration = null;
        return OpenResult.Error;
      }
    }

    public OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus,
      string configurationFileName)
    {
      throw new NotSupportedException();
    }

    public SaveResult TryOpenSavingSourceAndSave(
      IConfigurationRootNode configuration,
      bool renewIds,
      out ConfigurationSource source)
    {
      throw new NotSupportedException();
    }

    public ConfigurationInformation[] GetConfigurationsHistory() => throw new NotSupportedException();
  }
}
