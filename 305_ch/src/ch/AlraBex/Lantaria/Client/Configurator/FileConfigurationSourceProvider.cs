/*
 * Opens and saves configuration files, with file names chosen through IFileConfigurationSourceUI.
 * The three-argument open overload forwards to the four-argument one with a null file name. Saving
 * asks for a target name, may renew ids, and writes through a new FileConfigurationSource.
 * TryHandleInvalidFile lets the user, through a Yes/No/Cancel delegate, back up a file before it
 * is reopened, and reports Updated when that works. History is not provided.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal partial class FileConfigurationSourceProvider : IConfigurationSourceProvider
  {
    private readonly IFileConfigurationSourceUI m_userInterface;

    public string DisplayedFileType => Properties.Resources.Filter_CymeDorConfigurationFile;

    /// <summary>
    /// The property has no setter or initializer, so it is always false.
    /// </summary>
    public bool ProvidesConfigurationHistory { get; }

    public FileConfigurationSourceProvider(IFileConfigurationSourceUI userInterface)
    {
      this.m_userInterface = userInterface ?? throw new ArgumentNullException("XPUUGQATYP");
    }

    public OpenResult TryOpenSourceAndConfiguration(
      out ConfigurationSource source,
      out IConfigurationRootNode configuration,
      ConfigurationStatus configurationStatus)
    {
      // A null file name is passed on as the file argument.
      return this.TryOpenSourceAndConfiguration(out source, out configuration, configurationStatus, null);
    }

    public SaveResult TryOpenSavingSourceAndSave(
      IConfigurationRootNode configuration,
      bool renewIds,
      out ConfigurationSource source)
    {
      string contentFile = this.m_userInterface.GetFileNameToSave(configuration);
      // A null name means the user chose no target, so the save stops with no source and nothing
      // written.
      if (contentFile == null)
      {
        source = null;
        return SaveResult.Cancelled;
      }
      source = new FileConfigurationSource(contentFile);
      // RenewIds is called on the caller's own configuration object before Save, so the saved
      // content reflects it.
      if (renewIds)
        configuration.RenewIds();
      source.Save(configuration);
      return SaveResult.Success;
    }

    public ConfigurationInformation[] GetConfigurationsHistory() => throw new NotSupportedException();

    private OpenResult TryHandleInvalidFile(
      FileConfigurationSource fileSource,
      Func<YesNoCancel> userSource,
      out IConfigurationRootNode configuration)
    {
      // Yes makes a backup before reopening, No reopens without a backup, and Cancel returns
      // without touching the file; any other value throws.
      switch (userSource())
      {
        case YesNoCancel.Yes:
          string destFileName = this.m_userInterface.GetBackUpFileName(fileSource.FileName);
          // If the backup name prompt gives null, the whole open is cancelled, not just the
          // backup.
          if (destFileName == null)
          {
            configuration = null;
            return OpenResult.Cancelled;
          }
          // The overwrite flag is true, so an existing file at the backup name is replaced.
          File.Copy(fileSource.FileName, destFileName, true);
          break;
        case YesNoCancel.No:
          break;
        case YesNoCancel.Cancel:
          configuration = null;
          return OpenResult.Cancelled;
        default:
          throw new NotSupportedException();
      }
      configuration = fileSource.Open(true, true);
      // Updated marks a configuration reopened through this path; a null result from Open becomes
      // Error.
      return configuration == null ? OpenResult.Error : OpenResult.Updated;
    }
  }
}
