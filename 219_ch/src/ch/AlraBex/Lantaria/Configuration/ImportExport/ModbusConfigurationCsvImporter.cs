/*
 * Abstract base for importing Modbus processing blocks and data entities from a CSV file read row
 * by row through a ModbusProcessingBlockCsvReader. For each row, a subclass calls
 * ParseProcessingBlock to find or create the row's block. It then calls ParseDataEntity, which
 * builds the entity from the same row and attaches it to that block. The two calls share the
 * reader's current row values, the inherited ParsedProcessingBlocks map keyed by lower-cased CSV
 * name, and _defaultProcessingBlock. ParseProcessingBlock must therefore run first for each row.
 * Update later copies onto an existing block only the fields whose columns had a value, using
 * presence flags recorded when the block was first created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Configuration.ImportExport
{
  /// <summary>
  /// Represents a CSV importer of a modbus configuration.
  /// </summary>
  public abstract class ModbusConfigurationCsvImporter : ProcessingBlockConfigurationCsvImporter
  {
    /// <summary>
    /// Structure defining if the properties of the processing block have a value in the CSV.
    /// </summary>
    protected struct ModbusProcessingBlockValuePresences : IExportableProcessingBlockValuePresences
    {
      /// <summary>
      /// Structure defining if the properties of the processing block have a value in the CSV.
      /// </summary>
      public bool IsNamePresent, IsDisabledPresent, IsUpdateRatePresent, IsRequestDataInBlockPresent;
    }

    /// <summary>
    /// Exposes the values of the row currently being read through CsvValues.
    /// </summary>
    private readonly ModbusProcessingBlockCsvReader _reader;

    /// <summary>
    /// The first block whose CSV name is the column's default value. Every later row with a default
    /// name is merged into it instead of creating another block.
    /// </summary>
    private ModbusProcessingBlock _defaultProcessingBlock;

    /// <inheritdoc />
    protected override CsvWithDefinitionReader Reader => _reader;

    /// <summary>
    /// Constructor that initializes the base class constructor.
    /// </summary>
    /// <param name="filePath">The path of the file to be read.</param>
    /// <param name="idProvider">The component that must deliver the IDs.</param>
    /// <param name="separator">The separator character used in the CSV file.</param>
    /// <param name="encoding">The encoding used in the CSV file.</param>
    /// <param name="duplicatesExistingNodes">Value indicating if duplicates should be imported (true) or ignored (false).</param>
    protected ModbusConfigurationCsvImporter(string filePath, IIdProvider idProvider, char separator, Encoding encoding, bool duplicatesExistingNodes)
      : base(duplicatesExistingNodes)
    {
      _reader = new ModbusProcessingBlockCsvReader(filePath, separator, encoding);
    }

    /// <inheritdoc />
    public override void Dispose()
    {
      // The base is disposed before the reader.
      base.Dispose();
      _reader?.Dispose();
    }

    /// <summary>
    /// Parses a data entity.
    /// </summary>
    /// <param name="importedProcessingBlock">The processing block.</param>
    /// <param name="existingProcessingBlock">The exiting processing block.</param>
    protected ModbusDataEntity ParseDataEntity(ModbusProcessingBlock importedProcessingBlock, ModbusProcessingBlock existingProcessingBlock)
    {
      // Stays null when the qualifier column is empty, when its name cannot be parsed, or when
      // none of the parsed rectifiers is supported.
      Rectifier rectifier = null;
      if (_reader.CsvValues.DataEntityQualifier.Value != null
          && Rectifier.TryGetQualifiersFromName(_reader.CsvValues.DataEntityQualifier.Value.Name, out var rectifiers))
      {
        // Of the rectifiers parsed from the name, keeps the first one found in the supported phase
        // or non-phase lists.
        rectifier = rectifiers
          .FirstOrDefault(r => GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Concat(GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers).Contains(r));
      }

      var entity = new ModbusDataEntity()
      {
        Name = _reader.CsvValues.DataEntityName.Value,
        IsDisabled = _reader.CsvValues.DataEntityIsDisable.Value,
        EntityPhysicalQuantity = _reader.CsvValues.DataEntityPhysicalQuantity.Value,
        Unit = _reader.CsvValues.DataEntityUnit.Value,
        Rectifier = rectifier,
        MinFullDisplayValue = _reader.CsvValues.DataEntityMinFullDisplay.Value,
        MaxFullDisplayValue = _reader.CsvValues.DataEntityMaxFullDisplay.Value,
        ScaleFactor = _reader.CsvValues.DataEntityValueMultiplier.Value,
        Offset = _reader.CsvValues.DataEntityValueOffset.Value,
        Swapping = _reader.CsvValues.DataEntityByteOrdering.Value.GetCorrespondingSwapping(),
        SourceType = _reader.CsvValues.DataEntityDataType.Value,
        Address = (ushort)_reader.CsvValues.DataEntityAddress.Value,
        MemorySpace = _reader.CsvValues.DataEntityMemorySpace.Value,
        RangeEnabled = _reader.CsvValues.DataEntityMeasurementRangeScalingEnabled.Value,
        RangeFrom = _reader.CsvValues.DataEntityMeasurementRangeScalingMin.Value,
        RangeTo = _reader.CsvValues.DataEntityMeasurementRangeScalingMax.Value
      };

      // An alarm is built only when the reader reports alarm values on this row.
      if (_reader.IsAlarmExisting)
      {
        var alarm = new FixedLimitsServerAlarm()
        {
          IsDisabled = _reader.CsvValues.AlarmIsDisabled.Value,
          IsEventGenerationDisabled = _reader.CsvValues.AlarmIsEventGenerationDisabled.Value,
          LimitsUnit = _reader.CsvValues.AlarmUnit.Value
        };
        // Limits are appended in file order.
        foreach (var limit in _reader.CsvValues.AlarmLimits.Value)
        {
          alarm.Limits.Add(limit);
        }
        // Severities are written into Regions position by position instead of being added.
        for (var i = 0; i < _reader.CsvValues.AlarmSeverities.Value.Length; ++i)
        {
          alarm.Regions[i] = _reader.CsvValues.AlarmSeverities.Value[i];
        }

        entity.ServerAlarms.Add(alarm);
      }

      // A name equal to the default pattern is replaced by a generated name that is unique among
      // the entities in the imported block and, when present, the existing block.
      if (entity.Name.Equals(ModbusProcessingBlockCsvDefinition.DataEntityDefaultNamePattern))
      {
        IEnumerable<ModbusDataEntity> existingEntities = importedProcessingBlock.Entities;
        if (existingProcessingBlock != null)
        {
          // Union drops duplicate entities, so one that appears in both blocks is counted once.
          existingEntities = existingEntities.Union(existingProcessingBlock.Entities);
        }
        entity.Name = NamingHelper.GetNewName(ConfigurationConstants.ModbusEntityDefaultName,
                                              existingEntities.Select(e => e.Name).ToArray(),
                                              LantariaConfigurationConstants.CopyPasteSuffix, true);
      }

      // The entity is attached only after naming, so the name generated above is checked against
      // the other entities and never against itself.
      importedProcessingBlock.AddChild(entity);

      return entity;
    }

    /// <summary>
    /// Parses the processing block.
    /// </summary>
    /// <param name="hadToCreate">Set to true if the processing block has been just created, false if it already existed.</param>
    /// <param name="results">Information collected about the already existing processing block.</param>
    /// <param name="existingProcessingBlocks">The list of already existing processing blocks.</param>
    protected ModbusProcessingBlock ParseProcessingBlock(out bool hadToCreate, ICollection<CsvResultInfo> results,
                                                         IEnumerable<ModbusProcessingBlock> existingProcessingBlocks)
    {
      var processingBlockName = _reader.CsvValues.ProcessingBlockName.Value;
      // Tells whether the row's block name is the column's default value, which triggers merging
      // and name generation below.
      var processingBlockNameIsDefaultValue = _reader.Definition.ProcessingBlockName.IsDefaultValue(processingBlockName);

      // After the first default-named row, each later default-named row returns that same block,
      // and only its value differences are reported.
      if (processingBlockNameIsDefaultValue && _defaultProcessingBlock != null)
      {
        AddDifferencesWithCurrentLineToResults(_defaultProcessingBlock, results);
        hadToCreate = false;
        return _defaultProcessingBlock;
      }

      ModbusProcessingBlock processingBlock;
      // The lookup is case-insensitive through ToLower, so "Block1" and "BLOCK1" resolve to the
      // same parsed block.
      if (ParsedProcessingBlocks.TryGetValue(processingBlockName.ToLower(), out var existingProcessingBlockInfos))
      {
        processingBlock = (ModbusProcessingBlock)existingProcessingBlockInfos.Item1;
        // For a block already parsed, this row's block-level values are only compared and
        // reported, never applied, so the first row's values win.
        AddDifferencesWithCurrentLineToResults(processingBlock, results);
        hadToCreate = false;
      }
      else
      {
        // Creates a new block from this row's block-level values.
        processingBlock = new ModbusProcessingBlock()
        {
          Name = _reader.CsvValues.ProcessingBlockName.Value,
          IsDisabled = _reader.CsvValues.ProcessingBlockIsDisable.Value,
          UpdateRate = _reader.CsvValues.ProcessingBlockUpdateRate.Value,
          RequestDataInBlock = _reader.CsvValues.ProcessingBlockRequestDataInBlock.Value,
        };

        if (processingBlockNameIsDefaultValue)
        {
          // A generated name avoids the blocks parsed so far and, when given, the existing ones.
          // The map key below still uses the raw CSV name.
          IEnumerable<string> existingNames = ParsedProcessingBlocks
            .Select(p => p.Value.Item1.Name);
          if (existingProcessingBlocks != null)
          {
            existingNames = existingNames.Union(existingProcessingBlocks.Select(pb => pb.Name));
          }
          processingBlock.Name = NamingHelper.GetNewName(ConfigurationConstants.ModbusProcessingBlockDefaultName,
                                                         existingNames,
                                                         ConfigurationConstants.FtpProcessingBlockDefaultName, true);
        }
        // Records which block columns had a value on the creating row, for use by Update.
        var processingBlockPresences = new ModbusProcessingBlockValuePresences()
        {
          IsNamePresent = _reader.CsvValues.ProcessingBlockName.IsValuePresent,
          IsDisabledPresent = _reader.CsvValues.ProcessingBlockIsDisable.IsValuePresent,
          IsUpdateRatePresent = _reader.CsvValues.ProcessingBlockUpdateRate.IsValuePresent,
          IsRequestDataInBlockPresent = _reader.CsvValues.ProcessingBlockRequestDataInBlock.IsValuePresent
        };

        // TryGetValue has just failed for this key, so Add does not meet a duplicate.
        ParsedProcessingBlocks.Add(processingBlockName.ToLower(), new Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences>(processingBlock, processingBlockPresences));
        hadToCreate = true;
      }

      // Remembers the first block created or found for a default name so that later default-named
      // rows reuse it.
      if (processingBlockNameIsDefaultValue && _defaultProcessingBlock == null)
      {
        _defaultProcessingBlock = processingBlock;
      }

      return processingBlock;
    }

    /// <summary>
    /// Updates the processing blocks.
    /// </summary>
    /// <param name="processingBlockToUpdate">The processing block to be update.</param>
    /// <param name="parsedProcessingBlock">The processing block parsed from file.</param>
    /// <param name="processingBlockValuePresences">Structure defining which of the processing block properties have a value in the CSV file.</param>
    protected static void Update(ModbusProcessingBlock processingBlockToUpdate,
                                 ModbusProcessingBlock parsedProcessingBlock,
                                 ModbusProcessingBlockValuePresences processingBlockValuePresences)
    {
      // Only fields whose column had a value overwrite the target. For example, an empty
      // update-rate cell leaves the existing UpdateRate unchanged.
      if (processingBlockValuePresences.IsNamePresent)
      {
        processingBlockToUpdate.Name = parsedProcessingBlock.Name;
      }
      
      if (processingBlockValuePresences.IsRequestDataInBlockPresent)
      {
        processingBlockToUpdate.RequestDataInBlock = parsedProcessingBlock.RequestDataInBlock;
      }

      if (processingBlockValuePresences.IsUpdateRatePresent)
      {
        processingBlockToUpdate.UpdateRate = parsedProcessingBlock.UpdateRate;
      }

      if (processingBlockValuePresences.IsDisabledPresent)
      {
        processingBlockToUpdate.IsDisabled = parsedProcessingBlock.IsDisabled;
      }
    }

    /// <summary>
    /// Compares the current row's block-level values with those already held by the block. For each
    /// field that differs, it adds one result naming the row's CSV block name, the held value and
    /// the row's value.
    /// </summary>
    private void AddDifferencesWithCurrentLineToResults(ModbusProcessingBlock processingBlock, ICollection<CsvResultInfo> results)
    {
      if (processingBlock.IsDisabled != _reader.CsvValues.ProcessingBlockIsDisable.Value)
      {
        AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockIsDisable,
                                                       _reader.CsvValues.ProcessingBlockName.Value,
                                                       processingBlock.IsDisabled, _reader.CsvValues.ProcessingBlockIsDisable.Value,
                                                       results);
      }

      if (processingBlock.UpdateRate != _reader.CsvValues.ProcessingBlockUpdateRate.Value)
      {
        AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockUpdateRate,
                                                       _reader.CsvValues.ProcessingBlockName.Value,
                                                       processingBlock.UpdateRate, _reader.CsvValues.ProcessingBlockUpdateRate.Value,
                                                       results);
      }

      if (processingBlock.RequestDataInBlock != _reader.CsvValues.ProcessingBlockRequestDataInBlock.Value)
      {
        AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockRequestDataInBlock,
                                                       _reader.CsvValues.ProcessingBlockName.Value,
                                                       processingBlock.RequestDataInBlock, _reader.CsvValues.ProcessingBlockRequestDataInBlock.Value,
                                                       results);
      }
    }
  }
}
