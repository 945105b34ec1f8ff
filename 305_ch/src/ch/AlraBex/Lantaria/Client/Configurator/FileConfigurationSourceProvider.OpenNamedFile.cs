using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal partial class FileConfigurationSourceProvider
  {
    public OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus,
      string configurationFileName)
    {
      if (configurationStatus > ConfigurationStatus.Active)
        throw new NotSupportedException();
      if (string.IsNullOrEmpty(configurationFileName))
      {
        configurationFileName = this.m_userInterface.GetFileNameToOpen();
        if (configurationFileName == null)
        {
          source = null;
          configuration = null;
          return OpenResult.Cancelled;
        }
      }
      FileConfigurationSource fileSource = new FileConfigurationSource(configurationFileName);
      OpenResult result;
      try
      {
        configuration = fileSource.Open(false, false);
        result = configuration == null ? OpenResult.Error : OpenResult.Succeeded;
      }
      catch (InvalidVersionException ex) when (ex.CompatibilityResult == CompatibilityResult.TooRecent)
      {
        this.m_userInterface.HasToCloseTooRecentFile();
        configuration = null;
        result = OpenResult.Cancelled;
      }
      catch (InvalidVersionException)
      {
        result = this.TryHandleInvalidFile(fileSource, this.m_userInterface.HasToBackupOldVersionFile, out configuration);
      }
      catch (InvalidConfigurationException)
      {
        result = this.TryHandleInvalidFile(fileSource, this.m_userInterface.HasToBackupCorruptedFile, out configuration);
      }
      source = configuration == null ? null : (ConfigurationSource) fileSource;
      return result;
    }
  }
}
