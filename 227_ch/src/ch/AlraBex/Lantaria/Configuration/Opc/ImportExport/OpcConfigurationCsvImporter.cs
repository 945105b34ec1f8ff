/*
 * Turns rows of an OPC configuration CSV file into processing blocks and data entities, as an
 * abstract base whose subclasses drive the reading. ParseProcessingBlock resolves the block named
 * on the current row. It looks the block up case-insensitively in the base class's
 * ParsedProcessingBlocks map, or creates and records it together with flags saying which block
 * columns had values. Rows with the default block name all share one block, held in a field.
 * ParseDataEntity builds an entity from the same row, names it if needed and attaches it to a
 * block. Update later copies onto a block only the fields whose flags are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Opc;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Configuration.Opc.ImportExport
{
    public abstract class OpcConfigurationCsvImporter : ProcessingBlockConfigurationCsvImporter
    {
        #region Type definitions

        /// <summary>
        /// Records which block columns had a value on the first row that created the block, so
        /// Update can skip columns that were left blank.
        /// </summary>
        protected struct OpcProcessingBlockValuePresences : IExportableProcessingBlockValuePresences
        {
            public bool IsNamePresent;
            public bool IsDisabledPresent;
            public bool IsSynchronousUpdateRatePresent;
            public bool IsReadModePresent;
        }

        #endregion Type definitions

        #region Members

        /// <summary>
        /// The first block created from a row with the default block name. Later rows with that
        /// name reuse it instead of creating a new block.
        /// </summary>
        private OpcProcessingBlock _defaultProcessingBlock;
        private readonly OpcConfigurationCsvReader _reader;
        private readonly bool _newAlarmFormat;

        #endregion Members

        #region Methods

        #region Public methods

        public override void Dispose()
        {
            base.Dispose();
            _reader?.Dispose();
        }

        #endregion Public methods

        #region Protected Methods

        protected OpcConfigurationCsvImporter(string filePath, char separator, System.Text.Encoding encoding, bool duplicatesExistingNodes, bool newAlarmFormat)
            : base(duplicatesExistingNodes)
        {
            _newAlarmFormat = newAlarmFormat;
            _reader = new OpcConfigurationCsvReader(filePath, separator, encoding);
        }

        /// <summary>
        /// Reads the current row's entity and alarm columns into a new OpcDataEntity and adds it to
        /// importedProcessingBlock. existingProcessingBlock is used only to avoid name clashes when
        /// a name is generated.
        /// </summary>
        protected OpcDataEntity ParseDataEntity(OpcProcessingBlock importedProcessingBlock, OpcProcessingBlock existingProcessingBlock)
        {
            Rectifier rectifier = null;
            // A qualifier name can map to several rectifiers. The first one in the supported phase
            // or non-phase sets is kept; if none matches, the entity has no rectifier.
            if (_reader.CsvValues.DataEntityQualifier.Value != null
                && Rectifier.TryGetQualifiersFromName(_reader.CsvValues.DataEntityQualifier.Value.Name, out IEnumerable<Rectifier> qualifiers))
            {
                rectifier = qualifiers.FirstOrDefault(r => GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Concat(GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers).Contains(r));
            }

            OpcDataEntity entity = new OpcDataEntity
            {
                IsAutoNaming = false,
                Name = _reader.CsvValues.DataEntityName.Value,
                IsDisabled = _reader.CsvValues.DataEntityIsDisable.Value,
                OpcTagName = _reader.CsvValues.DataEntityOpcTag.Value,
                EntityPhysicalQuantity = _reader.CsvValues.DataEntityPhysicalQuantity.Value,
                Unit = _reader.CsvValues.DataEntityUnit.Value,
                Rectifier = rectifier,
                MinFullDisplayValue = _reader.CsvValues.DataEntityMinFullDisplay.Value,
                MaxFullDisplayValue = _reader.CsvValues.DataEntityMaxFullDisplay.Value,
                ScaleFactor = _reader.CsvValues.DataEntityScaleFactor.Value,
                Offset = _reader.CsvValues.DataEntityOffset.Value
            };

            if (_reader.IsAlarmExisting)
            {
                if (_newAlarmFormat)
                {
                    entity.AmplitudeFixedLimitsAlarm.IsDisabled = _reader.CsvValues.AlarmIsDisabled.Value;
                    entity.AmplitudeFixedLimitsAlarm.IsEventGenerationDisabled = _reader.CsvValues.AlarmIsEventGenerationDisabled.Value;
                    var limitsUnit = _reader.CsvValues.AlarmUnit.Value;
                    entity.AmplitudeFixedLimitsAlarm.FixedLimitsAlarmsLimitsUnit = limitsUnit;
                    var limitIndex = 0;
                    // Each severity other than Severity1 takes the next limit in order, and
                    // Severity1 takes none. Example: severities [Severity1, A, B] with limits [10,
                    // 20] give A the limit 10 and B the limit 20. With only [10], B is left
                    // unchanged. Only regions that receive a limit are enabled here.
                    for (int i = 0; i < _reader.CsvValues.AlarmSeverities.Value.Length; i++)
                    {
                        var severity = _reader.CsvValues.AlarmSeverities.Value[i];
                        if (severity != SeverityLevel.Severity1)
                        {
                            if (limitIndex < _reader.CsvValues.AlarmLimits.Value.Length)
                            {
                                var region = entity.AmplitudeFixedLimitsAlarm[severity];
                                region.Limit = new PhysicalValue(_reader.CsvValues.AlarmLimits.Value[limitIndex], limitsUnit, true);
                                region.IsDisabled = false;
                                limitIndex++;
                            }
                        }

                    }
                    
                }
                else
                {
                    // The old format copies limits and severities as they are, with severity i
                    // stored in region i.
                    FixedLimitsServerAlarm alarm = new FixedLimitsServerAlarm
                    {
                        IsDisabled = _reader.CsvValues.AlarmIsDisabled.Value,
                        IsEventGenerationDisabled = _reader.CsvValues.AlarmIsEventGenerationDisabled.Value,
                        LimitsUnit = _reader.CsvValues.AlarmUnit.Value
                    };
                    foreach (float limit in _reader.CsvValues.AlarmLimits.Value)
                    {
                        alarm.Limits.Add(limit);
                    }
                    for (int i = 0; i < _reader.CsvValues.AlarmSeverities.Value.Length; i++)
                    {
                        alarm.Regions[i] = _reader.CsvValues.AlarmSeverities.Value[i];
                    }
                    entity.ServerAlarms.Add(alarm);
                }
            }

            // The name is compared exactly to the default pattern. The new name avoids every name
            // in the imported block and, if given, the existing block. The entity is not yet
            // added, so its own placeholder name is not counted.
            if (entity.Name.Equals(OpcConfigurationCsvDefinition.DATAENTITY_DEFAULT_NAME_PATTERN))
            {
                IEnumerable<OpcDataEntity> allEntities = importedProcessingBlock.Entities;
                if (existingProcessingBlock != null)
                {
                    allEntities = allEntities.Union(existingProcessingBlock.Entities);
                }

                entity.Name = NamingHelper.GetNewName("Entity", allEntities.Select(e => e.Name).ToArray());
            }

            // The entity is added to the imported block even when an existing block was passed in.
            importedProcessingBlock.AddChild(entity);

            return entity;
        }

        /// <summary>
        /// Returns the block for the current row. hadToCreate is true only when a new block was
        /// created and recorded by this call.
        /// </summary>
        protected OpcProcessingBlock ParseProcessingBlock(out bool hadToCreate, ICollection<CsvResultInfo> results, IEnumerable<OpcProcessingBlock> existingProcessingBlocks = null)
        {
            var parsedProcessingBlockName = _reader.CsvValues.ProcessingBlockName.Value;
            var isDefaultName = _reader.Definition.ProcessingBlockName.IsDefaultValue(parsedProcessingBlockName);
            // Because _defaultProcessingBlock is checked first, every row after the first one with
            // the default name ends up on the same block, and only its differences are reported.
            if (isDefaultName && _defaultProcessingBlock != null)
            {
                // this is the second time we see the default name (first must've been at the level of another polling group) so we use the default one
                // but we check that we don't have inconsistencies with it
                AddDifferencesWithCurrentLineToResults(_defaultProcessingBlock, results);
                hadToCreate = false;
                return _defaultProcessingBlock;
            }

            OpcProcessingBlock parsedProcessingBlock;
            // Keys are lower-cased names, so names that differ only in case resolve to the same
            // block. The first row's values are kept, and later rows only report differences.
            if (ParsedProcessingBlocks.TryGetValue(parsedProcessingBlockName.ToLower(), out Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences> parsed))
            {
                // we had the processing block before we check that we don't have conflicts and store the processing block
                parsedProcessingBlock = (OpcProcessingBlock)parsed.Item1;
                AddDifferencesWithCurrentLineToResults(parsedProcessingBlock, results);
                hadToCreate = false;
            }
            else
            {
                // this is the first instance of the processing block we are encountering
                parsedProcessingBlock = new OpcProcessingBlock
                {
                    Name = _reader.CsvValues.ProcessingBlockName.Value,
                    IsDisabled = _reader.CsvValues.ProcessingBlockIsDisable.Value,
                    SynchronousUpdateRate = _reader.CsvValues.ProcessingBlockSynchronousUpdateRate.Value,
                    ReadMode = _reader.CsvValues.ProcessingBlockReadMode.Value
                };
                // The generated name avoids both the names already parsed in this import and the
                // names of the existing blocks.
                if (isDefaultName)
                {
                    // we have no name to deal with at the default processing block level, we have to generate one
                    var existingNames = ParsedProcessingBlocks.Select(p => p.Value.Item1.Name);
                    if (existingProcessingBlocks != null)
                    {
                        existingNames = existingNames.Union(existingProcessingBlocks.Select(pb => pb.Name));
                    }

                    parsedProcessingBlock.Name = NamingHelper.GetNewName(OpcConfigurationCsvDefinition.PROCESSINGBLOCK_DEFAULT_NAME_PATTERN, existingNames);
                }

                OpcProcessingBlockValuePresences processingBlockValuePresences = new OpcProcessingBlockValuePresences
                {
                    IsNamePresent = _reader.CsvValues.ProcessingBlockName.IsValuePresent,
                    IsDisabledPresent = _reader.CsvValues.ProcessingBlockIsDisable.IsValuePresent,
                    IsSynchronousUpdateRatePresent = _reader.CsvValues.ProcessingBlockSynchronousUpdateRate.IsValuePresent,
                    IsReadModePresent = _reader.CsvValues.ProcessingBlockReadMode.IsValuePresent
                };
                // The map key is the name as read from the CSV, even when a generated name has
                // replaced it on the block itself.
                ParsedProcessingBlocks.Add(parsedProcessingBlockName.ToLower(), new Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences>(parsedProcessingBlock,
                    processingBlockValuePresences));

                hadToCreate = true;
            }

            // if it was the first time for the default name we add the default processing block in memory and return this same processing block
            if (isDefaultName && _defaultProcessingBlock == null)
            {
                _defaultProcessingBlock = parsedProcessingBlock;
            }

            return parsedProcessingBlock;
        }

        /// <summary>
        /// Copies each block field only when its column had a value, so blank columns leave
        /// processingBlockToUpdate unchanged.
        /// </summary>
        protected static void Update(OpcProcessingBlock processingBlockToUpdate, OpcProcessingBlock parsedProcessingBlock, OpcProcessingBlockValuePresences processingBlockValuePresences)
        {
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
                processingBlockToUpdate.SynchronousUpdateRate = parsedProcessingBlock.SynchronousUpdateRate;
            }
            if (processingBlockValuePresences.IsReadModePresent)
            {
                processingBlockToUpdate.ReadMode = parsedProcessingBlock.ReadMode;
            }
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Compares the current row's disabled flag, update rate and read mode with the stored
        /// block and adds one result per mismatch. The name is not compared because the block was
        /// found by its name.
        /// </summary>
        private void AddDifferencesWithCurrentLineToResults(OpcProcessingBlock processingBlock, ICollection<CsvResultInfo> results)
        {
            if (processingBlock.IsDisabled != _reader.CsvValues.ProcessingBlockIsDisable.Value)
            {
                AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockIsDisable, _reader.CsvValues.ProcessingBlockName.Value, processingBlock.IsDisabled,
                    _reader.CsvValues.ProcessingBlockIsDisable.Value, results);
            }

            if (processingBlock.SynchronousUpdateRate != _reader.CsvValues.ProcessingBlockSynchronousUpdateRate.Value)
            {
                AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockSynchronousUpdateRate, _reader.CsvValues.ProcessingBlockName.Value, processingBlock.SynchronousUpdateRate,
                    _reader.CsvValues.ProcessingBlockSynchronousUpdateRate.Value, results);
            }

            if (processingBlock.ReadMode != _reader.CsvValues.ProcessingBlockReadMode.Value)
            {
                AddMatchingProcessingBlockDifferentValueResult(_reader.Definition.ProcessingBlockReadMode, _reader.CsvValues.ProcessingBlockName.Value, processingBlock.ReadMode,
                    _reader.CsvValues.ProcessingBlockReadMode.Value, results);
            }

        }

        #endregion Private Methods

        #region Properties

        /// <summary>
        /// Gives the base class access to the same reader that this class reads values from.
        /// </summary>
        protected override CsvWithDefinitionReader Reader => _reader;

        #endregion Properties

        #endregion Methods
    }
}
