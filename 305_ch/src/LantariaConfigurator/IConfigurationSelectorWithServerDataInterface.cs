/*
 * Declares one query that supplies the server data interface to open.
 */
namespace LantariaConfigurator
{
    internal interface IConfigurationSelectorWithServerDataInterface
    {
        ch.AlraBex.Lantaria.Client.DataInterfaces.Server.ServerDataInterface GetServerToOpen();
    }
}
