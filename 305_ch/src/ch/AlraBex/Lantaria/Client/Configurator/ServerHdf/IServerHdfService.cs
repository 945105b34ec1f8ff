/*
 * Declares a service that exposes a server configuration source and data interface, lists
 * operation steps, and can cancel an operation or save to the server with an action.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;

namespace ch.AlraBex.Lantaria.Client.Configurator.ServerHdf
{
    public interface IServerHdfService
    {
        ServerConfigurationSource Source { get; }
        ServerDataInterface ServerDataInterface { get; }

        IEnumerable<IOperationInfo> GetSteps();

        void CancelOperation();

        void SaveAsServer(ServerHdfAction action);
    }
}
