/*
 * Imports a states-group CSV file into one existing OpcUaStatesGroup in two phases.
 * ValidateAndLoadFile parses every valid line into parsed groups and state entities and records
 * warnings. ImportLoadedElements then merges the single parsed group into the target: it updates
 * the group's own settings, then, for each imported entity, either copies it onto a same-named
 * existing entity or adds it as a new child. Both the whole merge and each per-entity change can
 * be routed through caller-supplied dispatchers, and run inline when none are given. Cancellation
 * stops reading or merging and suppresses rethrown errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
using ch.AlraBex.Lantaria.OpcUa.Properties;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup
{
    using Resources = ch.AlraBex.Lantaria.OpcUa.Properties.Resources;
    public class OpcUaStatesGroupCsvToStatesGroupImporter : OpcUaStatesGroupCsvImporter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName);

        private readonly OpcUaStatesGroup _relatedStatesGroup;
        /// <summary>
        /// Called for each entity newly added to the target group, not for entities merged onto an
        /// existing one; may be null.
        /// </summary>
        private readonly System.Action<OpcUaStateEntity> _addStateEntityPostActionDelegate;
        /// <summary>
        /// Optional wrappers that receive the whole merge, or a single add or copy, as an action
        /// and must invoke it themselves; when null, the action runs directly.
        /// </summary>
        private readonly System.Action<System.Action> _wholeActionDispatcher;
        private readonly System.Action<System.Action> _addActionDispatcher;

        public OpcUaStatesGroupCsvToStatesGroupImporter(string filePath, OpcUaStatesGroup opcUaStatesGroup, System.Action<OpcUaStateEntity> addStateEntityPostActionDelegate, char delimiter, System.Text.Encoding fileEncoding,
            bool duplicatesExistingNodes, System.Action<System.Action> wholeActionDispatcher = null, System.Action<System.Action> addActionDispatcher = null)
        : base(filePath, delimiter, fileEncoding, duplicatesExistingNodes)
        {
            _relatedStatesGroup = opcUaStatesGroup;
            _addStateEntityPostActionDelegate = addStateEntityPostActionDelegate;
            _wholeActionDispatcher = wholeActionDispatcher;
            _addActionDispatcher = addActionDispatcher;
        }

        protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
        {
            try
            {
                // Loops until the import is cancelled or ReadLine reports no further line; invalid
                // lines are skipped without parsing.
                while (!IsCancelled && ReadLine(results))
                {
                    if (this.Reader.IsCurrentLineValid)
                    {
                        bool statesGroupInfoParsed;
                        OpcUaStatesGroup opcStatesGroup = ParseStatesGroup(out statesGroupInfoParsed, results);
                        // The group-count check only runs on lines that carried group information,
                        // so a second distinct group is reported at the line where it first
                        // appears.
                        if (statesGroupInfoParsed)
                        {
                            CheckStatesGroup(results);
                        }

                        OpcUaStateEntity importedOpcUaStateEntity = ParseStateEntity(opcStatesGroup, _relatedStatesGroup);
                        // Each parsed entity is checked against the target group, and same-name
                        // conflicts are reported into results.
                        CheckStateEntityUniqueness(_relatedStatesGroup, importedOpcUaStateEntity, results, Resources.OpcUaImport_StatesGroup_StateEntitiesWithSameName);
                    }
                }
            }
            catch (System.InvalidOperationException ex)
            {
                // An InvalidOperationException is only logged and ends the load without
                // rethrowing; other exceptions propagate unless the import was cancelled.
                _logger.Error(ex);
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
            try
            {
                // Single throws InvalidOperationException when zero or several groups were parsed;
                // the catch below only logs it, so nothing is imported.
                var entry = ParsedStatesGroups.Single();

                void wholeAction()
                {
                    // The target group's own settings are updated first, using the value presences
                    // recorded at parse time.
                    Update(_relatedStatesGroup, (OpcUaStatesGroup)entry.Value.Item1, (OpcUaStatesGroupValuePresences)entry.Value.Item2);

                    float stateEntityCompleted = 0;
                    foreach (var importedOpcStateEntity in entry.Value.Item1.StateEntities.Select(e => (OpcUaStateEntity)e))
                    {
                        if (IsCancelled)
                        {
                            // Returning stops the merge part-way; entities already added or copied
                            // stay in the target.
                            return;
                        }

                        OpcUaStateEntity existingOpcStateEntity = null;
                        // When duplicates are allowed the lookup is skipped, so every imported
                        // entity is added as a new child even if its name already exists.
                        if (!DuplicatesExistingNodes)
                        {
                            existingOpcStateEntity = _relatedStatesGroup.OpcUaStateEntities.FirstOrDefault(e => e.Name == importedOpcStateEntity.Name);
                        }

                        // existingOpcStateEntity is declared inside the loop, so each deferred
                        // addAction captures its own lookup result.
                        void addAction()
                        {
                            if (existingOpcStateEntity != null)
                            {
                                existingOpcStateEntity.CopyFrom(importedOpcStateEntity, true);
                            }
                            else
                            {
                                _relatedStatesGroup.AddChild(importedOpcStateEntity);
                                _addStateEntityPostActionDelegate?.Invoke(importedOpcStateEntity);
                            }
                        }
                        if (_addActionDispatcher != null)
                        {
                            _addActionDispatcher(addAction);
                        }
                        else
                        {
                            addAction();
                        }

                        stateEntityCompleted++;
                        // Progress is the percentage of entities processed: with 4 entities, after
                        // the third it is 3 / 4 * 100 = 75. The float counter keeps the division
                        // from truncating to 0, and an empty entity list never reaches this line.
                        NotifyProgressChanged((int)Math.Round(stateEntityCompleted / entry.Value.Item1.StateEntities.Count() * 100));
                    }
                }

                if (_wholeActionDispatcher != null)
                {
                    _wholeActionDispatcher(wholeAction);
                }
                else
                {
                    wholeAction();
                }
            }
            catch (System.InvalidOperationException ex)
            {
                _logger.Error(ex);
            }
            catch (Exception)
            {
                if (!IsCancelled)
                {
                    throw;
                }
            }
        }

        private void CheckStatesGroup(ICollection<CsvResultInfo> results)
        {
            // Adds a warning with the current count and line number whenever more than one group
            // has been parsed; the merge then imports nothing, because Single rejects more than
            // one group.
            var statesGroupCount = ParsedStatesGroups.Count;
            if (statesGroupCount > 1)
            {
                results.Add(new CsvResultInfo(string.Format(Resources.OpcUaImport_StatesGroup_TooManyStatesGroup, statesGroupCount), Result.Warning, nameof(CsvNames.StatesGroupColumnName), Reader.CurrentLineNumber));
            }
        }
    }
}
