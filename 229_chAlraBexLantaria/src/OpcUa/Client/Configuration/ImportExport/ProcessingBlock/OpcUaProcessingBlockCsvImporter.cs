/*
 * Turns the current row of an OPC UA processing block CSV file into configuration objects. The
 * reader parses each row into its CsvValues. ParseProcessingBlock is called for that row first: it
 * finds or creates the block, keyed by its lowercased CSV name in the inherited
 * ParsedProcessingBlocks. ParseDataEntity then builds an entity from the same row and adds it to
 * that block. When a row names a block that already exists, the differences go into the results.
 * Update later copies only the columns that were present in the file onto an existing block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OpcUaResources = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock
{
    /// <summary>
    ///     Handles the import of OPC UA processing blocks from a CSV file.
    /// </summary>
    public abstract class OpcUaProcessingBlockCsvImporter : ProcessingBlockConfigurationCsvImporter
    {
        #region Fields

        /// <summary>
        /// Created by the constructor and released in Dispose; the base class reads rows through it
        /// via Reader, and both Parse methods read its CsvValues for the current row.
        /// </summary>
        private readonly OpcUaProcessingBlockCsvReader _reader;
        /// <summary>
        /// Selects how alarm columns are applied in ParseDataEntity: the entity's built-in
        /// amplitude alarm, or a separately added FixedLimitsServerAlarm.
        /// </summary>
        private readonly bool _newAlarmFormat;

        /// <summary>
        /// First block whose CSV name is the definition's default value; later rows with the
        /// default name return it directly.
        /// </summary>
        private OpcUaProcessingBlock _defaultProcessingBlock;

        #endregion

        #region Properties

        /// <summary>
        /// Hands the base class the same reader instance whose typed values this class consumes.
        /// </summary>
        protected override CsvWithDefinitionReader Reader => _reader;

        #endregion

        #region Constructors

        protected OpcUaProcessingBlockCsvImporter(string filePath, char separator, Encoding encoding, bool duplicatesExistingNodes, bool newAlarmFormat) : base(duplicatesExistingNodes)
        {
            _newAlarmFormat = newAlarmFormat;
            _reader = new OpcUaProcessingBlockCsvReader(filePath, separator, encoding);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes the base first, then the reader; the null-conditional call tolerates a reader
        /// that was never assigned.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _reader?.Dispose();
        }

        /// <summary>
        /// Reads only the current row, so call it after ParseProcessingBlock has produced
        /// importedProcessingBlock for that row; existingProcessingBlock may be null and is used
        /// only for name uniqueness.
        /// </summary>
        protected OpcUaDataEntity ParseDataEntity(OpcUaProcessingBlock importedProcessingBlock, OpcUaProcessingBlock existingProcessingBlock)
        {
            Rectifier? rectifier = null;
            // The rectifier stays null when no qualifier column value exists or its name yields no
            // qualifiers.
            if (_reader.CsvValues.DataEntityQualifier.Value is not null && Rectifier.TryGetQualifiersFromName(_reader.CsvValues.DataEntityQualifier.Value.Name, out var qualifiers))
            {
                // Keeps the first qualifier that appears in either the phase or the non-phase
                // supported list; unsupported qualifiers are ignored.
                rectifier = qualifiers.FirstOrDefault(r => GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Concat(GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers).Contains(r));
            }

            var newEntity = new OpcUaScalarDataEntity
            {
                Name = _reader.CsvValues.DataEntityName.Value,
                IsDisabled = _reader.CsvValues.DataEntityIsDisable.Value,

                OpcUaNode = _reader.CsvValues.DataEntityOpcNode.Value,

                EntityPhysicalQuantity = _reader.CsvValues.DataEntityPhysicalQuantity.Value,
                Unit = _reader.CsvValues.DataEntityUnit.Value,
                Rectifier = rectifier,
                MinFullDisplayValue = _reader.CsvValues.DataEntityMinFullDisplay.Value,
                MaxFullDisplayValue = _reader.CsvValues.DataEntityMaxFullDisplay.Value,

                ScaleFactor = _reader.CsvValues.DataEntityScaleFactor.Value,
                Offset = _reader.CsvValues.DataEntityOffset.Value
            };

            // Alarm
            if (_reader.IsAlarmExisting)
            {
                // New format: limits are written into the entity's existing
                // AmplitudeFixedLimitsAlarm, indexed by severity.
                if (_newAlarmFormat)
                {
                    newEntity.AmplitudeFixedLimitsAlarm.IsDisabled = _reader.CsvValues.AlarmIsDisabled.Value;
                    newEntity.AmplitudeFixedLimitsAlarm.IsEventGenerationDisabled = _reader.CsvValues.AlarmIsEventGenerationDisabled.Value;
                    var alarmUnit = _reader.CsvValues.AlarmUnit.Value;
                    newEntity.AmplitudeFixedLimitsAlarm.FixedLimitsAlarmsLimitsUnit = alarmUnit;
                    // valuesIndex advances separately from i because Severity1 entries consume no
                    // limit. For example, severities Severity1, A, B with limits 10, 20 give A a
                    // limit of 10 and B a limit of 20.
                    var valuesIndex = 0;
                    for (var i = 0; i < _reader.CsvValues.AlarmSeverities.Value.Length; i++)
                    {
                        var severity = _reader.CsvValues.AlarmSeverities.Value[i];
                        if (severity == SeverityLevel.Severity1) continue;
                        // Severities beyond the number of limits are left as they were.
                        if (valuesIndex >= _reader.CsvValues.AlarmLimits.Value.Length) continue;

                        var limit = newEntity.AmplitudeFixedLimitsAlarm[severity];
                        limit.Limit = new PhysicalValue(_reader.CsvValues.AlarmLimits.Value[valuesIndex], alarmUnit, true);
                        // Only severities that received a limit are enabled; the others keep their
                        // existing state.
                        limit.IsDisabled = false;

                        valuesIndex++;
                    }
                }
                else
                {
                    // Old format: limits and regions are copied by position into a new server
                    // alarm, and Severity1 is not skipped here.
                    var alarm = new FixedLimitsServerAlarm
                    {
                        IsDisabled = _reader.CsvValues.AlarmIsDisabled.Value,
                        IsEventGenerationDisabled = _reader.CsvValues.AlarmIsEventGenerationDisabled.Value,
                        LimitsUnit = _reader.CsvValues.AlarmUnit.Value
                    };
                    foreach (var limit in _reader.CsvValues.AlarmLimits.Value)
                    {
                        alarm.Limits.Add(limit);
                    }
                    for (var i = 0; i < _reader.CsvValues.AlarmSeverities.Value.Length; i++)
                    {
                        // Regions are filled by position and are not paired with limits the way
                        // the new format pairs them.
                        alarm.Regions[i] = _reader.CsvValues.AlarmSeverities.Value[i];
                    }
                    newEntity.ServerAlarms.Add(alarm);
                }
            }

            // Avoid name duplication.
            if (newEntity.Name.Equals(OpcUaProcessingBlockCsvDefinition.DATA_ENTITY_DEFAULT_NAME_PATTERN))
            {
                // Only the default placeholder name triggers renaming, and the comparison is an
                // exact string match. Candidate names come from the imported block and, when
                // given, the existing block; Union drops entities that appear in both.
                IEnumerable<OpcUaDataEntity> existingEntities = importedProcessingBlock.Entities;
                if (existingProcessingBlock is not null)
                {
                    existingEntities = existingEntities.Union(existingProcessingBlock.Entities);
                }

                // Produces a name from the localized pattern that does not clash with any
                // collected entity name.
                newEntity.Name = NamingHelper.GetNewName(OpcUaResources.OpcUaProcessingBlock_EntityDefaultNamePattern, existingEntities.Select(e => e.Name).ToArray(), "", useNumberOnFirstElement: true);
            }

            // Add new entity.
            importedProcessingBlock.AddChild(newEntity);

            // The returned entity is already a child of importedProcessingBlock.
            return newEntity;
        }

        /// <summary>
        /// hadToCreate is true only when this row created a new block. When the row reuses a block,
        /// mismatching column values are reported into results.
        /// </summary>
        protected OpcUaProcessingBlock ParseProcessingBlock(out bool hadToCreate, ICollection<CsvResultInfo> results, IEnumerable<OpcUaProcessingBlock> existingProcessingBlocks)
        {
            // Default processing block
            var processingBlockName = _reader.CsvValues.ProcessingBlockName.Value;
            // A row counts as the default block when its name equals the definition's default
            // value for that column.
            var isDefaultProcessingBlock = _reader.Definition.ProcessingBlockName.IsDefaultValue(processingBlockName);
            // Every later default-named row reuses the cached block and is checked against it for
            // differences.
            if (isDefaultProcessingBlock && _defaultProcessingBlock != null)
            {
                AddDifferencesWithCurrentLineToResults(_defaultProcessingBlock, results);
                hadToCreate = false;
                return _defaultProcessingBlock;
            }

            // Processing block
            OpcUaProcessingBlock processingBlock;
            // The key is lowercased, so "Line A" and "line a" resolve to the same block.
            if (ParsedProcessingBlocks.TryGetValue(processingBlockName.ToLower(), out var valueTuple))
            {
                // The dictionary stores interface types, so the block is cast back to its concrete
                // type.
                processingBlock = (OpcUaProcessingBlock)valueTuple.Item1;
                AddDifferencesWithCurrentLineToResults(processingBlock, results);

                hadToCreate = false;
            }
            else
            {
                // Builds the block from the row, converting the TimeSpan publishing interval to a
                // Duration.
                var newProcessingBlock = new OpcUaProcessingBlock
                {
                    Name = _reader.CsvValues.ProcessingBlockName.Value,
                    IsDisabled = _reader.CsvValues.ProcessingBlockIsDisable.Value,

                    PublishingInterval = Duration.FromTimeSpan(_reader.CsvValues.ProcessingBlockPublishingInterval.Value),
                    Timestamping = _reader.CsvValues.ProcessingBlockTimestamping.Value
                };

                // A default-named row gets a generated name that is unique among blocks parsed so
                // far and the existing blocks passed in.
                if (isDefaultProcessingBlock)
                {
                    // Enumerated lazily; it is evaluated inside GetNewName before the Add below,
                    // so the new block is not among the names.
                    var existingNames = ParsedProcessingBlocks.Select(p => p.Value.Item1.Name);
                    if (existingProcessingBlocks is not null)
                    {
                        existingNames = existingNames.Union(existingProcessingBlocks.Select(pb => pb.Name));
                    }

                    newProcessingBlock.Name = NamingHelper.GetNewName(OpcUaResources.OpcUaProcessingBlock_EntityDefaultNamePattern, existingNames, "", useNumberOnFirstElement: true);
                }

                // Records which columns actually had values, so that Update overwrites only those.
                var newPresences = new OpcUaProcessingBlockValuePresences
                {
                    IsNamePresent = _reader.CsvValues.ProcessingBlockName.IsValuePresent,
                    IsDisabledPresent = _reader.CsvValues.ProcessingBlockIsDisable.IsValuePresent,
                    IsSynchronousUpdateRatePresent = _reader.CsvValues.ProcessingBlockPublishingInterval.IsValuePresent,
                    IsTimestampingPresent = _reader.CsvValues.ProcessingBlockTimestamping.IsValuePresent
                };
                // Stored under the lowercased CSV name, not the generated name, so later
                // default-named rows still match this entry.
                ParsedProcessingBlocks.Add(processingBlockName.ToLower(), new Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences>(newProcessingBlock, newPresences));

                processingBlock = newProcessingBlock;
                hadToCreate = true;
            }

            // Add default processing block information into a field for reuse.
            if (isDefaultProcessingBlock && _defaultProcessingBlock == null)
            {
                // Set only once, by the first default-named row.
                _defaultProcessingBlock = processingBlock;
            }

            return processingBlock;
        }

        /// <summary>
        /// Updates an existing OPC UA Processing Block to match the imported one.
        /// </summary>
        /// <param name="processingBlockToUpdate">Existing processing block to update</param>
        /// <param name="parsedProcessingBlock">Imported processing block</param>
        /// <param name="processingBlockValuePresences">Presence of parsed values</param>
        protected static void Update(OpcUaProcessingBlock processingBlockToUpdate, OpcUaProcessingBlock parsedProcessingBlock, OpcUaProcessingBlockValuePresences processingBlockValuePresences)
        {
            // Columns absent from the file leave the existing block's values unchanged. The
            // publishing interval is guarded by IsSynchronousUpdateRatePresent.
            if (processingBlockValuePresences.IsNamePresent)
            {
                processingBlockToUpdate.Name = parsedProcessingBlock.Name;
            }

            if (processingBlockValuePresences.IsDisabledPresent)
            {
                processingBlockToUpdate.IsDisabled = parsedProcessingBlock.IsDisabled;
            }

            if (processingBlockValuePresences.IsSynchronousUpdateRatePresent)
            {
                processingBlockToUpdate.PublishingInterval = parsedProcessingBlock.PublishingInterval;
            }

            if (processingBlockValuePresences.IsTimestampingPresent)
            {
                processingBlockToUpdate.Timestamping = parsedProcessingBlock.Timestamping;
            }
        }

        /// <summary>
        /// Compares a reused block with the current row's disabled flag, publishing interval and
        /// timestamping. The name is not compared because the block was matched by name.
        /// </summary>
        private void AddDifferencesWithCurrentLineToResults(OpcUaProcessingBlock processingBlock, ICollection<CsvResultInfo> results)
        {
            if (processingBlock.IsDisabled != _reader.CsvValues.ProcessingBlockIsDisable.Value)
            {
                AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockIsDisable, _reader.CsvValues.ProcessingBlockName.Value, processingBlock.IsDisabled, _reader.CsvValues.ProcessingBlockIsDisable.Value, results);
            }

            if (!processingBlock.PublishingInterval.Equals(_reader.CsvValues.ProcessingBlockPublishingInterval.Value))
            {
                // The Duration is cast to TimeSpan so both reported values have the CSV column's
                // type.
                AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockPublishingInterval, _reader.CsvValues.ProcessingBlockName.Value, (TimeSpan)processingBlock.PublishingInterval, _reader.CsvValues.ProcessingBlockPublishingInterval.Value, results);
            }

            if (!processingBlock.Timestamping.Equals(_reader.CsvValues.ProcessingBlockTimestamping.Value))
            {
                AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockTimestamping, _reader.CsvValues.ProcessingBlockName.Value, processingBlock.Timestamping, _reader.CsvValues.ProcessingBlockTimestamping.Value, results);
            }
        }

        #endregion

        #region Subtypes

        /// <summary>
        /// Mutable struct with public fields; any field that is not set defaults to false, which
        /// Update treats as an absent column.
        /// </summary>
        protected struct OpcUaProcessingBlockValuePresences : IExportableProcessingBlockValuePresences
        {
            #region IExportableProcessingBlockValuePresences Members

            public bool IsNamePresent;
            public bool IsDisabledPresent;
            public bool IsSynchronousUpdateRatePresent;
            public bool IsTimestampingPresent;

            #endregion
        }

        #endregion
    }
}
