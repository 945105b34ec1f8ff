/*
 * Declares the prompts a file-based configuration selector needs: picking which files to open,
 * save or back up, and whether to back up.
 */
namespace LantariaConfigurator
{
    internal interface IConfigurationSelectorFromFile
    {
        string GetFileNameToOpen();
        OverwriteResult HasToBackupCorruptedFile();
        OverwriteResult HasToBackupOldVersionFile();
        string GetFileNameToBackupFile(string originalFile);

        string GetFileNameToSave(ch.AlraBex.Lantaria.Common.Configuration.IConfigurationRootNode configuration);
    }
}
