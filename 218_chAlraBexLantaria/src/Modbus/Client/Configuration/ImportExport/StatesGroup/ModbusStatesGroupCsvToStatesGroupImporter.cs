/*
 * Loads a states-group CSV into one existing ModbusStatesGroup instead of building new groups.
 * ValidateAndLoadFile reads the file line by line, parses the group columns and one state entity
 * per line against the target group, and records warnings and uniqueness problems in the results
 * list. ImportLoadedElements then takes the single parsed group, copies its settings onto the
 * target, and adds or overwrites each state entity while reporting progress. Both steps share the
 * target group, the cancellation flag and the base class's parsed groups, and the import needs
 * validation to have filled ParsedStatesGroups first. Optional dispatchers let the whole import,
 * and each separate add, run on another thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup
{
    public class ModbusStatesGroupCsvToStatesGroupImporter : ModbusStatesGroupCsvImporter
    {
        /// <summary>
        /// Only the InvalidOperationException handlers below write to this logger; other exceptions
        /// are rethrown or dropped without a log entry.
        /// </summary>
        static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Private fields
        /// <summary>
        /// Target group: validation checks entity names against it, and the import updates its
        /// settings and adds or overwrites its entities.
        /// </summary>
        private readonly ModbusStatesGroup _relatedStatesGroup;
        /// <summary>
        /// Called for each newly added entity right after AddChild, never for an entity merged into
        /// an existing one by CopyFrom.
        /// </summary>
        private readonly Action<ModbusStateEntity> _addStateEntityPostActionDelegate;

        /// <summary>
        /// When set, the whole body of ImportLoadedElements, including Update and the entity loop,
        /// is handed to it as one action; when null, the same steps run on the calling thread.
        /// </summary>
        private readonly Action<Action> _wholeActionDispatcher;
        /// <summary>
        /// When set, each add or overwrite of an entity is handed to it separately, while the name
        /// lookup and the progress report stay on the thread running the loop.
        /// </summary>
        private readonly Action<Action> _addActionDispatcher;
        #endregion Private fields

        #region Ctor
        /// <summary>
        /// Used to load a file into a states group, unlike the base class, which is used to parse a file into <see cref="StatesGroups"/>>
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="opcUaStatesGroup"></param>
        /// <param name="addStateEntityPostActionDelegate">Executed on the dispatcher thread, if applicable</param>
        /// <param name="delimiter"></param>
        /// <param name="fileEncoding"></param>
        /// <param name="duplicatesExistingNodes"></param>
        /// <param name="wholeActionDispatcher">Used to push the whole import action (see <see cref="ImportLoadedElements"/>) to the correct thread (NOT the add action!!!)</param>
        /// <param name="addActionDispatcher">Used to push a "update/add" to the correct thread</param>
        public ModbusStatesGroupCsvToStatesGroupImporter(string filePath, ModbusStatesGroup opcUaStatesGroup, Action<ModbusStateEntity> addStateEntityPostActionDelegate, char delimiter, Encoding fileEncoding, bool duplicatesExistingNodes, Action<Action> wholeActionDispatcher = null, Action<Action> addActionDispatcher = null)
            : base(filePath, delimiter, fileEncoding, duplicatesExistingNodes)
        {
            _relatedStatesGroup = opcUaStatesGroup;
            _addStateEntityPostActionDelegate = addStateEntityPostActionDelegate;
            _wholeActionDispatcher = wholeActionDispatcher;
            _addActionDispatcher = addActionDispatcher;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Fills the parsed groups and results without changing the target group; the loop ends at
        /// end of file or as soon as IsCancelled turns true, and lines the reader marks invalid are
        /// skipped before any parsing.
        /// </summary>
        protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
        {
            try
            {
                #region Validation
                while (!IsCancelled && ReadLine(results))
                {
                    if (!Reader.IsCurrentLineValid) continue;

                    //read the *StatesGroup information to the line
                    var existingStatesGroup = ParseStatesGroup(out bool statesGroupNameIsValid, results, null);
                    // The group count check runs only when the group name on this line parsed, so
                    // a line with a bad name never adds the too-many-groups warning.
                    if (statesGroupNameIsValid)
                    {
                        CheckStatesGroup(results);
                    }

                    // Each line yields one state entity, parsed in the context of both the line's
                    // group and the target group.
                    var stateEntity = ParseStateEntity(existingStatesGroup, _relatedStatesGroup);

                    // Uniqueness is judged against the target group, not only the parsed data, and
                    // problems go into results under the named resource key.
                    CheckStateEntityUniqueness(_relatedStatesGroup, stateEntity, results, nameof(ch.AlraBex.Lantaria.Properties.Resources.ModbusImport_StatesGroup_StateEntityNotUnique));
                }
                #endregion
            }
            catch (InvalidOperationException ex)
            {
                _logger.Error(ex);
                //Usually its a thread exception. Means that the import has been cancelled while still parsing.
                if (!IsCancelled) throw;
            }
            catch (Exception)
            {
                // Any other failure is swallowed only when cancellation has already happened;
                // otherwise it reaches the caller.
                if (!IsCancelled) throw;
            }
        }

        /// <summary>
        /// Precondition: ValidateAndLoadFile has run and produced exactly one parsed group. For
        /// example, a file holding groups A and B gets a too-many warning during validation and
        /// then fails here.
        /// </summary>
        protected override void ImportLoadedElements()
        {
            try
            {
                // Single throws InvalidOperationException when zero or several groups were parsed;
                // the catch below logs and rethrows it and nothing is imported.
                var entry = ParsedStatesGroups.Single();

                if (_wholeActionDispatcher != null)
                {
                    _wholeActionDispatcher(() =>
                    {
                        // Item1 is the parsed group and Item2 its value-presences record, and both
                        // go to Update together with the target before any entity is touched.
                        Update(_relatedStatesGroup, (ModbusStatesGroup)entry.Value.Item1, (ModbusStatesGroupValuePresences)entry.Value.Item2);

                        // A float counter makes the division below fractional: with 3 entities the
                        // reports are round(33.3)=33, round(66.7)=67 and 100.
                        var i = 0f;
                        foreach (var importedOpcStateEntity in entry.Value.Item1.StateEntities.Select(e => (ModbusStateEntity)e))
                        {
                            // Returning here leaves the entities already processed in the target
                            // group and skips only the rest; inside the dispatched lambda it ends
                            // that lambda only.
                            if (IsCancelled) return;

                            ModbusStateEntity existingOpcStateEntity = null;
                            // With DuplicatesExistingNodes true the lookup is skipped, so every
                            // imported entity is added even when its name already exists in the
                            // target.
                            if (!DuplicatesExistingNodes)
                            {
                                // Matching is by exact Name, and the first match wins.
                                existingOpcStateEntity = _relatedStatesGroup.ModbusStateEntities.FirstOrDefault(e => e.Name == importedOpcStateEntity.Name);
                            }

                            // The lookup result is captured before dispatch, so the queued action
                            // acts on the match found at this point.
                            if (_addActionDispatcher != null)
                            {
                                _addActionDispatcher(() =>
                                {
                                    if (existingOpcStateEntity is not null)
                                    {
                                        // Merges the imported values into the existing entity; the
                                        // imported object itself is not added to the group.
                                        existingOpcStateEntity.CopyFrom(importedOpcStateEntity, true);
                                    }
                                    else
                                    {
                                        _relatedStatesGroup.AddChild(importedOpcStateEntity);
                                        _addStateEntityPostActionDelegate?.Invoke(importedOpcStateEntity);
                                    }
                                });
                            }
                            else
                            {
                                if (existingOpcStateEntity is not null)
                                {
                                    existingOpcStateEntity.CopyFrom(importedOpcStateEntity, true);
                                }
                                else
                                {
                                    _relatedStatesGroup.AddChild(importedOpcStateEntity);
                                    _addStateEntityPostActionDelegate?.Invoke(importedOpcStateEntity);
                                }
                            }

                            //send progress
                            i++;
                            // Progress is reported after each entity is processed or handed to the
                            // add dispatcher, and Count() enumerates the parsed entities again on
                            // every iteration.
                            NotifyProgressChanged((int)Math.Round((i / entry.Value.Item1.StateEntities.Count() * 100)));
                        }
                    });
                }
                else
                {
                    // Same sequence as the dispatched branch, run directly on the calling thread.
                    Update(_relatedStatesGroup, (ModbusStatesGroup)entry.Value.Item1, (ModbusStatesGroupValuePresences)entry.Value.Item2);

                    var i = 0f;
                    foreach (var importedOpcStateEntity in entry.Value.Item1.StateEntities.Select(e => (ModbusStateEntity)e))
                    {
                        if (IsCancelled) return;

                        ModbusStateEntity existingOpcStateEntity = null;
                        if (!DuplicatesExistingNodes)
                        {
                            existingOpcStateEntity = _relatedStatesGroup.ModbusStateEntities.FirstOrDefault(e => e.Name == importedOpcStateEntity.Name);
                        }
                        if (_addActionDispatcher != null)
                        {
                            _addActionDispatcher(() =>
                            {
                                if (existingOpcStateEntity is not null)
                                {
                                    existingOpcStateEntity.CopyFrom(importedOpcStateEntity, true);
                                }
                                else
                                {
                                    _relatedStatesGroup.AddChild(importedOpcStateEntity);
                                    _addStateEntityPostActionDelegate?.Invoke(importedOpcStateEntity);
                                }
                            });
                        }
                        else
                        {
                            if (existingOpcStateEntity is not null)
                            {
                                existingOpcStateEntity.CopyFrom(importedOpcStateEntity, true);
                            }
                            else
                            {
                                _relatedStatesGroup.AddChild(importedOpcStateEntity);
                                _addStateEntityPostActionDelegate?.Invoke(importedOpcStateEntity);
                            }
                        }


                        //send progress
                        i++;
                        NotifyProgressChanged((int)Math.Round((i / entry.Value.Item1.StateEntities.Count() * 100)));
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                _logger.Error(ex);
                //Probably thread, that it was canceled in the meantime
                if (!IsCancelled) throw;
            }
            catch (Exception)
            {
                if (!IsCancelled) throw;
            }
        }

        /// <summary>
        /// Reads the count of groups parsed so far; because it runs for every line with a valid
        /// group name, each such line after a second group appears adds another warning carrying
        /// the count and the current line number.
        /// </summary>
        private void CheckStatesGroup(ICollection<CsvResultInfo> results)
        {
            var parsedStatesGroupCount = ParsedStatesGroups.Count;
            if (parsedStatesGroupCount > 1) results.Add(new CsvResultInfo(string.Format(ch.AlraBex.Lantaria.Properties.Resources.ModbusImport_StatesGroup_TooManyStatesGroup, parsedStatesGroupCount), Result.Warning, nameof(ch.AlraBex.Lantaria.Properties.Resources.ModbusImport_StatesGroup_TooManyStatesGroup), Reader.CurrentLineNumber));
        }
        #endregion
    }
}
