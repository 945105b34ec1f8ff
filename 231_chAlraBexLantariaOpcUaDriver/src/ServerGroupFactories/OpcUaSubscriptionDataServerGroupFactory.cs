/*
 * Checks a subscription data group's processing blocks and builds a new
 * OpcUaSubscriptionDataServerGroup for each client session from the active entities of the active
 * blocks. The checks match the polling factory except for timestamping: a block may use either the
 * OPC UA server or source timestamp, and anything else throws. The device, update rate and
 * callback are kept as given and passed to every group it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroups;
using Calrito.Opc.Ua.Client;

namespace ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroupFactories
{
    internal class OpcUaSubscriptionDataServerGroupFactory : IOpcUaServerGroupFactory
    {
        private readonly IOpcUaDevice _device;
        private readonly TimeSpan _updateRate;
        private readonly Action<IEnumerable<ILantariaDataItem>> _provideDataItemsAction;
        /// <summary>
        /// A deferred query that runs again on each enumeration and re-reads the IsActive flags of
        /// blocks and entities.
        /// </summary>
        private readonly IEnumerable<OpcUaDataEntity> _entities;

        public OpcUaSubscriptionDataServerGroupFactory(
            IOpcUaDevice device,
            IEnumerable<OpcUaProcessingBlock> processingBlocks,
            TimeSpan updateRate,
            Action<IEnumerable<ILantariaDataItem>> provideDataItemsAction)
        {
            if (device == null) throw new ArgumentNullException("device");
            if (processingBlocks == null) throw new ArgumentNullException("processingBlocks");
            // Applied to all blocks, inactive ones included, before the IsActive filter below.
            if (processingBlocks.Any(pb => pb.Timestamping != OpcUaTimestamping.OpcUaServerTimestamp
                && pb.Timestamping != OpcUaTimestamping.OpcUaSourceTimestamp))
                throw new ArgumentException("Only server or device timestamping supported", "processingBlocks");

            processingBlocks = processingBlocks.Where(p => p.IsActive);
            var publishingIntervals = processingBlocks.Select(p => p.PublishingInterval).Distinct();
            // Only active blocks are counted. Intervals of 500 ms and 500 ms pass, 500 ms and 1 s
            // throw, and zero active blocks also throw here with a count of 0.
            if (publishingIntervals.Count() != 1) throw new ArgumentException("The communication for all data entities in a subscription group must have the same PublishingInterval.", "processingBlocks");

            _device = device;
            _updateRate = updateRate;
            _provideDataItemsAction = provideDataItemsAction;
            _entities = processingBlocks.SelectMany(p => p.Entities.Where(e => e.IsActive));

            // Reached when active blocks exist but none of their entities is active.
            if (!_entities.Any()) throw new ArgumentException("A data server group needs entities to work on.");
        }

        public IOpcUaServerGroup CreateOpcUaGroup(
            ClientSession session,
            IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> entityControllerByEntityIdentifier)
        {
            return new OpcUaSubscriptionDataServerGroup(
                session,
                _device,
                _entities,
                entityControllerByEntityIdentifier,
                _updateRate,
                _provideDataItemsAction);
        }
    }
}
