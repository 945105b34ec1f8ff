/*
 * Lays out measurements in a table plot, with measurements either as columns or as rows, and in
 * the Auto display mode picks between the two layouts itself. Adding, removing or resetting
 * measurements first builds each measurement's columns for the current layout and hands them to
 * the base class. It then refreshes the header caption and runs the automatic layout choice again.
 * While columns are built, two dictionaries are filled as a side effect: a column count per
 * measurement and a list of measurements per caption key. AutoSwitchDisplayMode reads both
 * dictionaries to compute a fill ratio. When that ratio changes the chosen layout,
 * ResetColumnsAndRows rebuilds every column and row.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    class TablePlotOrganisation_MeasurementMode : TablePlotOrganisation
    {
        private enum AutoDisplayModeValues
        {
            MeasurementsAsColumn = 0, MeasurementsAsRow
        }

        /// <summary>
        /// Read only while TablePlotModel.TablePlotDisplayMode is Auto. It starts as
        /// MeasurementsAsColumn, the enum's zero value, and only AutoSwitchDisplayMode changes it.
        /// </summary>
        private AutoDisplayModeValues _autoDisplayMode;
        /// <summary>
        /// Number of data-type columns counted for each measurement by GetMeasurementDataTypes.
        /// AutoSwitchDisplayMode sums these values as the numerator of its fill ratio, and the map
        /// is filled in every display mode.
        /// </summary>
        private readonly Dictionary<SingleDataPlotMeasurements, int> _numberOfColumnPerMeasurementsForColumnMode =
            new Dictionary<SingleDataPlotMeasurements, int>();
        /// <summary>
        /// Maps each caption key ("Channels " or "Measurements " plus the measurement name, plus
        /// the type when a measurement has two or more types) to the measurements using it. The key
        /// count and the distinct name parts across all lists form the ratio's denominator.
        /// </summary>
        private readonly Dictionary<string, List<SingleDataPlotMeasurements>> _measurementsByColumnForColumnMode =
            new Dictionary<string, List<SingleDataPlotMeasurements>>();

        public TablePlotOrganisation_MeasurementMode(TablePlotViewModel tablePlotViewModel,
            BindingList<TablePlotRow> tablePlotRows) : base(tablePlotViewModel, tablePlotRows) { }

        public override void AddMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements)
        {
            // Columns are built in the current layout before AutoSwitchDisplayMode runs; if the
            // layout then flips, ResetColumnsAndRows rebuilds all columns, including the ones just
            // added.
            measurements.ForEach(m =>
            {
                IEnumerable<TablePlotColumn> columns = GetTablePlotColumns(m);
                AddMeasurementBase(m, columns);
            });

            UpdateHeaderColumnCaption();
            AutoSwitchDisplayMode();
        }

        public override void RemoveMeasurement(IEnumerable<SingleDataPlotMeasurements> measurements)
        {
            // The base class removes rows and columns first; then both bookkeeping maps drop the
            // measurement so the next ratio counts only what remains.
            RemoveMeasurementBase(measurements);

            measurements.ForEach(m =>
            {
                _numberOfColumnPerMeasurementsForColumnMode.Remove(m);

                // Also deletes caption keys left with no measurements, because the key count is a
                // factor of the ratio's denominator.
                RemoveColumnForColumnMode(m);
            });

            UpdateHeaderColumnCaption();
            AutoSwitchDisplayMode();
        }

        public override void RemoveAllMeasurements()
        {
            base.Clear();

            UpdateHeaderColumnCaption();

            // No AutoSwitchDisplayMode call here, so the internal Auto layout stays as it was and
            // is reused when measurements are added again.
            _numberOfColumnPerMeasurementsForColumnMode.Clear();
            _measurementsByColumnForColumnMode.Clear();
        }

        public override bool IsApplicable(SingleDataPlotMeasurements measurements)
        {
            return true;
        }

        public override int GetOrganisationPriority() => 1;

        public override void ResetColumnsAndRows()
        {
            // Snapshot taken before RemoveAllMeasurements so the same measurements can be re-added
            // afterwards. Because the maps are cleared, the counts start from zero instead of
            // adding to the old ones.
            SingleDataPlotMeasurements[] oldMeasurments = Measurements.ToArray();
            RemoveAllMeasurements();

            // Each measurement's columns are rebuilt in the now-current layout (for Auto, the
            // freshly set _autoDisplayMode), which refills both maps.
            oldMeasurments.ForEach(m =>
            {
                IEnumerable<TablePlotColumn> columns = GetTablePlotColumns(m);
                AddMeasurementBase(m, columns);

            });

            UpdateHeaderColumnCaption();
            // This nested check recomputes the ratio from the rebuilt maps. The keys differ only
            // by the "Channels " or "Measurements " prefix, so the counts come out as before, and
            // with the layout already switched no further rebuild follows.
            AutoSwitchDisplayMode();
        }



        /// <summary>
        /// The row caption is the node's name part: PointOrProcessingBlock naming for the column
        /// layout, default(NamingOptions) for the row layout. The name manager sets nodeId, and
        /// display modes other than the three handled throw NotSupportedException.
        /// </summary>
        protected override string GetRowCaption(SingleDataPlotMeasurements measurements, out Guid nodeId)
        {
            if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.Auto))
            {
                return _autoDisplayMode == AutoDisplayModeValues.MeasurementsAsColumn ?
                    this.TablePlotModel.HierarchicalNameManager.GetNameSpecificPart(
                    measurements.Series.HierarchicalNamedNode,
                    NamingOptions.PointOrProcessingBlock,
                    out nodeId) :
                    this.TablePlotModel.HierarchicalNameManager.GetNameSpecificPart(
                    measurements.Series.HierarchicalNamedNode,
                    default(NamingOptions),
                   out nodeId);

            }

            if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.MeasurementsAsColumn))
            {
                return this.TablePlotModel.HierarchicalNameManager.GetNameSpecificPart(measurements.Series.HierarchicalNamedNode,
                    NamingOptions.PointOrProcessingBlock, out nodeId);
            }

            if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.MeasurementsAsRow))
            {
                return this.TablePlotModel.HierarchicalNameManager.GetNameSpecificPart(measurements.Series.HierarchicalNamedNode,
                    default(NamingOptions), out nodeId);
            }

            throw new NotSupportedException("The table row display mode "
                                            + TablePlotModel.TablePlotDisplayMode.Name + " is not supported.");
        }

        // Change the mode between TablePlotDisplayModeDefinition.MeasurementsAsColumn and TablePlotDisplayModeDefinition.MeasurementsAsRow
        // only when the mode is auto switch. The mode is auto switch is determined by the total amounts of the unique table columns.
        // If the total amount of columns is equal or mor then the half of the total amount of columns,
        // the mode will be changed to TablePlotDisplayModeDefinition.MeasurementsAsColumn; otherwise the mode will be changed to
        // TablePlotDisplayModeDefinition.MeasurementsAsRow.
        private void AutoSwitchDisplayMode()
        {
            // Fixed display modes never switch layout.
            if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.Auto))
            {
                // Numerator: total data-type columns over all measurements; for example, three
                // single-type measurements give 3.
                int numberOfColumns = _numberOfColumnPerMeasurementsForColumnMode.Values.Sum();

                // Denominator: distinct name parts across all listed measurements times the number
                // of caption keys, the size of a full grid of name parts by captions.
                int numberofUniqueColumns = _measurementsByColumnForColumnMode.Values.
                    SelectMany(l => l.Select(m => TablePlotModel.HierarchicalNameManager.GetNameSpecificPart(
                    m.Series.HierarchicalNamedNode, NamingOptions.PointOrProcessingBlock))).Distinct().Count() *
                            _measurementsByColumnForColumnMode.Count;

                // Example: M1 on X and M2 on Y give 2 / (2 name parts × 2 keys) = 0.5, so the
                // column layout is used. M1 on X, M2 on Y and M3 on Z give 3 / (3 × 3) ≈ 0.33, so
                // the row layout is used. With no measurements the result is 0.0/0 = NaN, both
                // comparisons are false, and the layout stays.
                double proportion = (double)numberOfColumns / numberofUniqueColumns;

                // The full rebuild happens only when the layout actually changes.
                if (proportion >= 0.5 &&
                    _autoDisplayMode == AutoDisplayModeValues.MeasurementsAsRow)
                {
                    _autoDisplayMode = AutoDisplayModeValues.MeasurementsAsColumn;
                    ResetColumnsAndRows();
                }
                else if (proportion < 0.5 &&
                    _autoDisplayMode == AutoDisplayModeValues.MeasurementsAsColumn)
                {
                    _autoDisplayMode = AutoDisplayModeValues.MeasurementsAsRow;
                    ResetColumnsAndRows();
                }
            }
        }

        private void UpdateHeaderColumnCaption()
        {
            // With no measurements the caption is null, so GetHeaderColumnCaption and its throw
            // are not reached.
            HeaderColumnCaption = Measurements.Any() ? GetHeaderColumnCaption() : null;
        }

        private string GetHeaderColumnCaption()
        {
            // In Auto the caption follows the internal layout; the fixed modes map directly to a
            // caption.
            if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.Auto))
            {
                if (_autoDisplayMode == AutoDisplayModeValues.MeasurementsAsColumn)
                {
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnChannels;
                }

                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnMeasurements;
            }

            if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.MeasurementsAsColumn))
            {
                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnChannels;
            }

            if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.MeasurementsAsRow))
            {
                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnMeasurements;
            }

            throw new NotSupportedException("The table row display mode"
                                            + TablePlotModel.TablePlotDisplayMode.Name + " is not supported.");
        }

        private IEnumerable<TablePlotColumn> GetTablePlotColumns(SingleDataPlotMeasurements singleDataPlotMeasurements)
        {
            List<TablePlotColumn> tablePlotColumns;
            // Dispatches to the column-layout or row-layout builder by display mode; in Auto the
            // internal layout decides. Both builders update the two maps as a side effect.
            if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.Auto))
            {
                tablePlotColumns = _autoDisplayMode == AutoDisplayModeValues.MeasurementsAsColumn ?
                    GetTablePlotColumnsMeasurementsAsColumn(singleDataPlotMeasurements) :
                    GetTablePlotColumnsMeasurementsAsRow(singleDataPlotMeasurements);
            }
            else if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.MeasurementsAsColumn))
            {
                tablePlotColumns = GetTablePlotColumnsMeasurementsAsColumn(singleDataPlotMeasurements);
            }
            else if (Equals(TablePlotModel.TablePlotDisplayMode, TablePlotDisplayModeDefinition.MeasurementsAsRow))
            {
                tablePlotColumns = GetTablePlotColumnsMeasurementsAsRow(singleDataPlotMeasurements);
            }
            else
            {
                throw new NotSupportedException("Table plot does not support the display mode "
                                                + TablePlotModel.TablePlotDisplayMode.Name + ".");
            }

            return tablePlotColumns;
        }

        private List<TablePlotColumn> GetTablePlotColumnsMeasurementsAsColumn(
            SingleDataPlotMeasurements singleDataPlotMeasurements)
        {
            // Key prefix for this measurement. With two or more data types, "(" and the type
            // caption are appended, for example "Channels M1 (" plus the Amplitude caption, and
            // the same string serves as both column caption and map key.
            string columnCaption = "Channels " + singleDataPlotMeasurements.MeasurementName + " "; //The last white space is intended.
            var tablePlotColumns = new List<TablePlotColumn>();

            foreach (MeasurementDataType type in GetMeasurementDataTypes(singleDataPlotMeasurements, out var addTypeToColumnCaption))
            {
                string columnCaptionWithType = columnCaption;
                if (addTypeToColumnCaption)
                {
                    columnCaptionWithType += "(" + GetMeasurementDataTypeColumnCaption(type);
                }

                // Registered in the map before the column is created, once per data type.
                AddColumnForColumnMode(singleDataPlotMeasurements, columnCaptionWithType);

                TablePlotColumn tablePlotColumn = GetTablePlotColumn(columnCaptionWithType, type);
                tablePlotColumns.Add(tablePlotColumn);
            }

            return tablePlotColumns;
        }

        private List<TablePlotColumn> GetTablePlotColumnsMeasurementsAsRow(
            SingleDataPlotMeasurements singleDataPlotMeasurements)
        {
            // The row layout records a "Measurements " key in the same map, so
            // AutoSwitchDisplayMode sees the same key structure as in the column layout.
            string columnCaption = "Measurements "
                                   + singleDataPlotMeasurements.MeasurementName + " " ;//The last white space is intended.
            var tablePlotColumns = new List<TablePlotColumn>();

            foreach (MeasurementDataType type in GetMeasurementDataTypes(singleDataPlotMeasurements, out var addTypeToColumnCaption))
            {
                string columnCaptionWithType = columnCaption;
                if (addTypeToColumnCaption)
                {
                    columnCaptionWithType += "(" + GetMeasurementDataTypeColumnCaption(type);
                }

                AddColumnForColumnMode(singleDataPlotMeasurements, columnCaptionWithType);
               
                // Unlike the column layout, the column itself is captioned only with the data type
                // name.
                TablePlotColumn tablePlotColumn = GetTablePlotColumn(GetMeasurementDataTypeColumnCaption(type), type);
                tablePlotColumns.Add(tablePlotColumn);
            }

            return tablePlotColumns;
        }

        /// <summary>
        /// Returns the measurement's data types (one per plot dimension) and, as a side effect,
        /// adds their count to _numberOfColumnPerMeasurementsForColumnMode. Calling it twice for
        /// one measurement without removing it in between doubles that count.
        /// </summary>
        IEnumerable<MeasurementDataType> GetMeasurementDataTypes(
            SingleDataPlotMeasurements singleDataPlotMeasurements, out bool addTypeToColumnCaption)
        {
            // Deferred LINQ query: Count() enumerates it once and the caller's foreach enumerates
            // it again.
            IEnumerable<MeasurementDataType> measurementDataTypes = singleDataPlotMeasurements.
                PlotMeasurementDimensions.Select(pmd => pmd.MeasurementDataType);

            int numberOfMeasurementDataTypes = measurementDataTypes.Count();

            // A single type needs no type label in the caption; two or more, for example Amplitude
            // and Phase, need one to keep the captions apart.
            addTypeToColumnCaption = numberOfMeasurementDataTypes >= 2;

            if (_numberOfColumnPerMeasurementsForColumnMode.ContainsKey(singleDataPlotMeasurements))
            {
                _numberOfColumnPerMeasurementsForColumnMode[singleDataPlotMeasurements] += numberOfMeasurementDataTypes;
            }
            else
            {
                _numberOfColumnPerMeasurementsForColumnMode.Add(singleDataPlotMeasurements, numberOfMeasurementDataTypes);
            }

            return measurementDataTypes;

        }

        private void AddColumnForColumnMode(SingleDataPlotMeasurements singleDataPlotMeasurements, string columnCaptionWithType)
        {
            List<SingleDataPlotMeasurements> singleDataPlotMeasurementsList;
            // Creates the list the first time a caption is used; a measurement is added once for
            // each caption it contributes.
            if (!_measurementsByColumnForColumnMode.TryGetValue(columnCaptionWithType, out singleDataPlotMeasurementsList))
            {
                singleDataPlotMeasurementsList = new List<SingleDataPlotMeasurements>();
                _measurementsByColumnForColumnMode.Add(columnCaptionWithType, singleDataPlotMeasurementsList);
            }
            singleDataPlotMeasurementsList.Add(singleDataPlotMeasurements);
        }

        private void RemoveColumnForColumnMode(SingleDataPlotMeasurements measurements)
        {
            // Emptied keys are collected and removed after the loop, so the dictionary is not
            // modified while the foreach walks it.
            var keySingleDataPlotMeasurementsIsEmpty = new List<string>();

            foreach (KeyValuePair<string, List<SingleDataPlotMeasurements>> measurementByColumnForColumnMode in _measurementsByColumnForColumnMode)
            {
                if (measurementByColumnForColumnMode.Value.Contains(measurements))
                {
                    // List.Remove drops only the first occurrence, which is enough because
                    // AddColumnForColumnMode adds a measurement once per caption.
                    measurementByColumnForColumnMode.Value.Remove(measurements);
                    if (!measurementByColumnForColumnMode.Value.Any())
                    {
                        keySingleDataPlotMeasurementsIsEmpty.Add(measurementByColumnForColumnMode.Key);
                    }
                }
            }

            keySingleDataPlotMeasurementsIsEmpty.ForEach(k => _measurementsByColumnForColumnMode.Remove(k));
        }

        private string GetMeasurementDataTypeColumnCaption(MeasurementDataType measurementDataType)
        {
            // Each of the six data types maps to a resource caption, and MeasurementInformation
            // shares the Channels header resource. Any other value throws
            // ArgumentOutOfRangeException.
            switch (measurementDataType)
            {
                case MeasurementDataType.MeasurementInformation:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnChannels;
                case MeasurementDataType.Amplitude:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnAmplitude;
                case MeasurementDataType.Phase:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnPhase;
                case MeasurementDataType.Frequency:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnFrequency;
                case MeasurementDataType.HorizontalGap:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnHorizontalGap;
                case MeasurementDataType.VerticalGap:
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TablePlotView_ColumnVerticalGap;
                default:
                    throw new ArgumentOutOfRangeException(nameof(measurementDataType), measurementDataType, null);
            }
        }
    }
}
