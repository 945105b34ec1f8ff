/*
 * Builds Modbus states groups and their boolean state entities from the current line of a CSV
 * reader, one line at a time, for derived importers that decide where the results go.
 * ParseStatesGroup either returns a group already built from an earlier line, or creates one and
 * registers it in the shared ParsedStatesGroups map together with which of its columns held
 * values. ParseStateEntity then adds the line's entity to that group. When several lines name the
 * same group, each later line is compared with the first and any mismatches are reported, not
 * applied. Update later copies onto an existing group only the settings whose columns were
 * present.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup
{
    /// <summary>
    /// Contains structures and algorithms relative to the import of a Modbus states group from a CSV file.
    /// </summary>
    public abstract class ModbusStatesGroupCsvImporter : StatesGroupConfigurationCsvImporter
    {
        #region protected structures

        /// <summary>
        /// Contains the indications of value presence, for each value of a Modbus States Group.
        /// </summary>
        protected struct ModbusStatesGroupValuePresences : IExportableStatesGroupValuePresences
        {
            /// <summary>
            /// One flag per states group setting, set from whether its column held a value on the
            /// line that created the group; Update copies only the settings whose flag is true.
            /// </summary>
            public bool IsNamePresent;
            public bool IsDisabledPresent;
            public bool IsPollingRatePresent;
            public bool IsRequestDataInBlockPresent;
        }

        #endregion // protected structures

        #region private fields

        /// <summary>
        /// The first group created from a line with the default group name; every later
        /// default-name line reuses it instead of creating another group, so all such lines end up
        /// in a single group.
        /// </summary>
        private ModbusStatesGroup _defaultStatesGroup;

        /// <summary>
        /// Created in the constructor and disposed in Dispose; the same instance serves as the base
        /// class's Reader and as the typed source of CsvValues and Definition.
        /// </summary>
        private readonly ModbusStatesGroupCsvReader _reader;

        #endregion // private fields

        #region protected properties

        protected override CsvWithDefinitionReader Reader
        {
            get { return _reader; }
        }

        #endregion // protected properties

        #region constructors

        protected ModbusStatesGroupCsvImporter(string filePath, char separator, Encoding encoding, bool duplicatesExistingNodes)
            : base(duplicatesExistingNodes)
        {
            _reader = new ModbusStatesGroupCsvReader(filePath, separator, encoding);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
        /// <remarks>The state entities and the states groups are listed in the same csv file. While reading the csv file, the reader is used to parse the state entities.
        /// If the states groups are duplicated before disposing the state entities, then the disposal will cause an invalid operation exception.</remarks>
        public override void Dispose()
        {
            base.Dispose();

            _reader?.Dispose();
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Builds a boolean state entity from the current line and adds it to the given group, so
        /// it must run after ParseStatesGroup has returned that group. A name equal to the default
        /// name pattern is replaced by a generated name that no entity in the imported group
        /// already uses, nor any entity in the existing group when one is given.
        /// </summary>
        protected ModbusStateEntity ParseStateEntity(ModbusStatesGroup importedStatesGroup, ModbusStatesGroup existingStatesGroup)
        {
            var importedStateEntity = new ModbusBooleanStateEntity()
            {
                Name = _reader.CsvValues.StateEntityName.Value,
                IsDisabled = _reader.CsvValues.StateEntityIsDisable.Value,
                MemorySpace = _reader.CsvValues.StateEntityMemorySpace.Value,
                Address = _reader.CsvValues.StateEntityAddress.Value,
                BitIndex = _reader.CsvValues.StateEntityBitIndex.Value
            };

            if (importedStateEntity.Name.Equals(ModbusStatesGroupCsvDefinition.STATE_ENTITY_DEFAULT_NAME_PATTERN))
            {
                IEnumerable<ModbusStateEntity> entitiesToCheckNamingPossibleDuplications = importedStatesGroup.ModbusStateEntities;

                if (existingStatesGroup != null)
                {
                    // If the group already exists, its entities might have their name already used.
                    entitiesToCheckNamingPossibleDuplications = entitiesToCheckNamingPossibleDuplications.Union(existingStatesGroup.ModbusStateEntities);
                }

                // The names are collected before this entity is added to the group, so its own
                // placeholder name is not among the taken names.
                importedStateEntity.Name = NamingHelper.GetNewName(Localization.Packages.Modbus.Modbus.ModbusStateEntityDefaultName,
                                                                   entitiesToCheckNamingPossibleDuplications.Select(e => e.Name).ToArray(),
                                                                   Localization.Properties.Resources.Import_StatesGroup_DefaultNameCopy,
                                                                   true);
            }

            // Adding happens after renaming, so later lines that check for duplicates in this
            // group see the generated name.
            importedStatesGroup.AddChild(importedStateEntity);

            return importedStateEntity;
        }

        /// <returns> The parsed states group without its state entities. </returns>
        protected ModbusStatesGroup ParseStatesGroup(out bool hadToCreate, ICollection<CsvResultInfo> results, IEnumerable<ModbusStatesGroup> existingStatesGroups)
        {
            // Resolves the group for the current line in three steps: the cached default group,
            // then a group already parsed under the same name ignoring case, then a new group.
            // hadToCreate is true only in the last case, which lets the caller run its uniqueness
            // checks once per group.
            string statesGroupImportedName = _reader.CsvValues.StatesGroupName.Value;

            // Whether the name column holds the definition's default value decides both the use of
            // the shared default group and the name generation below.
            bool isDefaultName = _reader.Definition.StatesGroupName.IsDefaultValue(statesGroupImportedName);

            // All states having the same default states group must have the same members.
            if (isDefaultName && _defaultStatesGroup != null)
            {
                // The group keeps the values of its first line; settings that differ on this line
                // are only reported.
                AddDifferencesWithCurrentLineToResults(_defaultStatesGroup, results);

                hadToCreate = false;

                return _defaultStatesGroup;
            }

            ModbusStatesGroup parsedStatesGroup;

            Tuple<IExportableStatesGroup, IExportableStatesGroupValuePresences> parsedStatesGroupWithPresences;
            // Keys are lowercased, so "Pumps" on one line and "PUMPS" on another resolve to the
            // same group, which keeps the spelling of the first line.
            if (ParsedStatesGroups.TryGetValue(statesGroupImportedName.ToLower(), out parsedStatesGroupWithPresences))
            {
                parsedStatesGroup = (ModbusStatesGroup)parsedStatesGroupWithPresences.Item1;

                AddDifferencesWithCurrentLineToResults(parsedStatesGroup, results);

                hadToCreate = false;
            }
            else
            {
                // Settings come from the first line that mentions the group; later lines cannot
                // change them, only trigger difference results.
                parsedStatesGroup = new ModbusStatesGroup()
                {
                    Name = _reader.CsvValues.StatesGroupName.Value,
                    IsDisabled = _reader.CsvValues.StatesGroupIsDisable.Value,
                    PollingRate = _reader.CsvValues.StatesGroupPollingRate.Value,
                    RequestDataInBlock = _reader.CsvValues.StatesGroupRequestDataInBlock.Value
                };

                if (isDefaultName)
                {
                    // Names of the groups already parsed from this file; the new group is added to
                    // the map only after GetNewName returns, so its own placeholder name is not
                    // among them.
                    IEnumerable<string> statesGroupNamesToCheckNamingPossibleDuplications = ParsedStatesGroups.Select(p => p.Value.Item1.Name);

                    if (existingStatesGroups != null)
                    {
                        // Existing states groups might already be named using the group default name.
                        statesGroupNamesToCheckNamingPossibleDuplications = statesGroupNamesToCheckNamingPossibleDuplications.Union(existingStatesGroups.Select(pb => pb.Name));
                    }

                    parsedStatesGroup.Name = NamingHelper.GetNewName(Localization.Packages.Modbus.Modbus.ModbusStatesGroupDefaultName, 
                                                                     statesGroupNamesToCheckNamingPossibleDuplications, 
                                                                     Localization.Properties.Resources.Import_StatesGroup_DefaultNameCopy,
                                                                     true);
                }

                // Records which columns held a value on this first line, so that Update later
                // leaves a setting untouched on an existing group when its column was empty.
                var statesGroupValuePresences = new ModbusStatesGroupValuePresences()
                {
                    IsNamePresent = _reader.CsvValues.StatesGroupName.IsValuePresent,
                    IsDisabledPresent = _reader.CsvValues.StatesGroupIsDisable.IsValuePresent,
                    IsPollingRatePresent = _reader.CsvValues.StatesGroupPollingRate.IsValuePresent,
                    IsRequestDataInBlockPresent = _reader.CsvValues.StatesGroupRequestDataInBlock.IsValuePresent
                };

                // The group is stored under the lowercased name read from the file, not the
                // generated name; default-name lines never reach this lookup again because they
                // are served from _defaultStatesGroup first.
                ParsedStatesGroups.Add(statesGroupImportedName.ToLower(), new Tuple<IExportableStatesGroup, IExportableStatesGroupValuePresences>(parsedStatesGroup, statesGroupValuePresences));

                hadToCreate = true;
            }

            // Only the first default-name group is cached; once it is set, the early return at the
            // top handles every later default-name line.
            if (isDefaultName && _defaultStatesGroup == null)
            {
                _defaultStatesGroup = parsedStatesGroup;
            }

            return parsedStatesGroup;
        }

        /// <summary>
        /// Copies settings from a parsed group onto an existing one, skipping each setting whose
        /// column was empty on the group's first line. Example: a line with an empty polling rate
        /// column and a filled disabled column changes only IsDisabled on the existing group.
        /// </summary>
        protected static void Update(ModbusStatesGroup statesGroupToUpdate, ModbusStatesGroup parsedStatesGroup, ModbusStatesGroupValuePresences statesGroupValuePresences)
        {
            if (statesGroupValuePresences.IsNamePresent)
            {
                statesGroupToUpdate.Name = parsedStatesGroup.Name;
            }

            if (statesGroupValuePresences.IsDisabledPresent)
            {
                statesGroupToUpdate.IsDisabled = parsedStatesGroup.IsDisabled;
            }

            if (statesGroupValuePresences.IsPollingRatePresent)
            {
                statesGroupToUpdate.PollingRate = parsedStatesGroup.PollingRate;
            }

            if (statesGroupValuePresences.IsRequestDataInBlockPresent)
            {
                statesGroupToUpdate.RequestDataInBlock = parsedStatesGroup.RequestDataInBlock;
            }
        }

        #endregion // protected methods

        #region private methods

        /// <summary>
        /// Compares the disabled flag, polling rate and block request setting of an already parsed
        /// group with the current line and adds one result per mismatch. Each result gives the
        /// column, the group name as written on the line, the kept value and the line's value. The
        /// name is not compared, since the group was matched through it.
        /// </summary>
        private void AddDifferencesWithCurrentLineToResults(ModbusStatesGroup statesGroup, ICollection<CsvResultInfo> results)
        {
            if (statesGroup.IsDisabled != _reader.CsvValues.StatesGroupIsDisable.Value)
            {
                AddMatchingStatesGroupDifferentValueResult(_reader.Definition.StatesGroupIsDisable, _reader.CsvValues.StatesGroupName.Value, statesGroup.IsDisabled, _reader.CsvValues.StatesGroupIsDisable.Value, results);
            }

            if (statesGroup.PollingRate != _reader.CsvValues.StatesGroupPollingRate.Value)
            {
                AddMatchingStatesGroupDifferentValueResult(_reader.Definition.StatesGroupPollingRate, _reader.CsvValues.StatesGroupName.Value, statesGroup.PollingRate, _reader.CsvValues.StatesGroupPollingRate.Value, results);
            }

            if (statesGroup.RequestDataInBlock != _reader.CsvValues.StatesGroupRequestDataInBlock.Value)
            {
                AddMatchingStatesGroupDifferentValueResult(_reader.Definition.StatesGroupRequestDataInBlock, _reader.CsvValues.StatesGroupName.Value, statesGroup.RequestDataInBlock, _reader.CsvValues.StatesGroupRequestDataInBlock.Value, results);
            }
        }

        #endregion // private methods
    }
}
