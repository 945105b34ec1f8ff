/*
 * Opens HDA files for reading only, so saving and history throw NotSupportedException. If no file
 * name is given, the user is asked for one, and a null answer cancels. Failures are sorted by
 * exception type: hash errors and exceptions that ExceptionHelper reports as unwrappable
 * propagate, while other failures become OpenResult.Error. A source is handed back only together
 * with a non-null configuration.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Exceptions;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal class HdaFileConfigurationSourceProvider : IConfigurationSourceProvider
  {
    private readonly IHdaFileConfigurationSourceUI m_userInterface;

    public string DisplayedFileType => Properties.Resources.Filter_HdaFiles;

    /// <summary>
    /// The property has no setter or initializer, so it is always false.
    /// </summary>
    public bool ProvidesConfigurationHistory { get; }

    public HdaFileConfigurationSourceProvider(IHdaFileConfigurationSourceUI userInterface)
    {
      this.m_userInterface = userInterface ?? throw new ArgumentNullException("XPUUGQATZS");
    }

    public OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus)
    {
      return this.TryOpenSourceAndConfiguration(out source, out configuration, configurationStatus, null);
    }

    public OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus,
      string hdaFileName)
    {
      // Any status ordered after Active is rejected before the user is prompted.
      if (configurationStatus > ConfigurationStatus.Active)
        throw new NotSupportedException();
      // An empty name is treated the same as null and triggers the file prompt.
      if (string.IsNullOrEmpty(hdaFileName))
      {
        hdaFileName = this.m_userInterface.GetFileNameToOpen();
        if (hdaFileName == null)
        {
          source = null;
          configuration = null;
          return OpenResult.Cancelled;
        }
      }
      OpenResult result;
      HdaFileConfigurationSource hdaSource = new HdaFileConfigurationSource(hdaFileName);
      try
      {
        configuration = hdaSource.Open();
        result = OpenResult.Succeeded;
      }
      catch (InvalidConfigurationHashException)
      {
        // This handler comes first so that the catch-all handler below can never turn a hash error
        // into OpenResult.Error.
        throw;
      }
      catch (InvalidConfigurationException)
      {
        configuration = null;
        result = OpenResult.Error;
      }
      catch (InvalidVersionException)
      {
        configuration = null;
        result = OpenResult.Error;
      }
      catch (Exception ex)
      {
        // Only exceptions that ExceptionHelper.IsUnwrappable accepts escape; every other one
        // becomes Error.
        if (ExceptionHelper.IsUnwrappable(ex))
          throw;
        configuration = null;
        result = OpenResult.Error;
      }
      // A null configuration leaves the source null, so the caller never receives a source without
      // content.
      source = configuration == null ? null : hdaSource;
      return result;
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
