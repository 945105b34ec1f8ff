/*
 * Checks the active processing blocks of one device and collects their active entities, so that an
 * OpcGroupService can be built from them. It requires the active blocks to share one update rate
 * and one read mode, and to contain at least one active entity.
 */
namespace LANTARIA.Opc.Driver.Services
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using ch.AlraBex.Lantaria.Common.Configuration.Items;
  using ch.AlraBex.Lantaria.Common.Configuration.Opc;
  using ch.AlraBex.Lantaria.Configuration.Opc;
  using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

  using OPCDA.NET;

  internal class OpcProcessingBlockService
  {
    private readonly IOpcDevice m_device;
    private readonly TimeSpan m_updateRate;
    private readonly IEnumerable<OpcDataEntity> m_entities;
    private readonly OpcReadMode m_readMode;

    public OpcProcessingBlockService(IOpcDevice device, IEnumerable<OpcProcessingBlock> processingBlocks, TimeSpan updateRate)
    {
      if (device == null)
      {
        throw new ArgumentNullException(nameof(device));
      }

      if (processingBlocks == null)
      {
        throw new ArgumentNullException(nameof(processingBlocks));
      }

      // Deferred query: every later enumeration, including those inside the group service, filters
      // the blocks again.
      processingBlocks = processingBlocks.Where(p => p.IsActive);
      // Exactly one distinct rate is required; no active blocks gives zero distinct rates and so
      // also throws here.
      if (processingBlocks.Select(p => p.SynchronousUpdateRate).Distinct().Count() != 1)
      {
        throw new ArgumentException("The sampling rate has to be homogeneous in one product.", nameof(processingBlocks));
      }

      // Same rule for the read mode; the single value becomes the mode of every group created.
      var readModes = processingBlocks.Select(p => p.ReadMode).Distinct();
      if (readModes.Count() != 1)
      {
        throw new ArgumentException("The read mode needs to be homogeneous in a device.", nameof(processingBlocks));
      }

      m_readMode = readModes.First();
      m_device = device;
      m_updateRate = updateRate;
      // Kept as a lazy query, so each CreateOpcGroup call enumerates the blocks and entities
      // afresh.
      m_entities = processingBlocks.SelectMany(p => p.Entities.Where(e => e.IsActive));
      if (!m_entities.Any())
      {
        throw new ArgumentException("device without data entities");
      }
    }

    /// <summary>
    /// Each call builds and registers a new group on the given server; the stored update rate is
    /// the constructor's updateRate argument.
    /// </summary>
    public OpcGroupService CreateOpcGroup(OpcServer ocpServer, IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> entityControllerByEntityIdentifier)
    {
      return new OpcGroupService(m_device, ocpServer, m_entities, m_readMode, entityControllerByEntityIdentifier, m_updateRate);
    }
  }
}
