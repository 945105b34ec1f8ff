/*
 * Gathers the active state entities of the active states groups for one device and builds a new
 * OpcUaStatesServerGroup from them for each client session passed to CreateOpcUaGroup. Unlike the
 * data factories, it sets no timestamping or publishing-interval rule. The constructor only throws
 * on a null device or group list and on an empty entity set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
using ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroups;
using Calrito.Opc.Ua.Client;

namespace ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroupFactories
{
    internal class OpcUaStatesServerGroupFactory : IOpcUaServerGroupFactory
    {
        private readonly IOpcUaDevice _device;
        private readonly Action<IEnumerable<StateItemNotification>> _provideStateItemsAction;
        /// <summary>
        /// A deferred query over the filtered groups, so each enumeration re-reads the IsActive
        /// flags of groups and entities.
        /// </summary>
        private readonly IEnumerable<OpcUaStateEntity> _stateEntities;

        public OpcUaStatesServerGroupFactory(
            IOpcUaDevice device, 
            IEnumerable<OpcUaStatesGroup> statesGroups,
            Action<IEnumerable<StateItemNotification>> provideStateItemsAction)
        {
            if (device == null) throw new ArgumentNullException("device");
            if (statesGroups == null) throw new ArgumentNullException("statesGroups");

            statesGroups = statesGroups.Where(p => p.IsActive);

            _device = device;
            _provideStateItemsAction = provideStateItemsAction;
            _stateEntities = statesGroups.SelectMany(p => p.OpcUaStateEntities.Where(e => e.IsActive));

            // Also thrown when every group is inactive, since the flattened sequence is then
            // empty.
            if (!_stateEntities.Any()) throw new ArgumentException("A states group needs entities to work on.");
        }

        public IOpcUaServerGroup CreateOpcUaGroup(ClientSession session, IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> entityControllerByEntityIdentifier)
        {
            // The device, entities and callback are reused unchanged. Only the session and
            // controller lookup differ per call.
            return new OpcUaStatesServerGroup(session, _device, _stateEntities, entityControllerByEntityIdentifier, _provideStateItemsAction);
        }
    }
}
