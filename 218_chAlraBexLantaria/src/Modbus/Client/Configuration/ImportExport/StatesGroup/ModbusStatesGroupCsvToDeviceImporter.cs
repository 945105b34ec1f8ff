/*
 * Imports Modbus states groups from a CSV file into a device in two passes. ValidateAndLoadFile
 * reads every line, builds groups and entities in the shared parsed map and collects warnings and
 * errors without touching the device. ImportLoadedElements then walks the parsed groups and either
 * merges each into a same-named existing group or hands it to the add delegate as a new group.
 * DuplicatesExistingNodes decides whether a same-named existing group is merged into or treated as
 * a name clash.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup
{
    /// <summary>
    /// Contains algorithm relative to the import of a Modbus states groups, for which the target of the import is a device.
    /// </summary>
    public class ModbusStatesGroupCsvToDeviceImporter : ModbusStatesGroupCsvImporter
    {
        #region private fields

        /// <summary>
        /// Callbacks that receive new groups and the entities appended to existing groups; this
        /// class only attaches those entities to the existing group itself.
        /// </summary>
        private readonly Action<ModbusStatesGroup> _addStatesGroupDelegate;
        private readonly Action<ModbusStatesGroup, ModbusStateEntity> _addStateEntityDelegate;
        /// <summary>
        /// Groups already on the device, used for name checks while loading and as merge targets
        /// while importing.
        /// </summary>
        private readonly IEnumerable<ModbusStatesGroup> _existingStatesGroups;
        private static readonly Logger _logger = LoggerProvider.GetLogger(ch.AlraBex.Lantaria.Properties.Resources.LantariaApplicationLoggerName);

        #endregion // private fields

        #region constructors

        public ModbusStatesGroupCsvToDeviceImporter(string filePath, Action<ModbusStatesGroup> addStatesGroupDelegate, Action<ModbusStatesGroup, ModbusStateEntity> addStateEntityDelegate, IEnumerable<ModbusStatesGroup> existingStatesGroups, char delimiter, Encoding fileEncoding, bool duplicatesExistingNodes)
            : base(filePath, delimiter, fileEncoding, duplicatesExistingNodes)
        {
            _addStatesGroupDelegate = addStatesGroupDelegate;
            _addStateEntityDelegate = addStateEntityDelegate;
            _existingStatesGroups = existingStatesGroups;
        }

        #endregion // constructors

        #region protected methods

        /// <remarks>
        /// At this moment, the file has already been checked to not be empty.
        /// </remarks>
        protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
        {
            try
            {
                // Stops at the end of the file or as soon as cancellation is requested; lines that
                // failed validation are skipped, their problems having been added to results by
                // the reader.
                while (!IsCancelled && ReadLine(results))
                {
                    if (Reader.IsCurrentLineValid)
                    {
                        // ParseStatesGroup must run before ParseStateEntity because the entity is
                        // added to the group it returns.
                        ModbusStatesGroup importedStatesGroup = ParseStatesGroup(out bool hadToCreate, results, _existingStatesGroups);

                        if (hadToCreate)
                        {
                            // Checked only when the group is first created, so a clash with an
                            // existing name is reported once, at its first line.
                            CheckStatesGroupUniqueness(importedStatesGroup, results);
                        }

                        ModbusStatesGroup knownStatesGroup = null;

                        if (!DuplicatesExistingNodes)
                        {
                            // An exact, case-sensitive name match, unlike the lowercased keys used
                            // while parsing; when duplicating, no existing group is matched and
                            // every imported group counts as new.
                            knownStatesGroup = _existingStatesGroups.FirstOrDefault(pb => pb.Name == importedStatesGroup.Name);
                        }

                        // Passing the existing group makes a generated default entity name also
                        // avoid names already used in that group on the device.
                        var importedStateEntity = ParseStateEntity(importedStatesGroup, knownStatesGroup);

                        if (knownStatesGroup != null)
                        {
                            // Only when merging: an entity whose name already exists in the
                            // existing group is reported with the already-existing message.
                            CheckStateEntityUniqueness(knownStatesGroup, importedStateEntity, results, ch.AlraBex.Lantaria.Properties.Resources.ModbusQualitySeverity_AlreadyExistant);
                        }
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                // While reading the file, among other checks, the reader tried to get a child which name was not found.
                _logger.Error(e);
                // After cancellation the exception ends the loop quietly; otherwise it is rethrown
                // after being logged.
                if (!IsCancelled)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                if (!IsCancelled)
                {
                    throw;
                }
            }
        }

        protected override void ImportLoadedElements()
        {
            // Progress is measured in state entities across all groups, so a large group advances
            // the percentage more than a small one.
            int totalSensorsCount = StateEntitiesCount;
            float processedSensorsCount = 0;

            try
            {
                foreach (var parsedStatesGroup in ParsedStatesGroups.Select(p => p.Value))
                {
                    var importedStatesGroup = (ModbusStatesGroup)parsedStatesGroup.Item1;

                    if (IsCancelled)
                    {
                        // Returning here leaves the groups handled before cancellation already
                        // applied.
                        return;
                    }

                    ModbusStatesGroup knownStatesGroup = null;

                    if (!DuplicatesExistingNodes)
                    {
                        knownStatesGroup = _existingStatesGroups.FirstOrDefault(pb => pb.Name == importedStatesGroup.Name);
                    }

                    if (knownStatesGroup != null)
                    {
                        // Applies only the settings whose columns were present, then merges
                        // entities by exact name: matching entities are overwritten with CopyFrom,
                        // and the others are added to the existing group and reported through the
                        // entity delegate.
                        Update(knownStatesGroup, importedStatesGroup, (ModbusStatesGroupValuePresences)parsedStatesGroup.Item2);

                        foreach (var importedOpcStateEntity in importedStatesGroup.ModbusStateEntities)
                        {
                            var knownOpcStateEntity = knownStatesGroup.ModbusStateEntities.FirstOrDefault(e => e.Name == importedOpcStateEntity.Name);

                            if (knownOpcStateEntity != null)
                            {
                                knownOpcStateEntity.CopyFrom(importedOpcStateEntity, true);
                            }
                            else
                            {
                                knownStatesGroup.AddChild(importedOpcStateEntity);

                                _addStateEntityDelegate(knownStatesGroup, importedOpcStateEntity);
                            }
                        }
                    }
                    else
                    {
                        // The new group goes to the callback with all its entities already
                        // attached.
                        _addStatesGroupDelegate(importedStatesGroup);
                    }

                    processedSensorsCount += importedStatesGroup.ModbusStateEntities.Count;

                    // Example: after 3 of 8 entities, 3 / 8 * 100 = 37.5, which Math.Round rounds
                    // to the even 38; the float counter keeps the division from truncating to 0.
                    NotifyProgressChanged((int)Math.Round(processedSensorsCount / totalSensorsCount * 100));
                }
            }
            catch (InvalidOperationException e)
            {
                _logger.Error(e);
                if (!IsCancelled)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                if (!IsCancelled)
                {
                    throw;
                }
            }
        }

        #endregion // protected methods

        #region private methods

        /// <summary>
        /// Reports a parsed group whose name exactly matches an existing one. When duplicating this
        /// is an error, since the name is reserved; otherwise it is a warning that the existing
        /// group will be updated. Both results point at the name column and the current line.
        /// </summary>
        private void CheckStatesGroupUniqueness(ModbusStatesGroup statesGroup, ICollection<CsvResultInfo> results)
        {
            if (_existingStatesGroups.Any(pb => pb.Name.Equals(statesGroup.Name)))
            {
                if (DuplicatesExistingNodes)
                {
                    results.Add(new CsvResultInfo(string.Format(ch.AlraBex.Lantaria.Properties.Resources.ModbusQualitySeverity_Reserved, statesGroup.Name), Result.Error, ((ModbusStatesGroupCsvReader)Reader).Definition.StatesGroupName.ColumnDefinition.FileColumnName, Reader.CurrentLineNumber));
                }
                else
                {
                    results.Add(new CsvResultInfo(string.Format(ch.AlraBex.Lantaria.Properties.Resources.ModbusImport_StatesGroup_NameWasAlreadyExistingUpdate, statesGroup.Name), Result.Warning, ((ModbusStatesGroupCsvReader)Reader).Definition.StatesGroupName.ColumnDefinition.FileColumnName, Reader.CurrentLineNumber));
                }
            }
        }

        #endregion // private methods
    }
}
