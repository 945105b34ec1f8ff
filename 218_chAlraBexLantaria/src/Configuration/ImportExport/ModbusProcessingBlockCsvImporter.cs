/*
 * Turns rows of a Modbus processing-block CSV file into ModbusProcessingBlock and ModbusDataEntity
 * objects. Both parse methods read the reader's current row, so they act on whatever row was last
 * read. ParseProcessingBlock maps each row to a block. Rows whose names differ only in letter case
 * share one block through ParsedProcessingBlocks, and default-named rows share the block held in
 * _defaultProcessingBlock. When a row repeats a block, any differing block values are reported
 * into results and the first row's values are kept. ParseDataEntity then builds the row's entity
 * and adds it to the given block. Update copies back only the block fields whose columns held a
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Configuration.ImportExport
{
	public abstract class ModbusProcessingBlockCsvImporter : ProcessingBlockConfigurationCsvImporter
	{
		/// <summary>
		/// The first block created for a row with the default block name. Later default-named rows
		/// reuse it instead of creating another generated-name block.
		/// </summary>
		private ModbusProcessingBlock? _defaultProcessingBlock;
		private readonly ModbusProcessingBlockCsvReader _reader;

		protected override CsvWithDefinitionReader Reader => _reader;

		protected ModbusProcessingBlockCsvImporter(string filePath, char separator, Encoding encoding, bool duplicatesExistingNodes) : base(duplicatesExistingNodes)
		{
			_reader = new ModbusProcessingBlockCsvReader(filePath, separator, encoding);
		}
		/// <summary>
		/// The base class is disposed first, then the CSV reader this class owns.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			_reader?.Dispose();
		}

		protected ModbusDataEntity ParseDataEntity(ModbusProcessingBlock importedProcessingBlock, ModbusProcessingBlock? existingProcessingBlock)
		{
			Rectifier? parsedRectifier = null;
			// A qualifier name can match several rectifiers. The first match that is in the
			// supported phase or non-phase list is used, and with no such match the entity gets no
			// rectifier.
			if (_reader.CsvValues.DataEntityQualifier.Value != null && Rectifier.TryGetQualifiersFromName(_reader.CsvValues.DataEntityQualifier.Value.Name, out IEnumerable<Rectifier> allMatches))
			{
				parsedRectifier = allMatches.FirstOrDefault(r => GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Concat(GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers).Contains(r));
			}

			ModbusDataEntity parsedModbusDataEntity = new ModbusDataEntity()
			{
				Name = _reader.CsvValues.DataEntityName.Value,
				IsDisabled = _reader.CsvValues.DataEntityIsDisable.Value,
				EntityPhysicalQuantity = _reader.CsvValues.DataEntityPhysicalQuantity.Value,
				Unit = _reader.CsvValues.DataEntityUnit.Value,
				Rectifier = parsedRectifier,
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

			// The alarm is built only when the reader reports alarm columns for this row, which
			// mirrors the exporter writing nulls when there is no alarm.
			if (_reader.IsAlarmExisting)
			{
				var parsedAlarm = new FixedLimitsServerAlarm()
				{
					IsDisabled = _reader.CsvValues.AlarmIsDisabled.Value,
					IsEventGenerationDisabled = _reader.CsvValues.AlarmIsEventGenerationDisabled.Value,
					LimitsUnit = _reader.CsvValues.AlarmUnit.Value
				};

				// Limits are appended to the alarm's collection, while severities below are
				// assigned by position into Regions.
				foreach (var limit in _reader.CsvValues.AlarmLimits.Value)
				{
					parsedAlarm.Limits.Add(limit);
				}

				for (int i = 0; i < _reader.CsvValues.AlarmSeverities.Value.Length; i++)
				{
					parsedAlarm.Regions[i] = _reader.CsvValues.AlarmSeverities.Value[i];
				}

				parsedModbusDataEntity.ServerAlarms.Add(parsedAlarm);
			}

			// A default-pattern name is replaced by a generated name that avoids every entity name
			// already in the imported block and, if given, in the existing block. Union also drops
			// duplicate names.
			if (parsedModbusDataEntity.Name.Equals(ModbusProcessingBlockCsvDefinition.DataEntityDefaultNamePattern))
			{
				IEnumerable<ModbusDataEntity> irregularNameCheck = importedProcessingBlock.Entities;

				if (existingProcessingBlock != null)
				{
					irregularNameCheck = irregularNameCheck.Union(existingProcessingBlock.Entities);
				}

				parsedModbusDataEntity.Name = NamingHelper.GetNewName(
					ConfigurationConstants.ModbusEntityDefaultName,
					irregularNameCheck.Select(e => e.Name).ToArray(),
					LantariaConfigurationConstants.CopyPasteSuffix,
					true);
			}

			// The entity is added only after renaming, so its own placeholder name was not part of
			// the name check.
			importedProcessingBlock.AddChild(parsedModbusDataEntity);

			return parsedModbusDataEntity;
		}
		/// <summary>
		/// hadToCreate is true only when this call created and registered a new block. A reused
		/// block sets it to false.
		/// </summary>
		protected ModbusProcessingBlock ParseProcessingBlock(out bool hadToCreate, ICollection<CsvResultInfo> results, IEnumerable<ModbusProcessingBlock>? existingProcessingBlocks)
		{
			string currentLineName = _reader.CsvValues.ProcessingBlockName.Value;
			bool isCurrentProcessingBlockNameDefault = _reader.Definition.ProcessingBlockName.IsDefaultValue(currentLineName);
			// A second or later default-named row returns the remembered block after reporting its
			// differences.
			if (isCurrentProcessingBlockNameDefault &&
				_defaultProcessingBlock != null)
			{
				AddDifferencesWithCurrentLineToResults(_defaultProcessingBlock, results);
				hadToCreate = false;
				return _defaultProcessingBlock;
			}

			ModbusProcessingBlock parsedModbusProcessingBlock;

			// The key is the lower-cased row name, so rows named "Pump" and "PUMP" resolve to the
			// same block.
			if (ParsedProcessingBlocks.TryGetValue(
				currentLineName.ToLower(),
				out Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences> parsedModbusProcessingBlockTuple))
			{
				parsedModbusProcessingBlock = (ModbusProcessingBlock)parsedModbusProcessingBlockTuple.Item1;
				AddDifferencesWithCurrentLineToResults(parsedModbusProcessingBlock, results);
				hadToCreate = false;
			}
			else
			{
				parsedModbusProcessingBlock = new ModbusProcessingBlock
				{
					Name = _reader.CsvValues.ProcessingBlockName.Value,
					IsDisabled = _reader.CsvValues.ProcessingBlockIsDisable.Value,
					UpdateRate = _reader.CsvValues.ProcessingBlockUpdateRate.Value,
					RequestDataInBlock = _reader.CsvValues.ProcessingBlockRequestDataInBlock.Value
				};

				// A new default-named block gets a generated name unique among parsed and existing
				// blocks. It is still registered under the lower-cased default row name.
				if (isCurrentProcessingBlockNameDefault)
				{
					IEnumerable<string> irregularNameCheck = ParsedProcessingBlocks.Select(p => p.Value.Item1.Name);
					if (existingProcessingBlocks != null)
					{
						irregularNameCheck = irregularNameCheck.Union(existingProcessingBlocks.Select(pb => pb.Name));
					}

					parsedModbusProcessingBlock.Name = NamingHelper.GetNewName(
						ConfigurationConstants.ModbusProcessingBlockDefaultName,
						irregularNameCheck,
						ConfigurationConstants.FtpProcessingBlockDefaultName,
						true);
				}

				// Records which block columns held a value in this first row, for later use by
				// Update.
				var valuePresences = new ModbusProcessingBlockValuePresences
				{
					IsNamePresent = _reader.CsvValues.ProcessingBlockName.IsValuePresent,
					IsDisabledPresent = _reader.CsvValues.ProcessingBlockIsDisable.IsValuePresent,
					IsUpdateRatePresent = _reader.CsvValues.ProcessingBlockUpdateRate.IsValuePresent,
					IsRequestDataInBlockPresent = _reader.CsvValues.ProcessingBlockRequestDataInBlock.IsValuePresent
				};

				ParsedProcessingBlocks.Add(currentLineName.ToLower(), new(parsedModbusProcessingBlock, valuePresences));
				hadToCreate = true;
			}

			// Only the first default-named block is remembered, so every later default row is
			// handled by the early return above.
			if (isCurrentProcessingBlockNameDefault &&
				_defaultProcessingBlock == null)
			{
				_defaultProcessingBlock = parsedModbusProcessingBlock;
			}

			return parsedModbusProcessingBlock;
		}

		/// <summary>
		/// Copies a field only when its column was present in the file. For example, with only
		/// IsUpdateRatePresent true, just UpdateRate changes and the name, disabled flag and
		/// request mode stay as they were.
		/// </summary>
		protected static void Update(ModbusProcessingBlock processingBlockToUpdate, ModbusProcessingBlock parsedProcessingBlock, ModbusProcessingBlockValuePresences processingBlockValuePresences)
		{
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

		#region Private methods
		/// <summary>
		/// Only IsDisabled, UpdateRate and RequestDataInBlock are compared. Each mismatch adds one
		/// result holding the column definition, the row's block name, the kept value and the row's
		/// value. The block itself is not changed.
		/// </summary>
		private void AddDifferencesWithCurrentLineToResults(ModbusProcessingBlock processingBlock, ICollection<CsvResultInfo> results)
		{
			// Process block parameters
			// IsDisable
			if (processingBlock.IsDisabled != _reader.CsvValues.ProcessingBlockIsDisable.Value)
			{
				AddMatchingProcessingBlockDifferentValueResult(
					 _reader.Definition.ProcessingBlockIsDisable,
					_reader.CsvValues.ProcessingBlockName.Value,
					processingBlock.IsDisabled,
					_reader.CsvValues.ProcessingBlockIsDisable.Value,
					results);
			}
			// Update Rate
			if (processingBlock.UpdateRate != _reader.CsvValues.ProcessingBlockUpdateRate.Value)
			{
				AddMatchingProcessingBlockDifferentValueResult(
					_reader.Definition.ProcessingBlockUpdateRate,
					_reader.CsvValues.ProcessingBlockName.Value,
					processingBlock.UpdateRate,
					_reader.CsvValues.ProcessingBlockUpdateRate.Value,
					results);
			}
			// Request Data In Block
			if (processingBlock.RequestDataInBlock != _reader.CsvValues.ProcessingBlockRequestDataInBlock.Value)
			{
				AddMatchingProcessingBlockDifferentValueResult(
					_reader.Definition.ProcessingBlockRequestDataInBlock,
					_reader.CsvValues.ProcessingBlockName.Value,
					processingBlock.RequestDataInBlock,
					_reader.CsvValues.ProcessingBlockRequestDataInBlock.Value,
					results);
			}
		}
		#endregion

		/// <summary>
		/// Flags for which block columns held a value in the row that created the block.
		/// </summary>
		protected struct ModbusProcessingBlockValuePresences : IExportableProcessingBlockValuePresences
		{
			public bool IsNamePresent;
			public bool IsDisabledPresent;
			public bool IsUpdateRatePresent;
			public bool IsRequestDataInBlockPresent;
		}
	}
}
