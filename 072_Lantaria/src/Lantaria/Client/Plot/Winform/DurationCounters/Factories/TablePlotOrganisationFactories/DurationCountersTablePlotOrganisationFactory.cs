/*
 * Lays out duration-counter measurements in a table plot: the factory hands out an organisation
 * that gives each measurement one amplitude column and a row named after its series. Every add or
 * remove first recomputes the layout type and the column captions from the whole resulting set,
 * through UpdateOrganisationLayoutType, which also sets the header caption. If the layout type
 * changed, the table is cleared and refilled from scratch. Otherwise only the new columns are
 * added or the removed ones dropped, and in LayoutA the captions of the kept columns are
 * rewritten. _currentOrganisationType is the state all these steps share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.DurationCounters;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;

namespace Lantaria.Client.Plot.Winform.DurationCounters.Factories.TablePlotOrganisationFactories
{
    public class DurationCountersTablePlotOrganisationFactory : ITablePlotOrganisationFactory
    {
        /// <summary>
        /// NoLayout holds while there are no measurements. LayoutA captions columns by counter
        /// group name, and LayoutB captions them by input data entity name.
        /// </summary>
        private enum OrganisationType
        {
            NoLayout,
            LayoutA,
            LayoutB
        }


        /// <summary>
        /// Each call builds a new organisation bound to the given view model and row list.
        /// </summary>
        public ITablePlotOrganisation CreateOrganisation(TablePlotViewModel tablePlotViewModel,
                                                         BindingList<TablePlotRow> tablePlotRows)
        {
            return new DurationCountersTablePlotOrganisation(tablePlotViewModel, tablePlotRows);
        }


        #region Nested Types

        private sealed class DurationCountersTablePlotOrganisation : TablePlotOrganisation
        {
            /// <summary>
            /// Starts as NoLayout, the enum's first member, until a measurement is added.
            /// </summary>
            private OrganisationType _currentOrganisationType;


            public DurationCountersTablePlotOrganisation(TablePlotViewModel tablePlotViewModel,
                                                         BindingList<TablePlotRow> tablePlotRows)
                : base(tablePlotViewModel, tablePlotRows)
            {
                // From here on, every node added through the view model's name manager is flagged
                // to use its input data entity as its name.
                tablePlotViewModel.HierarchicalNameManager.AddingHierarchicalNamedNode += (s, a) =>
                {
                    a.Data.UseInputDataEntityAsName = true;
                };
            }


            #region Methods

            public override void AddMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements)
            {
                // Cast throws InvalidCastException if any item is not a duration-counter
                // measurement, whereas OfType on the next line silently skips other types.
                var durationCountersToAdd = measurements.Cast<DurationCountersScalarSingleDataPlotMeasurements>();
                var existingDurationCounters = Measurements.OfType<DurationCountersScalarSingleDataPlotMeasurements>();

                // Union keeps the existing measurements first, then the new ones, and drops
                // duplicates; it does not sort. The array is enumerated several times below, so it
                // is materialised once.
                var sortedDurationCountersMeasurements =
                    existingDurationCounters.Union(durationCountersToAdd).ToArray();
                
                var formerOrganisationLayoutType = _currentOrganisationType;
                var measurementsColumnCaptions = UpdateOrganisationLayoutType(sortedDurationCountersMeasurements);

                if (formerOrganisationLayoutType != _currentOrganisationType)
                {
                    // Set everything from scratch
                    Clear();

                    UpdateColumnCaptionAndAddMesurementsList(Enumerable.Empty<DurationCountersScalarSingleDataPlotMeasurements>(),
                                                             sortedDurationCountersMeasurements, measurementsColumnCaptions);

                    UpdateAllCells();
                    return;
                }

                // Same layout: in LayoutA, existing columns get their recomputed captions first,
                // because a new counter can make captions collide and force thresholds or generic
                // names. Then only the new measurements get columns.
                UpdateColumnCaptionAndAddMesurementsList(existingDurationCounters, durationCountersToAdd,
                                                         measurementsColumnCaptions);
            }


            public override void RemoveMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements)
            {
                var durationCountersToRemove = measurements.Cast<DurationCountersScalarSingleDataPlotMeasurements>();
                var existingDurationCounters = Measurements.OfType<DurationCountersScalarSingleDataPlotMeasurements>();
                // Except also removes duplicates. If nothing is left, the layout becomes NoLayout,
                // which differs from any populated layout and so takes the rebuild path, clearing
                // the table.
                var durationCountersToKeep =
                    existingDurationCounters.Except(durationCountersToRemove).ToArray();

                var formerOrganisationLayoutType = _currentOrganisationType;
                var measurementsColumnCaptions = UpdateOrganisationLayoutType(durationCountersToKeep);

                if (formerOrganisationLayoutType != _currentOrganisationType)
                {
                    // Set everything from scratch
                    Clear();

                    UpdateColumnCaptionAndAddMesurementsList(Enumerable.Empty<DurationCountersScalarSingleDataPlotMeasurements>(),
                                                             durationCountersToKeep, measurementsColumnCaptions);

                    UpdateAllCells();
                    return;
                }

                // The base removal must run before the captions are rewritten, so that only the
                // kept columns are relabelled. In LayoutB nothing further happens, since no
                // measurement is added.
                RemoveMeasurementBase(measurements);
                UpdateColumnCaptionAndAddMesurementsList(durationCountersToKeep, Enumerable.Empty<DurationCountersScalarSingleDataPlotMeasurements>(),
                                                         measurementsColumnCaptions);
            }


            public override void RemoveAllMeasurements()
            {
                Clear();
                // Resets the layout to NoLayout, which also sets the header caption to null.
                UpdateOrganisationLayoutType(Enumerable.Empty<DurationCountersScalarSingleDataPlotMeasurements>());
            }


            public override bool IsApplicable(SingleDataPlotMeasurements measurements)
            {
                // Only the scalar duration-counter measurement type is accepted, which is what the
                // Cast calls in the add and remove paths rely on.
                return measurements is DurationCountersScalarSingleDataPlotMeasurements;
            }


            public override int GetOrganisationPriority()
            {
                return 100;
            }


            public override void ResetColumnsAndRows()
            {
                // The snapshot is needed because RemoveAllMeasurements clears Measurements.
                // Re-adding then starts from NoLayout, so AddMeasurement always rebuilds from
                // scratch whenever the snapshot is non-empty.
                var measurements = Measurements.ToArray();
                RemoveAllMeasurements();
                AddMeasurement(measurements);
                UpdateHeaderColumnCaption();
            }

            
            /// <summary>
            /// Both populated layouts name a row by the full specific part of the series'
            /// hierarchical name and return its node id. NoLayout throws, since a row can only
            /// exist once a measurement is present.
            /// </summary>
            protected override string GetRowCaption(SingleDataPlotMeasurements measurements, out Guid nodeId)
            {
                switch (_currentOrganisationType)
                {
                    case OrganisationType.LayoutA:
                        return TablePlotModel.HierarchicalNameManager.GetNameSpecificPart(measurements.Series.HierarchicalNamedNode,
                                                                                          NamingOptions.All, out nodeId);

                    case OrganisationType.LayoutB:
                        return TablePlotModel.HierarchicalNameManager.GetNameSpecificPart(measurements.Series.HierarchicalNamedNode,
                                                                                          NamingOptions.All, out nodeId);

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            

            /// <summary>
            /// Groups measurements by row name, and only groups with more than one counter matter.
            /// Example: row "X" has counters named "Busy" with thresholds 5 and 10, so without
            /// thresholds both read "Busy" and a threshold is needed. With thresholds the names
            /// differ, so it stops there; equal thresholds would force the generic format. The
            /// flags apply to all rows, and the loop stops once the generic format is forced.
            /// </summary>
            private void GetColumnCaptionFormatLayoutA(IEnumerable<DurationCountersScalarSingleDataPlotMeasurements> existingMeasurements,
                                                      out bool useThresholdValue,
                                                      out bool useGenericFormat)
            {
                useThresholdValue = false;
                useGenericFormat = false;

                foreach (var groupedDurationCounter in
                    existingMeasurements.GroupBy(m => TablePlotModel.HierarchicalNameManager.GetNameSpecificPart(m.Series.HierarchicalNamedNode, NamingOptions.All)))
                {
                    if (groupedDurationCounter.Count() != 1)
                    {
                        if (groupedDurationCounter.Select(m => GetDurationCountersEntitiesGroupNameString(m, false)).Distinct().Count() != groupedDurationCounter.Count())
                        {
                            useThresholdValue = true;

                            if (groupedDurationCounter.Select(m => GetDurationCountersEntitiesGroupNameString(m, true)).Distinct().Count() != groupedDurationCounter.Count())
                            {
                                useGenericFormat = true;
                                break;
                            }
                        }
                    }
                }
            }


            /// <summary>
            /// Generic captions number the measurements by the 1-based index from the caller, e.g.
            /// "&lt;DurationCounter3&gt;". Otherwise the group name is used, with or without its
            /// threshold, and is also wrapped in angle brackets.
            /// </summary>
            private static string GetColumnCaptionLayoutA(DurationCountersScalarSingleDataPlotMeasurements durationCountersMeasurements,
                                                          bool useThresholdValue, bool useGenericFormat, int index)
            {
                var columnCaption = useGenericFormat ? @"DurationCounter" + index : GetDurationCountersEntitiesGroupNameString(durationCountersMeasurements, useThresholdValue);
                return @"<" + columnCaption + @">";
            }


            /// <summary>
            /// LayoutB captions are the input data entity name in parentheses.
            /// </summary>
            private static string GetColumnCaptionLayoutB(DurationCountersScalarSingleDataPlotMeasurements durationCountersMeasurements)
            {
                return @"(" + durationCountersMeasurements.InputDataEntity.Name + @")";
            }


            private void UpdateHeaderColumnCaption()
            {
                switch (_currentOrganisationType)
                {
                    case OrganisationType.LayoutA:
                        // The header captions are localised resource strings, and NoLayout clears
                        // the header.
                        HeaderColumnCaption = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnMeasurements;
                        break;

                    case OrganisationType.LayoutB:
                        HeaderColumnCaption = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnChannels;
                        break;

                    case OrganisationType.NoLayout:
                        HeaderColumnCaption = null;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(@"_currentOrganisationType",_currentOrganisationType, null);
                }
            }


            /// <summary>
            /// Returns a caption for every measurement, each worked out as if for LayoutA.
            /// Dictionary.Add would throw on a duplicate measurement, but callers pass sets already
            /// made distinct by Union or Except.
            /// </summary>
            private IReadOnlyDictionary<DurationCountersScalarSingleDataPlotMeasurements, string>
                UpdateOrganisationLayoutType(IEnumerable<DurationCountersScalarSingleDataPlotMeasurements> measurementsList)
            {
                var measurementsColumnCaptions = new Dictionary<DurationCountersScalarSingleDataPlotMeasurements, string>();
                if (!measurementsList.Any())
                {
                    _currentOrganisationType = OrganisationType.NoLayout;
                    UpdateHeaderColumnCaption();
                    return measurementsColumnCaptions;
                }

                bool useThresholdValue, useGenericFormat;

                var index = 1;
                GetColumnCaptionFormatLayoutA(measurementsList, out useThresholdValue, out useGenericFormat);

                foreach (var durationCounterMeasurements in measurementsList)
                {
                    var columnCaption = GetColumnCaptionLayoutA(durationCounterMeasurements, useThresholdValue, useGenericFormat, index++);
                    measurementsColumnCaptions.Add(durationCounterMeasurements, columnCaption);
                }

                
                // LayoutA is chosen when all counters share one row, or when their captions
                // differ. LayoutB is chosen only when there are several rows and every caption is
                // identical. Example: series S1 and S2 each have one "Busy" counter, giving one
                // caption "<Busy>" over two rows, so LayoutB names the columns by entity instead.
                // A single measurement always gives LayoutA.
                if ((measurementsList.Select(m => TablePlotModel.HierarchicalNameManager.GetNameSpecificPart(m.Series.HierarchicalNamedNode, NamingOptions.All)).Distinct().Count() == 1) ||
                    ((measurementsColumnCaptions.Select(kvp => kvp.Value).Distinct().Count() > 1)))
                {
                    _currentOrganisationType = OrganisationType.LayoutA;
                }
                else
                {
                    _currentOrganisationType = OrganisationType.LayoutB;
                }


                UpdateHeaderColumnCaption();
                return measurementsColumnCaptions;
            }


            /// <summary>
            /// Fills the group name's placeholders with two empty strings and the threshold, or an
            /// empty string when thresholds are off. It then collapses runs of whitespace to single
            /// spaces and trims, so that an empty placeholder leaves no double or edge spaces.
            /// </summary>
            private static string GetDurationCountersEntitiesGroupNameString(DurationCountersScalarSingleDataPlotMeasurements durationCountersMeasurements, bool useThresholdValue)
            {
                var thresholdValue = string.Empty;

                if (useThresholdValue)
                {
                    thresholdValue = durationCountersMeasurements.DataEntityDurationCountersEntitiesGroupThresholdString;
                }

                return Regex.Replace(DurationCountersEntitiesGroup.FillPlaceholdersAndGetName(durationCountersMeasurements.DataEntityDurationCountersEntitiesGroupName,
                                                                                              string.Empty, string.Empty, thresholdValue), @"\s+", @" ").Trim();
            }


            private void UpdateColumnCaptionAndAddMesurementsList(IEnumerable<DurationCountersScalarSingleDataPlotMeasurements> existingMeasurements,
                                                                  IEnumerable<DurationCountersScalarSingleDataPlotMeasurements> measurementsToAdd,
                                                                  IReadOnlyDictionary<DurationCountersScalarSingleDataPlotMeasurements, string> measurementsColumnCaptions)
            {
                if (_currentOrganisationType == OrganisationType.LayoutA)
                {
                    foreach (var durationCountersMeasurements in existingMeasurements)
                    {
                        // The indexer throws KeyNotFoundException unless the caption dictionary
                        // was built from a set that contains this measurement.
                        var columnCaption = measurementsColumnCaptions[durationCountersMeasurements];
                        GetMeasurementColumns(durationCountersMeasurements).ForEach(c => c.Caption = columnCaption);
                    }
                }

                foreach (var durationCountersMeasurements in measurementsToAdd)
                {
                    string columnCaption;

                    switch (_currentOrganisationType)
                    {
                        case OrganisationType.LayoutA:
                            columnCaption = measurementsColumnCaptions[durationCountersMeasurements];
                            break;

                        case OrganisationType.LayoutB:
                            columnCaption = GetColumnCaptionLayoutB(durationCountersMeasurements);
                            break;

                        default:
                            // Reached only in NoLayout, which cannot occur here when there are
                            // measurements to add, since a non-empty set always yields LayoutA or
                            // LayoutB.
                            throw new ArgumentOutOfRangeException();
                    }

                    // Each measurement gets exactly one amplitude column with the chosen caption.
                    var column = GetTablePlotColumn(columnCaption, MeasurementDataType.Amplitude);
                    AddMeasurementBase(durationCountersMeasurements, new[] { column });
                }
            }
            #endregion
        }
        #endregion
    }
}
