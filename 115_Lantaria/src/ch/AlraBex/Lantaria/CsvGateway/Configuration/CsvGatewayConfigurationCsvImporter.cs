/*
 * Reads configuration CSV rows back into processing blocks and data entities, as the abstract base
 * for concrete importers. For each row, ParseProcessingBlock finds or creates the block named in
 * the current row. ParseDataEntity then builds that row's entity with its alarms and adds it to
 * the block. Blocks are remembered across rows in the inherited ParsedProcessingBlocks dictionary,
 * keyed by lowercased name. All rows that carry the default block name share the one block cached
 * in _defaultProcessingBlock. Both parse methods read the reader's current row values, so they
 * must run after the reader has advanced to a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public abstract class CsvGatewayConfigurationCsvImporter : ProcessingBlockConfigurationCsvImporter
    {
        /// <summary>
        /// It is created in the constructor and disposed in Dispose. It is also exposed to the base
        /// class through Reader.
        /// </summary>
        private readonly CsvGatewayConfigurationCsvReader _reader;
        /// <summary>
        /// Starts as null and is set by the first row whose block name is the definition's default
        /// value. Every later default-named row then returns this same block.
        /// </summary>
        private CsvGatewayProcessingBlock _defaultProcessingBlock;

        protected override CsvWithDefinitionReader Reader => _reader;

        protected CsvGatewayConfigurationCsvImporter(string filePath, char separator, Encoding encoding,
             bool duplicatesExistingNodes)
            : base(duplicatesExistingNodes)
        {
            _reader = new CsvGatewayConfigurationCsvReader(filePath, separator, encoding);
        }

        /// <summary>
        /// The base is disposed first, then this class's reader.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _reader?.Dispose();
        }

        protected CsvGatewayDataEntity ParseDataEntity(CsvGatewayProcessingBlock importedProcessingBlock, CsvGatewayProcessingBlock existingProcessingBlock)
        {
            // DataEntityType picks the factory, which reads the remaining entity columns straight
            // from the reader's current row.
            var newDataEntity = DataEntityFactoryManager.GetFactory(_reader.CsvValues.DataEntityType.Value).CreateDateEntity(_reader);

            // Create alarm
            if (_reader.IsFixedLimitsAlarmExisting)
            {
                newDataEntity.ServerAlarms.Add(ReadFixedLimitsAlarm());
            }
            if (_reader.IsAcceptanceRegionAlarmExisting)
            {
                newDataEntity.ServerAlarms.Add(ReadAcceptanceRegionAlarm());
            }
            // An entity carrying the default name pattern gets a unique generated name. The name
            // is checked against entities already in the imported block and, when given, in the
            // existing block.
            if (newDataEntity.Name.Equals(CsvGatewayConfigurationCsvDefinition.DataEntityDefaultNamePattern))
            {
                var existingNames = importedProcessingBlock.Entities.AsEnumerable();
                if (existingProcessingBlock != null)
                {
                    // Union works on the entity objects, not their names. Equal names from both
                    // blocks still appear twice in the name list passed below.
                    existingNames = existingNames.Union(existingProcessingBlock.Entities);
                }

                newDataEntity.Name = NamingHelper.GetNewName(
                    CsvGatewayConfigurationCsvDefinition.DataEntityCopyNamePattern,
                    existingNames.Select(e => e.Name).ToArray(),
                    CsvGatewayConfigurationCsvDefinition.DataEntityDefaultNamePattern,
                    true);
            }

            // The entity is added to the imported block even when the block was returned from the
            // cache by ParseProcessingBlock.
            importedProcessingBlock.AddChild(newDataEntity);
            return newDataEntity;
        }

        /// <summary>
        /// Returns the block for the current row. hadToCreate is true only when a new block was
        /// built and registered on this call.
        /// </summary>
        protected CsvGatewayProcessingBlock ParseProcessingBlock(out bool hadToCreate, ICollection<CsvResultInfo> results,
            IEnumerable<CsvGatewayProcessingBlock> existingProcessingBlocks)
        {
            var processingBlockName = _reader.CsvValues.ProcessingBlockName.Value;
            // The default check uses the raw name from the file, before any renaming.
            var processingBlockIsDefault = _reader.Definition.ProcessingBlockName.IsDefaultValue(processingBlockName);

            // If processing block is default and the processing block has already been parsed
            if (processingBlockIsDefault && _defaultProcessingBlock != null)
            {
                // Only the disabled flag is compared with the current row. A mismatch is reported
                // in results, and the block keeps its first-read value.
                AddDifferencesWithCurrentLineToResults(_defaultProcessingBlock, results);
                hadToCreate = false;

                return _defaultProcessingBlock;
            }

            // If processing block was already parsed
            if(ParsedProcessingBlocks.TryGetValue(processingBlockName.ToLower(), out Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences> pair))
            {
                // The dictionary key is the lowercased file name, so "Line1" and "LINE1" resolve
                // to the same block.
                var result = (CsvGatewayProcessingBlock)pair.Item1;
                AddDifferencesWithCurrentLineToResults(result, results);
                hadToCreate = false;

                // Caches the default block when it was registered earlier without being recorded
                // here, so later default rows take the faster path above.
                if (processingBlockIsDefault && _defaultProcessingBlock == null)
                {
                    _defaultProcessingBlock = result;
                }

                return result;
            }
            
            // The block is built from the row's name and disabled flag. Its entities come later
            // through ParseDataEntity.
            var newProcessingBlock = new CsvGatewayProcessingBlock
            {
                Name = _reader.CsvValues.ProcessingBlockName.Value,
                IsDisabled = _reader.CsvValues.ProcessingBlockIsDisable.Value
            };

            // Change default name by new name
            if (processingBlockIsDefault)
            {
                // A generated name must differ from every block parsed so far and from any
                // existing blocks passed in.
                var existingNames = ParsedProcessingBlocks.Select(p => p.Value.Item1.Name)
;
                if(existingProcessingBlocks != null)
                {
                   existingNames = existingNames.Union(existingProcessingBlocks.Select(pb => pb.Name));
                }
                newProcessingBlock.Name = NamingHelper.GetNewName(
                    CsvGatewayConfigurationCsvDefinition.ProcessingBlockNamePattern,
                    existingNames,
                    CsvGatewayConfigurationCsvDefinition.DefaultProcessingBlockName,
                    true
                    );
            }

            // Records whether each column had a value in the file, so Update can later overwrite
            // only what the file actually provided.
            var valuePresences = new CsvGatewayProcessingBlockValuePresences
            {
                IsNamePresent = _reader.CsvValues.ProcessingBlockName.IsValuePresent,
                IsDisabledPresent = _reader.CsvValues.ProcessingBlockIsDisable.IsValuePresent
            };

            // The block is registered under the lowercased original name, not the generated one.
            // Later default-named rows therefore also match this entry.
            ParsedProcessingBlocks.Add(processingBlockName.ToLower(), new Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences>(newProcessingBlock, valuePresences));
            
            hadToCreate = true;

            // Save default processing block as parsed (if not already done)
            if (processingBlockIsDefault && _defaultProcessingBlock == null)
            {
                _defaultProcessingBlock = newProcessingBlock;
            }

            return newProcessingBlock;
        }

        /// <summary>
        /// Copies the name and disabled flag to the target block only when the file supplied them.
        /// For example, an empty disabled cell leaves the target's IsDisabled unchanged.
        /// </summary>
        protected static void Update(CsvGatewayProcessingBlock processingBlockToUpdate, CsvGatewayProcessingBlock parsedProcessingBlock, CsvGatewayProcessingBlockValuePresences processingBlockValuePresences)
        {
            if (processingBlockValuePresences.IsNamePresent)
            {
                processingBlockToUpdate.Name = parsedProcessingBlock.Name;
            }
            if (processingBlockValuePresences.IsDisabledPresent)
            {
                processingBlockToUpdate.IsDisabled = parsedProcessingBlock.IsDisabled;
            }
        }

        /// <summary>
        /// Compares only IsDisabled against the current row and passes any mismatch to the base
        /// class's result reporting, keyed by the block name from the row.
        /// </summary>
        private void AddDifferencesWithCurrentLineToResults(CsvGatewayProcessingBlock processingBlock, ICollection<CsvResultInfo> results)
        {
            if (processingBlock.IsDisabled != _reader.CsvValues.ProcessingBlockIsDisable.Value)
            {
                AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockIsDisable, _reader.CsvValues.ProcessingBlockName.Value, processingBlock.IsDisabled, _reader.CsvValues.ProcessingBlockIsDisable.Value, results);
            }
        }

        private FixedLimitsServerAlarm ReadFixedLimitsAlarm()
        {
            var alarm = new FixedLimitsServerAlarm
            {
                IsDisabled = _reader.CsvValues.FixedLimitsAlarmIsDisabled.Value,
                IsEventGenerationDisabled = _reader.CsvValues.FixedLimitsAlarmIsEventGenerationDisabled.Value,
                LimitsUnit = _reader.CsvValues.FixedLimitsAlarmUnit.Value
            };
            // Limits are appended in file order.
            foreach (var limit in _reader.CsvValues.FixedLimitsAlarmLimits.Value)
            {
                alarm.Limits.Add(limit);
            }
            // Regions are assigned by index rather than appended. This relies on the new alarm
            // already having a slot for each severity read from the file.
            for (var i = 0; i < _reader.CsvValues.FixedLimitsAlarmSeverities.Value.Length; i++)
            {
                alarm.Regions[i] = _reader.CsvValues.FixedLimitsAlarmSeverities.Value[i];
            }

            return alarm;
        }

        /// <summary>
        /// Every acceptance-region field is taken from the row. Callers invoke this only when the
        /// reader reports the alarm columns as present.
        /// </summary>
        private RingSectorAcceptanceRegionServerAlarm ReadAcceptanceRegionAlarm()
        {
            var alarm = new RingSectorAcceptanceRegionServerAlarm
            {
                IsDisabled = _reader.CsvValues.AcceptanceRegionAlarmIsDisabled.Value,
                IsEventGenerationDisabled = _reader.CsvValues.AcceptanceRegionAlarmIsEventGenerationDisabled.Value,
                MinAmplitude = _reader.CsvValues.AcceptanceRegionAlarmMinAmplitude.Value,
                MaxAmplitude = _reader.CsvValues.AcceptanceRegionAlarmMaxAmplitude.Value,
                MinPhase = _reader.CsvValues.AcceptanceRegionAlarmMinPhase.Value,
                MaxPhase = _reader.CsvValues.AcceptanceRegionAlarmMaxPhase.Value,
                InsideSeverity = _reader.CsvValues.AcceptanceRegionAlarmInsideSeverity.Value,
                OutsideSeverity = _reader.CsvValues.AcceptanceRegionAlarmOutsideSeverity.Value
            };

            return alarm;
        }

        /// <summary>
        /// The presence flags returned alongside each parsed block. Update checks them to decide
        /// which block values to copy.
        /// </summary>
        protected struct CsvGatewayProcessingBlockValuePresences : IExportableProcessingBlockValuePresences
        {
            public bool IsNamePresent;
            public bool IsDisabledPresent;
        }
    }
}
