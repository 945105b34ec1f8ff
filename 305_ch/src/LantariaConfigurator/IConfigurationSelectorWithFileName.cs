/*
 * Declares one query that supplies the configuration file name to open.
 */
namespace LantariaConfigurator
{
    internal interface IConfigurationSelectorWithFileName
    {
        string GetFileNameToOpen();
    }
}
