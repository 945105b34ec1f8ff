using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Modbus;
using Modbus.Data;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
  /// <summary>
  /// Provides functionalities to update the processing blocks configured to the modbus device.
  /// </summary>
  internal sealed class ProcessingBlockUpdater
  {
    /// <summary>
    /// Gets the processing block.
    /// </summary>
    public ModbusProcessingBlock ProcessingBlock { get; }

    /// <summary>
    /// Gets a value indicating if one of the enabled data entities
    /// controlled by this updater is used.
    /// </summary>
    public bool IsUsed => _dataEntityControllers.Any(c => c.Value.IsUsed);

    /// <summary>
    /// The connected data entity controllers of this processing block,
    /// grouped by data entity.
    /// </summary>
    private readonly Dictionary<ModbusDataEntity, IDataEntityController> _dataEntityControllers
      = new Dictionary<ModbusDataEntity, IDataEntityController>();

    /// <summary>
    /// Initializes a new instance of the <see cref="ProcessingBlockUpdater"/> class.
    /// </summary>
    /// <param name="processingBlock">Processing block.</param>
    /// <param name="entityControllersProvider">Service that provides for data entity identifiers
    /// the instance of data entity controllers.</param>
    /// <exception cref="ArgumentNullException">If one of the parameters is null.</exception>
    public ProcessingBlockUpdater(
      ModbusProcessingBlock processingBlock,
      IDataProviderEntityControllersProvider entityControllersProvider)
    {
      if (entityControllersProvider == null)
      {
        throw new ArgumentNullException(nameof(entityControllersProvider));
      }

      ProcessingBlock = processingBlock ?? throw new ArgumentNullException(nameof(processingBlock));

      foreach (var e in processingBlock.Entities.Where(e => e.IsActive))
      {
        // Entities for which no controller is found are skipped silently and produce no data
        // items.
        if (entityControllersProvider.TryGetEntityController(e.Identifier,
          out IDataProviderDataEntityController controller))
        {
          _dataEntityControllers.Add(e, controller);
        }
      }
    }

    /// <summary>
    /// Creates the data items of the used data entities and adds them to the given list.
    /// </summary>
    /// <param name="createdDataItems">List that will be populated with created LANTARIA data item.</param>
    /// <param name="timestamp">Timestamp of the data collection.</param>
    /// <param name="modbusDataTables">Modbus data tables as LANTARIA data holders.</param>
    public void CreateDataItems(
      List<ILantariaDataItem> createdDataItems, DateTime timestamp,
      Dictionary<ModbusDataType, ModbusCompleteDataBlockTable> modbusDataTables)
    {
      // Only entities whose controller reports IsUsed produce an item, so a block with no
      // consumers adds nothing to the list.
      foreach (var e in _dataEntityControllers.Where(e => e.Value.IsUsed))
      {
        // Throws if no table exists for the entity's memory space; the base driver builds one
        // table for each memory space of its active entities.
        ModbusDataItem item =
          modbusDataTables[global::Lantaria.Modbus.Driver.Helper.ToModbusDataType(e.Key.MemorySpace)].CreateDataItem(e.Key, timestamp);

        createdDataItems.Add(item);
      }
    }
  }
}
