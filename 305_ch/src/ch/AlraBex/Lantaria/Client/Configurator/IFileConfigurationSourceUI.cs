using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal interface IFileConfigurationSourceUI
  {
    string GetFileNameToOpen();

    YesNoCancel HasToBackupCorruptedFile();

    YesNoCancel HasToBackupOldVersionFile();

    YesNoCancel HasToCloseTooRecentFile();

    string GetBackUpFileName(string originalFile);

    string GetFileNameToSave(IConfigurationRootNode configuration);
  }
}
