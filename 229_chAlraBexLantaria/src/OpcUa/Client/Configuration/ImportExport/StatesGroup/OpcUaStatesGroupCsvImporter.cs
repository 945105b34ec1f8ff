/*
 * Parses CSV lines of states-group definitions into OpcUaStatesGroup objects that hold boolean
 * state entities, for subclasses that decide where the result goes. A subclass advances the reader
 * line by line, calls ParseStatesGroup to find or create the group for the current line, and then
 * calls ParseStateEntity to add that line's entity to it. Both methods read the reader's current
 * CsvValues, so they must run only after a successful read of a valid line. Each created group is
 * stored in the base class's ParsedStatesGroups under its lowercased CSV name, together with which
 * group columns held a value. Update later applies only those columns to an existing group.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
using ch.AlraBex.Lantaria.OpcUa.Properties;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup;

public abstract class OpcUaStatesGroupCsvImporter : StatesGroupConfigurationCsvImporter
{
    /// <summary>
    /// First group created from a line whose group-name column holds the definition's default
    /// value; later default lines reuse it instead of creating another group with a newly generated
    /// name.
    /// </summary>
    private OpcUaStatesGroup _defaultStatesGroup;
    
    private readonly OpcUaStatesGroupCsvReader _reader;
    
    /// <summary>
    /// Gives the base class the same typed reader whose CsvValues the parse methods read, so both
    /// work on the same current line.
    /// </summary>
    protected override CsvWithDefinitionReader Reader => _reader;
    

    protected OpcUaStatesGroupCsvImporter(string filePath, char separator, Encoding encoding, bool duplicatesExistingNodes)
        : base(duplicatesExistingNodes)
    {
        _reader = new OpcUaStatesGroupCsvReader(filePath, separator, encoding);
    }

    public override void Dispose()
    {
        // The base is disposed first and then the reader this class created.
        base.Dispose();
        _reader?.Dispose();
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability",
        "CA1502:Avoid excessive complexity",
        Justification = "Temporarily ignored as this method has been subject to a lot of changes in last days.")]
    protected OpcUaStateEntity ParseStateEntity(OpcUaStatesGroup importedStatesGroup, OpcUaStatesGroup existingStatesGroup)
    {
        // Every parsed entity is a boolean state entity, whatever the line holds; its name,
        // disabled flag and node are taken directly from the current line.
        OpcUaStateEntity stateEntity = new OpcUaBooleanStateEntity()
        {
            Name = _reader.CsvValues.StateEntityName.Value,
            IsDisabled = _reader.CsvValues.StateEntityIsDisable.Value,
            OpcUaNode = _reader.CsvValues.StateEntityOpcNode.Value,
        };

        // A name equal to the default pattern asks for a generated name that avoids the names
        // already taken in the imported group, plus those of the matching existing group when one
        // is given.
        if (stateEntity.Name.Equals(OpcUaStatesGroupCsvDefinition.STATE_ENTITY_DEFAULT_NAME_PATTERN))
        {
            IEnumerable<OpcUaStateEntity> stateEntityEnumerable = importedStatesGroup.OpcUaStateEntities;
            if (existingStatesGroup != null)
            {
                // We first have to check the entities in the file and then the actual default group.
                // In this order, in the case we have several entities with the empty name,
                // we will insert them in the file order. Otherwise in the case the node already exists,
                // we will reuse the already existing one and therefore we will not extend the file.
                // => Therefore check first the file content and only after the real statesGroup.
                // But this should only occur if the file is not imported!
                stateEntityEnumerable = stateEntityEnumerable.Union(existingStatesGroup.OpcUaStateEntities);
            }
            stateEntity.Name = NamingHelper.GetNewName(OpcUaStatesGroupCsvDefinition.STATE_ENTITY_DEFAULT_NAME_PATTERN, stateEntityEnumerable.Select(e => e.Name).ToArray());
        }

        // The entity is attached to the imported group before returning, so its name counts as
        // taken for the next default-named entity of the same group.
        importedStatesGroup.AddChild(stateEntity);

        return stateEntity;
    }

    [SuppressMessage("Design", "CC0068:Avoid out parameters", Justification = "Refactoring has to be done to remove it")]
    protected OpcUaStatesGroup ParseStatesGroup(out bool hadToCreate, ICollection<CsvResultInfo> results, IEnumerable<OpcUaStatesGroup> existingStatesGroups = null)
    {
        string statesGroupName = _reader.CsvValues.StatesGroupName.Value;
        
        //default statesGroup occurence
        bool isDefaultStatesGroupDefinition = _reader.Definition.StatesGroupName.IsDefaultValue(statesGroupName);

        // Each default-name line after the first returns the remembered default group; only its
        // disabled and timestamping values are compared with the line, and hadToCreate is false,
        // so the caller skips the uniqueness check.
        if (isDefaultStatesGroupDefinition && _defaultStatesGroup != null)
        {
            AddDifferencesWithCurrentLineToResults(_defaultStatesGroup, results);
            hadToCreate = false;
            return _defaultStatesGroup;
        }

        OpcUaStatesGroup answer;
        // The lookup uses the lowercased CSV name, so "Group1" and "GROUP1" land in the same
        // group; the group keeps the first line's values, and any later differing value is only
        // reported in results.
        if (ParsedStatesGroups.TryGetValue(statesGroupName.ToLower(), out var parsedStatesGroupWithValuePresences))
        {
            answer = (OpcUaStatesGroup)parsedStatesGroupWithValuePresences.Item1;
            AddDifferencesWithCurrentLineToResults(answer, results);
            hadToCreate = false;
        }
        else
        {
            var statesGroup = new OpcUaStatesGroup()
            {
                Name = _reader.CsvValues.StatesGroupName.Value,
                IsDisabled = _reader.CsvValues.StatesGroupIsDisable.Value,
                Timestamping = _reader.CsvValues.StatesGroupTimestamping.Value,
            };

            answer = statesGroup;
            // A default-name group gets a generated name that avoids every parsed group's name
            // and, when given, every existing group's name; its dictionary key stays the
            // lowercased default value from the CSV, not the generated name.
            if (isDefaultStatesGroupDefinition)
            {
                var statesGroupNames = ParsedStatesGroups
                    .Select(p => p.Value.Item1.Name);
                if (existingStatesGroups != null)
                {
                    statesGroupNames = statesGroupNames.Union(existingStatesGroups.Select(pb => pb.Name));
                }
                answer.Name = NamingHelper.GetNewName(OpcUaStatesGroupCsvDefinition.STATES_GROUP_DEFAULT_NAME_PATTERN, statesGroupNames);
            }

            // Records which group columns were filled on the line that created the group; Update
            // relies on these flags, and later lines for the same group never change them.
            var hasValues = new OpcUaStatesGroupValuePresences
            {
                IsNamePresent = _reader.CsvValues.StatesGroupName.IsValuePresent,
                IsDisabledPresent = _reader.CsvValues.StatesGroupIsDisable.IsValuePresent,
                IsTimestampingPresent = _reader.CsvValues.StatesGroupTimestamping.IsValuePresent,
            };
            ParsedStatesGroups.Add(statesGroupName.ToLower(), new Tuple<IExportableStatesGroup, IExportableStatesGroupValuePresences>(answer, hasValues));

            hadToCreate = true;
        }

        // Remembers the default group on its first occurrence, whether it was just created or
        // found in ParsedStatesGroups.
        if (isDefaultStatesGroupDefinition && _defaultStatesGroup == null)
        {
            _defaultStatesGroup = answer;
        }

        return answer;
    }

    /// <summary>
    /// Copies from the parsed group only the fields whose column held a value on the creating line,
    /// so an empty column leaves the existing group's value untouched.
    /// </summary>
    protected static void Update(OpcUaStatesGroup statesGroupToUpdate, OpcUaStatesGroup parsedStatesGroup, OpcUaStatesGroupValuePresences statesGroupValuePresences)
    {
        if (statesGroupValuePresences.IsNamePresent)
        {
            statesGroupToUpdate.Name = parsedStatesGroup.Name;
        }
        if (statesGroupValuePresences.IsDisabledPresent)
        {
            statesGroupToUpdate.IsDisabled = parsedStatesGroup.IsDisabled;
        }
        if (statesGroupValuePresences.IsTimestampingPresent)
        {
            statesGroupToUpdate.Timestamping = parsedStatesGroup.Timestamping;
        }
    }

    /// <summary>
    /// Adds one result for each column where the stored group differs from the current line,
    /// checking the disabled and timestamping columns only; the group itself is not changed, so the
    /// first line's values win.
    /// </summary>
    private void AddDifferencesWithCurrentLineToResults(OpcUaStatesGroup statesGroup, ICollection<CsvResultInfo> results)
    {
        if (statesGroup.IsDisabled != _reader.CsvValues.StatesGroupIsDisable.Value)
        {
            AddMatchingStatesGroupDifferentValueResult(
                _reader.Definition.StatesGroupIsDisable,
                _reader.CsvValues.StatesGroupName.Value,
                statesGroup.IsDisabled,
                _reader.CsvValues.StatesGroupIsDisable.Value,
                results);
        }

        if (!statesGroup.Timestamping.Equals(_reader.CsvValues.StatesGroupTimestamping.Value))
        {
            AddMatchingStatesGroupDifferentValueResult(_reader.Definition.StatesGroupTimestamping, _reader.CsvValues.StatesGroupName.Value, statesGroup.Timestamping, _reader.CsvValues.StatesGroupTimestamping.Value, results);
        }
    }

    /// <summary>
    /// Presence flags for the three group columns, stored as the second item of each
    /// ParsedStatesGroups entry and cast back to this struct by subclasses.
    /// </summary>
    protected struct OpcUaStatesGroupValuePresences : IExportableStatesGroupValuePresences
    {
        public bool IsNamePresent;
        public bool IsDisabledPresent;
        public bool IsTimestampingPresent;
    }
}
