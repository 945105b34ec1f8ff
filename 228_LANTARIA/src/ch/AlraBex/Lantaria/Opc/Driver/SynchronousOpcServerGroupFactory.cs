/*
 * Checks one device's OPC processing blocks and builds SynchronousOpcServerGroup instances from
 * them. Only active blocks count, and they must share one synchronous update rate and one read
 * mode and supply at least one active entity. CreateOpcGroup passes the collected entities, the
 * read mode and the rate given to the constructor to a new group for the given server.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

using OPCDA.NET;

namespace ch.AlraBex.Lantaria.Opc.Driver
{
    internal class SynchronousOpcServerGroupFactory
    {
        private readonly IOpcDevice m_device;
        private readonly TimeSpan m_updateRate;
        private readonly IEnumerable<OpcDataEntity> m_entities;
        private readonly OpcReadMode m_readMode;

        public SynchronousOpcServerGroupFactory(IOpcDevice device, IEnumerable<OpcProcessingBlock> processingBlocks, TimeSpan updateRate)
        {
            if (device == null) throw new ArgumentNullException("device");
            if (processingBlocks == null) throw new ArgumentNullException("processingBlocks");

            // This is a deferred LINQ filter, so each later check enumerates it again against the
            // source.
            processingBlocks = processingBlocks.Where(p => p.IsActive);

            // Also throws when no block is active, because zero distinct rates is not one. The
            // rate checked here is not stored; m_updateRate comes from the updateRate argument.
            if (processingBlocks.Select(p => p.SynchronousUpdateRate).Distinct().Count() != 1)
            {
                throw new ArgumentException("Processing blocks should have the same update rate.", "processingBlocks");
            }

            IEnumerable<OpcReadMode> readModes = processingBlocks.Select(p => p.ReadMode).Distinct();
            if (readModes.Count() != 1)
            {
                throw new ArgumentException("Processing blocks should have the same read mode.", "processingBlocks");
            }
            m_readMode = readModes.First();

            m_device = device;
            m_updateRate = updateRate;

            // A lazy query, evaluated again each time a group constructor enumerates it.
            m_entities = processingBlocks.SelectMany(p => p.Entities.Where(e => e.IsActive));
            if (!m_entities.Any())
            {
                throw new ArgumentException("Processing blocks should contain an active entity");
            }
        }

        public SynchronousOpcServerGroup CreateOpcGroup(OpcServer ocpServer, IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> entityControllerByEntityIdentifier)
        {
            return new SynchronousOpcServerGroup(m_device, ocpServer, m_entities, m_readMode, entityControllerByEntityIdentifier, m_updateRate);
        }
    }
}
