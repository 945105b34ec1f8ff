/*
 * Imports a states-group CSV into a set of existing states groups in two passes.
 * ValidateAndLoadFile reads every valid line, builds the groups and entities in memory and
 * collects warnings and errors. ImportLoadedElements then applies them: unless
 * DuplicatesExistingNodes is set, a group whose exact name matches an existing one is merged into
 * it, and any other group is handed to the add-group delegate. Both passes stop when the run is
 * cancelled, and they rethrow an exception only if the run was not cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
using ch.AlraBex.Lantaria.OpcUa.Properties;
using OpcUaStrings = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup;
using Resources = ch.AlraBex.Lantaria.OpcUa.Properties.Resources;

public class OpcUaStatesGroupCsvToDeviceImporter : OpcUaStatesGroupCsvImporter
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(Logging.Categories.LantariaOpcUa_Import);
    
    /// <summary>
    /// Callbacks invoked during ImportLoadedElements, one receiving a whole new group and the other
    /// a new entity added to an existing group.
    /// </summary>
    private readonly Action<OpcUaStatesGroup> _addStatesGroupDelegate;
    private readonly Action<OpcUaStatesGroup, OpcUaStateEntity> _addStateEntityDelegate;
    /// <summary>
    /// Groups already present at the target; used for name generation, the uniqueness checks and
    /// merging.
    /// </summary>
    private readonly IEnumerable<OpcUaStatesGroup> _existingStatesGroups;

    public OpcUaStatesGroupCsvToDeviceImporter(
        string filePath,
        Action<OpcUaStatesGroup> addStatesGroupDelegate,
        Action<OpcUaStatesGroup, OpcUaStateEntity> addStateEntityDelegate,
        IEnumerable<OpcUaStatesGroup> existingStatesGroups,
        char delimiter,
        System.Text.Encoding fileEncoding,
        bool duplicatesExistingNodes
    ) : base(
        filePath,
        delimiter,
        fileEncoding,
        duplicatesExistingNodes)
    {
        _addStatesGroupDelegate = addStatesGroupDelegate;
        _addStateEntityDelegate = addStateEntityDelegate;
        _existingStatesGroups = existingStatesGroups;
    }

    protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
    {
        try
        {
            // ReadLine advances the reader; invalid lines are skipped here because their problems
            // were already added to results while reading.
            while (!IsCancelled && ReadLine(results))
            {
                if (Reader.IsCurrentLineValid)
                {
                    OpcUaStatesGroup parsedStatesGroup = ParseStatesGroup(out var hadToCreate, results, _existingStatesGroups);
                    // Uniqueness is checked once per group, on the line that created it, and not
                    // on later lines of the same group.
                    if (hadToCreate)
                    {
                        CheckStatesGroupUniqueness(parsedStatesGroup, results);
                    }

                    OpcUaStatesGroup existingStatesGroup = null;
                    // In duplicate mode no existing group is looked up, so default entity names
                    // are generated only against the file's own entities, and no entity uniqueness
                    // check runs.
                    if (!DuplicatesExistingNodes)
                    {
                        existingStatesGroup = _existingStatesGroups.FirstOrDefault(pb => pb.Name == parsedStatesGroup.Name);
                    }

                    var parsedOpcStateEntity = ParseStateEntity(parsedStatesGroup, existingStatesGroup);
                    if (existingStatesGroup != null)
                    {
                        CheckStateEntityUniqueness(existingStatesGroup, parsedOpcStateEntity, results, OpcUaStrings.OpcUaQualitySeverity_State);
                    }
                }
            }
        }
        catch (InvalidOperationException e)
        {
            // An InvalidOperationException is logged and stops the import at that line; unless
            // the run was cancelled it is then rethrown.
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

    protected override void ImportLoadedElements()
    {
        // Progress is counted in entities, not in groups.
        int totalStateEntitiesCount = base.StateEntitiesCount;
        float countSoFar = 0f;
        try
        {
            foreach (var statesGroupWithValuePresences in ParsedStatesGroups.Select(p => p.Value))
            {
                var parsedStatesGroup = (OpcUaStatesGroup)statesGroupWithValuePresences.Item1;
                // Cancellation is checked once per group and returns at once, leaving the groups
                // already processed in place.
                if (IsCancelled)
                {
                    return;
                }

                OpcUaStatesGroup existingStatesGroup = null;
                if (!DuplicatesExistingNodes)
                {
                    existingStatesGroup = _existingStatesGroups.FirstOrDefault(pb => pb.Name == parsedStatesGroup.Name);
                }

                if (existingStatesGroup != null)
                {
                    // The cast matches the presence struct that ParseStatesGroup stored with the
                    // group.
                    Update(existingStatesGroup, parsedStatesGroup, (OpcUaStatesGroupValuePresences)statesGroupWithValuePresences.Item2);

                    foreach (var importedOpcStateEntity in parsedStatesGroup.OpcUaStateEntities)
                    {
                        // Entities are matched by exact, case-sensitive name; a match copies the
                        // imported values into the existing entity, otherwise the imported entity
                        // is added to the existing group and reported through the delegate.
                        var existingStateEntity = existingStatesGroup.OpcUaStateEntities.FirstOrDefault(e => e.Name == importedOpcStateEntity.Name);
                        if (existingStateEntity != null)
                        {
                            // The checks are done before, so here we're just trying to modify the object
                            // as it's within a transaction anyways.
                            existingStateEntity.CopyFrom(importedOpcStateEntity, true);
                        }
                        else
                        {
                            existingStatesGroup.AddChild(importedOpcStateEntity);
                            _addStateEntityDelegate(existingStatesGroup, importedOpcStateEntity);
                        }
                    }
                }
                else
                {
                    // A group with no existing match is passed whole, with all of its parsed
                    // entities, to the delegate.
                    _addStatesGroupDelegate(parsedStatesGroup);
                }
                
                countSoFar += parsedStatesGroup.OpcUaStateEntities.Count;
                // Example: with 40 entities in total, groups of 10 and 30 entities report 25 and
                // then 100.
                NotifyProgressChanged((int)Math.Round(countSoFar / totalStateEntitiesCount * 100));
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

    /// <summary>
    /// Adds a result when the new group's name exactly equals an existing group's name: an error in
    /// duplicate mode, because the name is already in use, otherwise a warning that the existing
    /// group will be updated.
    /// </summary>
    private void CheckStatesGroupUniqueness(OpcUaStatesGroup statesGroup, ICollection<CsvResultInfo> results)
    {
        if (_existingStatesGroups.Any(pb => pb.Name.Equals(statesGroup.Name)))
        {
            if (DuplicatesExistingNodes)
            {
                results.Add(
                    new CsvResultInfo(
                        string.Format(Resources.OpcUaQualitySeverity_Reserved,
                            statesGroup.Name),
                        Result.Error,
                        OpcUaStrings.OpcUaQualitySeverity_State,
                        Reader.CurrentLineNumber));
            }
            else
            {
                results.Add(
                    new CsvResultInfo(
                        string.Format(
                            Resources.OpcUaImport_StatesGroup_NameWasAlreadyExistingUpdate,
                            statesGroup.Name),
                        Result.Warning,
                        OpcUaStrings.OpcUaQualitySeverity_State,
                        Reader.CurrentLineNumber));
            }
        }
    }
}
