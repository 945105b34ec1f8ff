/*
 * Base class for CSV importers of states groups. Parsed groups are kept in ParsedStatesGroups,
 * each paired with its value presences, and both count properties are derived from that
 * dictionary. The helpers record validation messages against the reader's current line and column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Common.Configuration.ImportExport
{
    using Resources = ch.AlraBex.Lantaria.Properties.Resources;
    public abstract class StatesGroupConfigurationCsvImporter : ConfigurationCsvImporter
    {
        public int StatesGroupsCount => ParsedStatesGroups.Count;
        /// <summary>
        /// Flattens the state entities of every parsed group, so groups holding 2 and 5 entities
        /// give 7.
        /// </summary>
        public int StateEntitiesCount => ParsedStatesGroups.SelectMany(p => p.Value.Item1.StateEntities).Count();

        /// <summary>
        /// Item1 is the parsed group and Item2 records its value presences. Subclasses fill the
        /// dictionary while they read the file.
        /// </summary>
        protected readonly Dictionary<string, Tuple<IExportableStatesGroup, IExportableStatesGroupValuePresences>>
            ParsedStatesGroups = new Dictionary<string, Tuple<IExportableStatesGroup, IExportableStatesGroupValuePresences>>();

        protected StatesGroupConfigurationCsvImporter(bool duplicatesExistingNodes) : base(duplicatesExistingNodes)
        {
        }

        /// <summary>
        /// Adds nothing when the group has no state entity whose Name equals the new one. Otherwise
        /// DuplicatesExistingNodes picks the outcome: Warning when duplicating,
        /// SuccessWithDifferences when updating.
        /// </summary>
        protected void CheckStateEntityUniqueness(IExportableStatesGroup relatedStatesGroup, ILantariaStateEntity stateEntity, ICollection<CsvResultInfo> results, string stateEntityColumnName)
        {
            if (relatedStatesGroup.StateEntities.Any(e => e.Name.Equals(stateEntity.Name)))
            {
                if (DuplicatesExistingNodes)
                {
                    results.Add(new CsvResultInfo(
                        string.Format(Resources.Import_StateEntityNameWasAlreadyExistingDuplicate, stateEntity.Name),
                        Result.Warning,
                        stateEntityColumnName,
                        Reader.CurrentLineNumber));
                }
                else
                {
                    results.Add(new CsvResultInfo(
                        string.Format(Resources.Import_StateEntityNameWasAlreadyExistingUpdate, stateEntity.Name),
                        Result.SuccessWithDifferences,
                        stateEntityColumnName,
                        Reader.CurrentLineNumber));
                }
            }
        }

        /// <summary>
        /// The message is always a Warning, placed at the column's file column name, and both
        /// values are formatted by that column's definition.
        /// </summary>
        protected void AddMatchingStatesGroupDifferentValueResult<T>(SimpleCsvFieldDefinition<T> definition, string statesGroupName, T matchedValue, T otherValue, ICollection<CsvResultInfo> results)
        {
            var valueToString = definition.ColumnDefinition.ToString(matchedValue);
            var otherValueToString = definition.ColumnDefinition.ToString(otherValue);
            results.Add(new CsvResultInfo(
                string.Format(Resources.Import_MatchingStatesGroupDifferentValue, statesGroupName, valueToString, otherValueToString),
                Result.Warning,
                definition.ColumnDefinition.FileColumnName,
                Reader.CurrentLineNumber));
        }
    }
}
