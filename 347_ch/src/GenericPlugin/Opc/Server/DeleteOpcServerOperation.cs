/*
 * Deletes an OPC server through the management provider of a given OPC server node. The caller
 * sets the live and historical data access application ids, then calls Execute.
 */
using System;

using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement;
using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Nodes;

using JetBrains.Annotations;

namespace GenericPlugin.Opc.Server
{
    internal class DeleteOpcServerOperation
    {
        public Guid LiveDataAccessApplicationId { get; set; }
        public Guid HistoricalDataAccessApplicationId { get; set; }

        private readonly IOpcServerManagementProvider _serverManagementProvider;

        public DeleteOpcServerOperation([NotNull] OpcServerNode node)
        {
            _serverManagementProvider = node.ServerManagementProvider;
        }

        public void Execute()
        {
            // The call is refused only when both ids are empty. One set id is enough, and the
            // other is passed on as Guid.Empty.
            if (LiveDataAccessApplicationId == Guid.Empty && HistoricalDataAccessApplicationId == Guid.Empty)
            {
                throw new InvalidOperationException(Strings.DeleteOpcServerOperation_NoInnerVariable_ErrorMessage);
            }

            // The ids are checked before the provider, so missing ids are reported with their
            // message. A null provider gives an exception with no message.
            if (_serverManagementProvider == null)
            {
                throw new InvalidOperationException();
            }

            _serverManagementProvider.DeleteServer(LiveDataAccessApplicationId, HistoricalDataAccessApplicationId);
        }
    }
}
