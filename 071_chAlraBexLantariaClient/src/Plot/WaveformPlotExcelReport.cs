/*
 * Builds the Excel report tables for a waveform plot, using DevExpress XRTableCell header cells
 * and the DataSet and header rows inherited from BasePlotExcelReport. The series table gets one
 * row per waveform series, holding its index, its timestamp in the configured time zone with an
 * optional offset suffix, an optional rotation speed and its hierarchical path. The data table
 * gets one row per reference value that the base class gathers from the column configurations. It
 * has a shared sample column at position 0, shared or per-series columns for the reference
 * dimensions Duration, Revolutions and Angle, and one column per series for every other float
 * dimension. InitializeDataHeaders reads the columns that FillDataTable creates, so it only
 * produces series header cells after FillDataTable has run.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;


    using ch.AlraBex.Lantaria.Client.Plot.Properties;
    using ch.AlraBex.Lantaria.Client.Series;
    using ch.AlraBex.Lantaria.Extension;
    using ch.AlraBex.Lantaria.TimeDisplay;

    /// <summary>
    /// Excel report implementation for waveform plot.
    /// </summary>
    public class WaveformPlotExcelReport : BasePlotExcelReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformPlotExcelReport"/> class.
        /// </summary>
        /// <param name="timestampTimeZone">The timestamp time zone.</param>
        public WaveformPlotExcelReport(TimestampTimeZone timestampTimeZone)
            : base(timestampTimeZone)
        {
            // FillDataTable uses this comparer to order dimension types, so the reference
            // dimensions are handled, and their columns created, before any other dimension of a
            // series.
            this.m_seriesColumnSorter = new SeriesDimensionTypeReportingColumnComparer();
        }

        #region Protected methods

        /// <inheritdoc/>
        protected override void InitializeSeriesHeaders(PlotModel plotModel, IEnumerable<IDataSeries> series)
        {
            // Add series headers
            this.XrTableRowSeriesHeader.Cells.Add(new XRTableCell
            {
                Text = Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader,
                Weight = 1,
                CanGrow = false,
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft
            });
            // The header shows the display name of the configured time zone, which is the same
            // zone FillSeriesTable converts each timestamp into.
            this.XrTableRowSeriesHeader.Cells.Add(new XRTableCell
            {
                Text = string.Format(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TimestampColumnHeaderContractFormat, Resources.ExcelPlotExport_SeriesTable_TimestampColumnHeader, TimestampDisplayFormatter.GetTimeZoneDisplayName(TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(this.TimestampTimeZone), true)),
                Weight = 1,
                CanGrow = false,
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft
            });

            // This is the same any-series-has-rotation-speed test that FillSeriesTable uses to add
            // its column, so the header cells and data columns only stay aligned if both
            // conditions are changed together.
            if (series.Any(s => s.IsDimensionAvailable(SeriesDimensionType.RotationSpeed)))
            {
                this.XrTableRowSeriesHeader.Cells.Add(new XRTableCell
                {
                    Text = Resources.ExcelPlotExport_SeriesTable_RotationSpeedColumnHeader,
                    Weight = 1,
                    CanGrow = false,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft
                });
            }

            // The path header is always last, matching the path column, which FillSeriesTable also
            // adds last.
            this.XrTableRowSeriesHeader.Cells.Add(new XRTableCell
            {
                Text = Resources.ExcelPlotExport_SeriesTable_PathColumnHeader,
                Weight = 1,
                CanGrow = false
            });
        }

        /// <inheritdoc/>
        protected override void FillSeriesTable(PlotModel plotModel, Dictionary<int, IDataSeries> seriesByIndex)
        {
            // Add series column headers
            this.DataSet.Series.Columns.Add(new DataColumn(Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader, typeof(int)));
            // The timestamp is stored as a preformatted string rather than a date, because it may
            // carry the waveform offset suffix appended below.
            this.DataSet.Series.Columns.Add(new DataColumn(Resources.ExcelPlotExport_SeriesTable_TimestampColumnHeader, typeof(string)));

            int pathColumn;
            // When this holds, the table has four columns and the path moves from index 2 to index
            // 3.
            if (seriesByIndex.Select(s => s.Value).Any(s => s.IsDimensionAvailable(SeriesDimensionType.RotationSpeed)))
            {
                this.DataSet.Series.Columns.Add(new DataColumn(Resources.ExcelPlotExport_SeriesTable_RotationSpeedColumnHeader, typeof(float)));
                // pathColumn is both the index of the path column and the last index of each row
                // array.
                pathColumn = 3;
            }
            else
            {
                pathColumn = 2;
            }

            this.DataSet.Series.Columns.Add(new DataColumn(Resources.ExcelPlotExport_SeriesTable_PathColumnHeader, typeof(string)));

            // Add series rows
            foreach (var seriesIndex in seriesByIndex.Keys)
            {
                // A null entry also fails this pattern match, which is why the branch checks for
                // null before it reads the name and type for the warning.
                if (!(seriesByIndex[seriesIndex] is IWaveformSeries series))
                {
                    var dataSeries = seriesByIndex[seriesIndex];
                    if (dataSeries == null)
                    {
                        _logger.Warning(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.MsgExcelExportSeriesIsNullContractFormat);
                    }
                    else
                    {
                        _logger.Warning(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.MsgExcelExportSeriesHasWrongTypeContractFormat, dataSeries.Name, dataSeries.GetType(), typeof(IWaveformSeries));
                    }

                    // Skipped series add no row, so the table can have fewer rows than
                    // seriesByIndex has entries.
                    continue;
                }

                // The array length equals the column count: 3 without a rotation speed column, 4
                // with one.
                var seriesRow = new object[pathColumn + 1];
                seriesRow[0] = seriesIndex;

                // Timestamp can be null
                if (series.Timestamp.HasValue)
                {
                    // The offset depends only on the plot model, not on the series, so every row
                    // gets the same suffix; it is read in milliseconds and turned into a TimeSpan
                    // for localized formatting.
                    var duration = TimeSpan.FromMilliseconds(((IWaveformBasedPlotModel)plotModel).GetWaveformXOffset(SeriesDimensionType.Duration, SystemUnitsProvider.Units.Millisecond, out _));
                    var offsetTimes = string.Empty;
                    // A zero offset leaves the suffix empty, so the cell holds only the converted
                    // timestamp.
                    if (!duration.Ticks.Equals(0))
                    {
                        offsetTimes = string.Format(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.TimestampOffsetContractFormat, duration.ToLocalizedLongString(false));
                    }

                    // When the series has no timestamp this cell stays null.
                    seriesRow[1] = TimestampTimeZoneReferenceManager.Instance.Convert(series.Timestamp.Value, this.TimestampTimeZone).ToString() + offsetTimes;
                }

                var rotationSpeedValue = series.GetRotationSpeed(SystemUnitsProvider.Units.RevolutionPerMinute);
                // float.Equals treats NaN as equal to NaN, unlike ==, so a missing rotation speed
                // is skipped and the cell stays null.
                if (!rotationSpeedValue.Equals(float.NaN))
                {
                    seriesRow[2] = rotationSpeedValue;
                }

                // The path is written after the rotation speed; when there is no rotation speed
                // column, pathColumn is 2 and this write takes that slot.
                seriesRow[pathColumn] = plotModel.HierarchicalNameManager.GetNameWithFullPath(series.HierarchicalNamedNode);

                this.DataSet.Series.Rows.Add(seriesRow);
            }
        }

        /// <inheritdoc/>
        protected override void FillDataTable(
            PlotModel plotModel,
            Dictionary<int, IDataSeries> seriesByIndex,
            bool isDataInterpolationEnabled,
            bool treatDeviation,
            IEnumerable<SeriesDimensionType> dimensionTypesToOmit)
        {
            // The sorted order is Duration, Revolutions, Angle, then all other types by name,
            // ignoring case.
            var dimensionTypes = SeriesDimensionType.GetAllSeriesDimensionTypes()
                .OrderBy(d => d, this.m_seriesColumnSorter)
                .ToList();

            var columConfigurations = new List<SeriesReportingColumnConfiguration<float>>();
            // When this is true, each reference dimension gets one shared column taken from the
            // first series that has it; when false, reference dimensions fall through to the
            // per-series column branch.
            var referenceDimensionsEqual = BasePlotExcelReport.AreMetaDataEqual(seriesByIndex.Values.OfType<ISeries1Index>(), m_referenceDimensionTypes);

            // Indexes start at 1 because position 0 (SAMPLE_COLUMN_INDEX) belongs to the sample
            // column, which is moved there with SetOrdinal.
            var columnIndex = 1;
            var hasAddedDurationColumn = false;
            var hasAddedRevolutionsColumn = false;
            var hasAddedAngleColumn = false;

            // Holds the single shared Points configuration once one exists; later series with
            // Points either replace its values or are dropped.
            SeriesReportingColumnConfiguration<float> pointsColumnCandidate = null;

            foreach (var seriesIndex in seriesByIndex.Keys)
            {
                // Entries that are null or not ISeries1Index are logged as errors and contribute
                // no columns.
                if (seriesByIndex[seriesIndex] is not ISeries1Index series)
                {
                    _logger.Error(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.MsgExcelExportUnexpectedSeriesType, seriesByIndex[seriesIndex] == null ? global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.LoggingEmptyString : seriesByIndex[seriesIndex].Name);
                    continue;
                }

                var baselineSeries = series as IBaselineSeries;
                // This is null when the series is not a baseline series; it is only used on the
                // deviation path.
                var baselineDimension = baselineSeries?[SeriesDimensionType.Duration];

                var independentDimension = series[SeriesDimensionType.Duration];
                // A series without a Duration dimension contributes no columns at all, because
                // Duration supplies the row keys.
                if (independentDimension == null)
                {
                    continue;
                }

                // The plot offset is negated and added to every x value. Example: an offset of 5
                // ms moves a point at 12 ms to the key 7.
                var waveformXOffset = -((IWaveformBasedPlotModel)plotModel).GetWaveformXOffset(SeriesDimensionType.Duration, (independentDimension as ISeriesDimensionFloat).Unit, out _);

                // Adding every available dimensions of this series to output. If dimension is not available,
                // collumn will keep its null content.
                var availableDimensions = dimensionTypes.Where(d => !dimensionTypesToOmit.Contains(d) && series.IsDimensionAvailable(d) && !d.Equals(SeriesDimensionType.RotationSpeed));
                // RotationSpeed is excluded because it already appears in the series table, and
                // omitted types are excluded by the caller's list.
                foreach (var availableDimension in availableDimensions)
                {
                    // Dimensions that are not float dimensions produce no column.
                    if (!(series[availableDimension] is ISeriesDimensionFloat seriesDimension))
                    {
                        continue;
                    }

                    var referenceOffset = 0f;
                    // Only Duration and Revolutions values are shifted by the plot offset, so the
                    // Duration column matches the shifted keys (12 ms becomes 7 in the example
                    // above). Angle and all other dimensions keep their raw values.
                    if (availableDimension.Equals(SeriesDimensionType.Duration) || availableDimension.Equals(SeriesDimensionType.Revolutions))
                    {
                        referenceOffset = -((IWaveformBasedPlotModel)plotModel).GetWaveformXOffset(availableDimension, seriesDimension.Unit, out _);
                    }

                    // Maps each shifted Duration value to this dimension's value at the same
                    // point.
                    var valuesByReference = new Dictionary<float, float>();
                    for (var index = 0; index < series.PointCount; index++)
                    {
                        series.GetValue(index, independentDimension, out float xValue);
                        xValue += waveformXOffset;

                        // Points values are never replaced by baseline deviations, even when
                        // deviation treatment is on.
                        if (treatDeviation && baselineSeries != null && !availableDimension.Equals(SeriesDimensionType.Points))
                        {
                            if (baselineSeries.GetBaselineDeviationValue(index, seriesDimension, baselineDimension, out float deviationValue))
                            {
                                deviationValue += referenceOffset;
                                // The first value for an x wins; later points with the same
                                // shifted x are dropped.
                                if (!valuesByReference.ContainsKey(xValue))
                                {
                                    valuesByReference.Add(xValue, deviationValue);
                                }
                            }
                        }
                        else
                        {
                            // Points where GetValue fails leave no entry, and the row loop may
                            // fill them later by interpolation.
                            if (series.GetValue(index, seriesDimension, out float value))
                            {
                                value += referenceOffset;
                                if (!valuesByReference.ContainsKey(xValue))
                                {
                                    valuesByReference.Add(xValue, value);
                                }
                            }
                        }
                    }

                    // When the reference metadata match, reference dimensions of later series are
                    // discarded after the first series has supplied the shared column.
                    if (referenceDimensionsEqual)
                    {
                        if (availableDimension.Equals(SeriesDimensionType.Duration)
                            || availableDimension.Equals(SeriesDimensionType.Revolutions)
                            || availableDimension.Equals(SeriesDimensionType.Angle))
                        {
                            SeriesReportingColumnConfiguration<float> columnConfiguration = null;
                            string columnHeaderString = null;

                            // For each reference type we need only one column, therefore we need to check if particular reference type was already added
                            if (availableDimension.Equals(SeriesDimensionType.Duration) && hasAddedDurationColumn == false)
                            {
                                // columnIndex is the cell's position in each data row array, so it
                                // is only increased when a column is actually added.
                                columnConfiguration = new SeriesReportingColumnConfiguration<float>(series, availableDimension, columnIndex, seriesIndex, valuesByReference);
                                columnHeaderString = BasePlotExcelReport.GetHeaderString(series, availableDimension, seriesDimension);

                                columnIndex++;
                                hasAddedDurationColumn = true;
                            }
                            else if (availableDimension.Equals(SeriesDimensionType.Revolutions) && hasAddedRevolutionsColumn == false)
                            {
                                columnConfiguration = new SeriesReportingColumnConfiguration<float>(series, availableDimension, columnIndex, seriesIndex, valuesByReference);
                                columnHeaderString = BasePlotExcelReport.GetHeaderString(series, availableDimension, seriesDimension);

                                columnIndex++;
                                hasAddedRevolutionsColumn = true;
                            }
                            else if (availableDimension.Equals(SeriesDimensionType.Angle) && hasAddedAngleColumn == false)
                            {
                                columnConfiguration = new SeriesReportingColumnConfiguration<float>(series, availableDimension, columnIndex, seriesIndex, valuesByReference);
                                columnHeaderString = BasePlotExcelReport.GetHeaderString(series, availableDimension, seriesDimension);

                                columnIndex++;
                                hasAddedAngleColumn = true;
                            }

                            // A null configuration means this reference type already has its
                            // column, so nothing is added for this series.
                            if (columnConfiguration != null)
                            {
                                columConfigurations.Add(columnConfiguration);
                                this.DataSet.Data.Columns.Add(new SeriesReportingDataColumn<float>(columnHeaderString, BasePlotExcelReport.GetValueType(seriesDimension), columnConfiguration));
                            }

                            // This continue also skips the generic branch when no column was
                            // added, so a second series never gets its own reference column.
                            continue;
                        }
                    }

                    // points are not reference type as it is not unique, if they are the same for every series everything is fine and we need only one
                    if (availableDimension.Equals(SeriesDimensionType.Points))
                    {
                        // Points share a single column at index 0, since equal point numbering
                        // across series needs only one sample column.
                        if (pointsColumnCandidate != null)
                        {
                            // the more precise series should be used
                            if (pointsColumnCandidate.ValuesByReference.Count < valuesByReference.Count)
                            {
                                // This finds the configuration through the data column whose
                                // ColumnIndex is 0, which is the sample column.
                                var candidate = this.DataSet.Data.Columns
                                                    .OfType<SeriesReportingDataColumn<float>>()
                                                    .Select(c => c.ColumnConfiguration)
                                                    .FirstOrDefault(c => c.ColumnIndex == 0);

                                if (candidate != null)
                                {
                                    candidate.ValuesByReference = valuesByReference;
                                    pointsColumnCandidate = candidate;
                                }
                            }
                        }
                        else
                        {
                            // Index 0 is fixed here rather than taken from columnIndex, so the
                            // counter for the other columns is not advanced.
                            pointsColumnCandidate = new SeriesReportingColumnConfiguration<float>(series, availableDimension, 0, seriesIndex, valuesByReference);
                            columConfigurations.Add(pointsColumnCandidate);
                            this.DataSet.Data.Columns.Add(new SeriesReportingDataColumn<float>(Resources.ExcelPlotExport_DataTable_SampleColumnHeader, BasePlotExcelReport.GetValueType(seriesDimension), pointsColumnCandidate));
                            // Moving the column to ordinal 0 shifts the columns added before it
                            // one place right, so DataTable positions again match the ColumnIndex
                            // values that started at 1.
                            this.DataSet.Data.Columns[this.DataSet.Data.Columns.Count - 1].SetOrdinal(SAMPLE_COLUMN_INDEX);
                        }
                    }
                    else
                    {
                        // Non-reference dimensions get one column per series, as do reference
                        // dimensions when the metadata differ.
                        columConfigurations.Add(new SeriesReportingColumnConfiguration<float>(series, availableDimension, columnIndex, seriesIndex, valuesByReference));
                        this.DataSet.Data.Columns.Add(new SeriesReportingDataColumn<float>(BasePlotExcelReport.GetHeaderString(series, availableDimension, seriesDimension), BasePlotExcelReport.GetValueType(seriesDimension), columConfigurations.Last()));
                        columnIndex++;
                    }
                }
            }

            // Rows
            var referenceValues = BasePlotExcelReport.GetReferenceValues(columConfigurations);
            // Row arrays are sized to the full column count; cells that get no value stay null.
            var numberOfColumns = this.DataSet.Data.Columns.Count;
            foreach (var referenceValue in referenceValues)
            {
                // Each row is filled column by column from the configurations, using the stored
                // ColumnIndex as the array position.
                var dataRow = new object[numberOfColumns];
                foreach (var configuration in columConfigurations)
                {
                    var columnIndex2 = configuration.ColumnIndex;

                    // Try to get value
                    if (configuration.ValuesByReference.TryGetValue(referenceValue, out float value) && !float.IsNaN(value))
                    {
                        dataRow[columnIndex2] = value;
                    }
                    else
                    {
                        // Try to get value by interpolation
                        if (isDataInterpolationEnabled)
                        {
                            var series = configuration.Series1Index;
                            // The series is asked for the fractional index at which its base
                            // dimension reaches the reference value.
                            series.GetIndex(new CursorDataPointValues(series[series.BaseDimensionType], referenceValue), out double index2);
                            // double.Equals treats NaN as equal to NaN, so this detects that no
                            // index was found.
                            if (!index2.Equals(double.NaN))
                            {
                                // When deviation treatment is on, the interpolated value is the
                                // baseline deviation at the fractional index rather than the raw
                                // value.
                                if (treatDeviation && series is IBaselineSeries baselineSeries)
                                {
                                    var deviationDimension = baselineSeries[configuration.SeriesDimensionType] as ISeriesDimensionFloat;
                                    var baselineDuration = baselineSeries[SeriesDimensionType.Duration];
                                    baselineSeries.GetBaselineDeviationValue(index2, deviationDimension, baselineDuration, out value);
                                }
                                else
                                {
                                    series.GetValue(index2, series[configuration.SeriesDimensionType], out value);
                                }

                                if (!value.Equals(float.NaN))
                                {
                                    dataRow[columnIndex2] = value;
                                }
                            }
                            else
                            {
                                // A warning is logged for each cell whose reference value has no
                                // index, and that cell stays null.
                                _logger.Warning(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.MsgDataExportInvalidReferencePointContractFormat, referenceValue, series.Name);
                            }
                        }
                    }
                }

                // Rows are added in the order the base helper returns the reference values.
                this.DataSet.Data.Rows.Add(dataRow);
            }
        }

        /// <inheritdoc/>
        protected override void InitializeDataHeaders()
        {
            // These three fixed cells head the sample column; the loop below skips Points columns
            // so this column is not headed twice.
            this.XrTableDataHeaderRow1.Cells.Add(new XRTableCell
            {
                Text = string.Empty,
                Weight = 1,
                CanGrow = false
            });
            this.XrTableDataHeaderRow2.Cells.Add(new XRTableCell
            {
                Text = Resources.ExcelPlotExport_DataTable_SampleColumnHeader,
                Weight = 1,
                CanGrow = false,
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft
            });
            this.XrTableDataHeaderRow3.Cells.Add(new XRTableCell
            {
                Text = string.Empty,
                Weight = 1,
                CanGrow = false
            });

            // Collects the series indexes already labeled, so a series name appears only above the
            // first of its columns.
            var seriesNames = new List<int>();
            // The loop walks DataTable column order, which follows SetOrdinal, so header cells
            // line up with data columns.
            foreach (var column in this.DataSet.Data.Columns.OfType<SeriesReportingDataColumn<float>>())
            {
                var dimensionType = column.ColumnConfiguration.SeriesDimensionType;
                if (dimensionType.Equals(SeriesDimensionType.Points))
                {
                    continue;
                }

                var seriesIndex = column.ColumnConfiguration.SeriesIndex;
                var series = column.ColumnConfiguration.Series1Index;

                // A column whose dimension is not a float dimension is skipped with a warning and
                // gets no header cells.
                if (!(series[dimensionType] is ISeriesDimensionFloat seriesDimension))
                {
                    _logger.Warning(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.MsgExcelExportUnexpectedDimensionTypeContractFormat, dimensionType);
                    continue;
                }

                var seriesName = string.Empty;
                // Reference columns never carry a series label, because they may be shared across
                // series.
                if (!dimensionType.Equals(SeriesDimensionType.Angle)
                    && !dimensionType.Equals(SeriesDimensionType.Duration)
                    && !dimensionType.Equals(SeriesDimensionType.Revolutions)
                    && !seriesNames.Contains(seriesIndex))
                {
                    // The label combines the invariant-culture series index with the series name,
                    // so it matches the numbers in the series table.
                    seriesName = string.Format(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.LoggingColumnColonColumnNameContractFormat, seriesIndex.ToString(System.Globalization.CultureInfo.InvariantCulture), series.Name);
                    seriesNames.Add(seriesIndex);
                }

                // A missing physical quantity or unit leaves that header cell empty rather than
                // failing.
                var physicalQuantity = seriesDimension.PhysicalQuantity == null ? string.Empty : seriesDimension.PhysicalQuantity.Name;
                var unit = seriesDimension.Unit == null ? string.Empty : seriesDimension.Unit.Symbol;
                // The rectifier abbreviation is appended to the unit text, so it appears in the
                // third header row.
                if (seriesDimension.Rectifier != null)
                {
                    unit += string.Format(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.RectifierTextContractFormat, seriesDimension.Rectifier.Abbreviation);
                }

                this.XrTableDataHeaderRow1.Cells.Add(new XRTableCell
                {
                    Text = seriesName,
                    Weight = 1,
                    CanGrow = false,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft
                });

                this.XrTableDataHeaderRow2.Cells.Add(new XRTableCell
                {
                    Text = physicalQuantity,
                    Weight = 1,
                    CanGrow = false,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft
                });

                this.XrTableDataHeaderRow3.Cells.Add(new XRTableCell
                {
                    Text = unit,
                    Weight = 1,
                    CanGrow = false,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft
                });
            }
        }

        #endregion

        #region Private methods and members
        /// <summary>
        /// One static logger is shared by all instances for the skipped-series, unexpected-type and
        /// interpolation warnings.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(WaveformPlotExcelReport));
        /// <summary>
        /// Set once in the constructor and only read in FillDataTable.
        /// </summary>
        private readonly IComparer<SeriesDimensionType> m_seriesColumnSorter;

        /// <summary>
        /// Orders Duration before Revolutions before Angle, puts these three before every other
        /// type, and orders the rest by name, ignoring case.
        /// </summary>
        private class SeriesDimensionTypeReportingColumnComparer : IComparer<SeriesDimensionType>
        {
            /// <summary>
            /// Equal types return 0 first, so the pairwise checks below only ever compare two
            /// different types.
            /// </summary>
            public int Compare(SeriesDimensionType x, SeriesDimensionType y)
            {
                if (x.Equals(y))
                {
                    return 0;
                }

                // The six pairwise checks fix the order inside the reference group: Duration, then
                // Revolutions, then Angle.
                if (x.Equals(SeriesDimensionType.Duration) && y.Equals(SeriesDimensionType.Revolutions))
                {
                    return -1;
                }

                if (x.Equals(SeriesDimensionType.Revolutions) && y.Equals(SeriesDimensionType.Duration))
                {
                    return 1;
                }

                if (x.Equals(SeriesDimensionType.Duration) && y.Equals(SeriesDimensionType.Angle))
                {
                    return -1;
                }

                if (x.Equals(SeriesDimensionType.Angle) && y.Equals(SeriesDimensionType.Duration))
                {
                    return 1;
                }

                if (x.Equals(SeriesDimensionType.Revolutions) && y.Equals(SeriesDimensionType.Angle))
                {
                    return -1;
                }

                if (x.Equals(SeriesDimensionType.Angle) && y.Equals(SeriesDimensionType.Revolutions))
                {
                    return 1;
                }

                // Reaching here means only one side is a reference type, so a reference type on
                // the left always sorts first.
                if (x.Equals(SeriesDimensionType.Revolutions) || x.Equals(SeriesDimensionType.Duration) || x.Equals(SeriesDimensionType.Angle))
                {
                    return -1;
                }

                if (y.Equals(SeriesDimensionType.Revolutions) || y.Equals(SeriesDimensionType.Duration) || y.Equals(SeriesDimensionType.Angle))
                {
                    return 1;
                }

                // Neither side is a reference type; for example two other types sort
                // alphabetically by name, ignoring case.
                return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// These are the reference dimensions whose metadata are compared across series to decide
        /// between shared and per-series columns.
        /// </summary>
        private static readonly List<SeriesDimensionType> m_referenceDimensionTypes = new List<SeriesDimensionType>() { SeriesDimensionType.Duration, SeriesDimensionType.Revolutions, SeriesDimensionType.Angle };

        /// <summary>
        /// This is the ordinal the sample column is moved to, and the reason the other column
        /// indexes start at 1.
        /// </summary>
        private const int SAMPLE_COLUMN_INDEX = 0;
        #endregion
    }
}
