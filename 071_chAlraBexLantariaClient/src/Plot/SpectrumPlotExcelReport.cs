/*
 * Builds the spreadsheet export of a spectrum plot as two tables: a series table with one row per
 * spectrum series, and a data table with one row per line (reference) value and one column per
 * series dimension. The series table holds the index, the converted timestamp, an optional
 * peak-hold start, an optional rotation speed in rpm and the full path. InitializeSeriesHeaders
 * must add its header cells in the same order and under the same conditions as FillSeriesTable
 * adds columns. InitializeDataHeaders reads the columns FillDataTable puts into DataSet.Data, so
 * it only yields the line header cells if the data table is still empty. The dimension sorter
 * fixes column order: Lines is column 0, and when the reference axes match, Frequency and Orders
 * share columns 1 and 2 across all series.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Fills the base report's DataSet and header rows through its override hooks; the sorter and
    /// the column constants below tie header position to data position.
    /// </summary>
    public class SpectrumPlotExcelReport : BasePlotExcelReport
    {
        #region Static Fields and Constants
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrumPlotExcelReport));
        #endregion

        #region Public Methods & Operators
        /// <summary>
        /// Orders rows put lines first, then frequency, then orders, then all other types alphabetically,
        /// ignoring case. This fixes the column order and keeps shared frequency at column 1 and
        /// orders at column 2.
        /// </summary>
        private class SeriesDimensionTypeSorter : IComparer<SeriesDimensionType>
        {
            /// <inheritdoc />
            public int Compare(SeriesDimensionType x, SeriesDimensionType y)
            {
                // Equal types are handled first so that Lines compared with Lines gives 0 instead
                // of falling into the "x is Lines" rule and returning -1.
                if (object.Equals(x, y))
                {
                    return 0;
                }
                if (object.Equals(x, SeriesDimensionType.Lines))
                {
                    return -1;
                }
                if (object.Equals(y, SeriesDimensionType.Lines))
                {
                    return 1;
                }
                // Frequency against Orders gives -1 and the reverse gives 1. The next two checks
                // then put either of them ahead of any non-Lines type, so the order is Lines,
                // Frequency, Orders, rest.
                if (object.Equals(x, SeriesDimensionType.Frequency) && object.Equals(y, SeriesDimensionType.Orders))
                {
                    return -1;
                }
                if (object.Equals(x, SeriesDimensionType.Orders) && object.Equals(y, SeriesDimensionType.Frequency))
                {
                    return 1;
                }
                if (object.Equals(x, SeriesDimensionType.Orders) || object.Equals(x, SeriesDimensionType.Frequency))
                {
                    return -1;
                }
                if (object.Equals(y, SeriesDimensionType.Orders) || object.Equals(y, SeriesDimensionType.Frequency))
                {
                    return 1;
                }
                // Only reached when neither type is Lines, Frequency or Orders; names that differ
                // only in case compare as 0.
                return string.Compare(x.Name, y.Name, System.StringComparison.OrdinalIgnoreCase);
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Used by FillDataTable to order every dimension type before series are walked.
        /// </summary>
        private readonly IComparer<SeriesDimensionType> m_seriesColumnSorter;

        /// <summary>
        /// Column 0 always holds the line values; columns 1 and 2 are the fixed targets for shared
        /// Frequency and Orders values when the reference axes match.
        /// </summary>
        private const int LINE_COLUMN_INDEX = 0;
        private const int FREQUENCY_COLUMN_INDEX = 1;
        private const int ORDERS_COLUMN_INDEX = 2;

        /// <summary>
        /// The dimension types that may be shared across series. They are passed to
        /// AreMetaDataEqual and checked again per column while filling rows.
        /// </summary>
        private static readonly List<SeriesDimensionType> m_referenceDimensionTypes = new List<SeriesDimensionType> { SeriesDimensionType.Frequency, SeriesDimensionType.Orders };
        #endregion

        #region Constructors and Destructors
        public SpectrumPlotExcelReport(TimestampTimeZone timestampTimeZone) : base(timestampTimeZone)
        {
            m_seriesColumnSorter = new SeriesDimensionTypeSorter();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Adds the series-table header cells: series, timestamp, optional peak-hold start,
        /// optional rotation speed, then path. The order and the conditions mirror FillSeriesTable
        /// so each header sits over its column.
        /// </summary>
        protected override void InitializeSeriesHeaders(PlotModel plotModel, IEnumerable<IDataSeries> series)
        {
            XrTableRowSeriesHeader.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell
            {
                Text = Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader,
                Weight = 1d,
                CanGrow = false,
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
            });
            // The timestamp header carries the display name of the report's time zone, the same
            // zone FillSeriesTable converts the timestamps into.
            XrTableRowSeriesHeader.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell
            {
                Text = $"{Resources.ExcelPlotExport_SeriesTable_TimestampColumnHeader} ({TimestampDisplayFormatter.GetTimeZoneDisplayName(TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(TimestampTimeZone), true)})",
                Weight = 1d,
                CanGrow = false,
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
            });
            // The peak-hold column appears if any series is a peak-hold series. Rows of other
            // series leave it empty.
            if (series.OfType<ISpectrumPeakHoldSeries>().Any())
            {
                XrTableRowSeriesHeader.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell
                {
                    Text = Resources.ExcelPlotExport_SeriesTable_PeakHoldFromColumnHeader,
                    Weight = 1d,
                    CanGrow = false,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
                });
            }

            // The rotation-speed column appears if any series has that dimension, matching the
            // check in FillSeriesTable.
            if (series.Any(s => s.IsDimensionAvailable(SeriesDimensionType.RotationSpeed)))
            {
                XrTableRowSeriesHeader.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell
                {
                    Text = Resources.ExcelPlotExport_SeriesTable_RotationSpeedColumnHeader,
                    Weight = 1d,
                    CanGrow = false,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
                });
            }

            // The path cell sets no TextAlignment, unlike the other header cells.
            XrTableRowSeriesHeader.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell
            {
                Text = Resources.ExcelPlotExport_SeriesTable_PathColumnHeader,
                Weight = 1d,
                CanGrow = false
            });
        }

        /// <summary>
        /// Defines the series-table columns under the same conditions as InitializeSeriesHeaders,
        /// then adds one row per ISpectrumSeries, keyed by its index in seriesByIndex.
        /// </summary>
        protected override void FillSeriesTable(PlotModel plotModel, Dictionary<int, IDataSeries> seriesByIndex)
        {
            DataSet.Series.Columns.Add(new DataColumn(Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader, typeof(int)));
            DataSet.Series.Columns.Add(new DataColumn(Resources.ExcelPlotExport_SeriesTable_TimestampColumnHeader, typeof(System.DateTime)));
            if (seriesByIndex.Select(s => s.Value).OfType<ISpectrumPeakHoldSeries>().Any())
            {
                DataSet.Series.Columns.Add(new DataColumn(Resources.ExcelPlotExport_SeriesTable_PeakHoldFromColumnHeader, typeof(System.DateTime)));
            }

            // Captured before the optional column is added. With no peak-hold column and rotation
            // speed present, the indices are Series 0, Timestamp 1, RotationSpeed 2, Path 3.
            int rotationSpeedColumnIndex = DataSet.Series.Columns.Count;
            if (seriesByIndex.Select(s => s.Value).Any(s => s.IsDimensionAvailable(SeriesDimensionType.RotationSpeed)))
            {
                DataSet.Series.Columns.Add(new DataColumn(Resources.ExcelPlotExport_SeriesTable_RotationSpeedColumnHeader, typeof(float)));
            }

            // If no rotation-speed column was added, pathColumnIndex equals
            // rotationSpeedColumnIndex. Any rotation speed written there is then overwritten by
            // the path below.
            int pathColumnIndex = DataSet.Series.Columns.Count;
            DataSet.Series.Columns.Add(new DataColumn(Resources.ExcelPlotExport_SeriesTable_PathColumnHeader, typeof(string)));

            foreach (int index in seriesByIndex.Keys)
            {
                // Null entries and non-spectrum series are only logged and produce no row.
                if (seriesByIndex[index] is not ISpectrumSeries spectrumSeries)
                {
                    IDataSeries series = seriesByIndex[index];
                    if (series == null)
                    {
                        _logger.Warning("Failed to retrieve full path of series, series is null!");
                    }
                    else
                    {
                        _logger.Warning("Failed to retrieve data for seriesName {0} with type {1}. Expected type {2}", series.Name, series.GetType(), typeof(ISpectrumSeries));
                    }
                }
                else
                {
                    // Sized to the column count. Entries left unset, such as a missing timestamp,
                    // stay null in the row.
                    object[] values = new object[pathColumnIndex + 1];
                    values[0] = index;
                    if (spectrumSeries.Timestamp.HasValue)
                    {
                        // The timestamp is converted into the report's configured time zone before
                        // it is stored.
                        values[1] = TimestampTimeZoneReferenceManager.Instance.Convert(spectrumSeries.Timestamp.Value, TimestampTimeZone);
                    }

                    if (spectrumSeries is ISpectrumPeakHoldSeries spectrumPeakHoldSeries)
                    {
                        if (spectrumPeakHoldSeries.PeakHoldStart.HasValue)
                        {
                            // Index 2 is the peak-hold column here. It is added right after the
                            // timestamp whenever any peak-hold series exists, which this series
                            // proves.
                            values[2] = TimestampTimeZoneReferenceManager.Instance.Convert(spectrumPeakHoldSeries.PeakHoldStart.Value, TimestampTimeZone);
                        }
                    }

                    // object.Equals on boxed floats uses Single.Equals, which treats NaN as equal
                    // to NaN (unlike ==), so a NaN speed leaves the cell empty.
                    float rotationSpeed = spectrumSeries.GetRotationSpeed(SystemUnitsProvider.Units.RevolutionPerMinute);
                    if (!object.Equals(rotationSpeed, float.NaN))
                    {
                        values[rotationSpeedColumnIndex] = rotationSpeed;
                    }

                    // Goes through the virtual GetSerieFullName, so a subclass can change the path
                    // text.
                    values[pathColumnIndex] = GetSerieFullName(plotModel, spectrumSeries);
                    DataSet.Series.Rows.Add(values);
                }
            }
        }

        /// <summary>
        ///     Retrieves the full hierarchical path of the series
        /// </summary>
        protected virtual string GetSerieFullName(PlotModel plotModel, ISeries series)
        {
            return plotModel.HierarchicalNameManager.GetNameWithFullPath(series.HierarchicalNamedNode);
        }

        /// <summary>
        /// Works in two passes. The first builds one column configuration per series dimension,
        /// each mapping line value to dimension value. The second writes one row per reference
        /// value, filling gaps by interpolation when that is enabled.
        /// </summary>
        protected override void FillDataTable(PlotModel plotModel, Dictionary<int, IDataSeries> seriesByIndex, bool isDataInterpolationEnabled, bool treatDeviation, IEnumerable<SeriesDimensionType> dimensionTypesToOmit)
        {
            // Sorted as Lines, Frequency, Orders, then the rest by name. Each series therefore
            // handles Lines first, and Frequency and Orders claim the next column positions before
            // other dimensions.
            List<SeriesDimensionType> dimensionTypes = SeriesDimensionType.GetAllSeriesDimensionTypes().OrderBy(d => d, m_seriesColumnSorter).ToList();

            List<SeriesReportingColumnConfiguration<float>> columnValuesByReference = new List<SeriesReportingColumnConfiguration<float>>();

            // When true, Frequency and Orders each become a single column shared by every series,
            // taken from the first series that provides it.
            bool isSeriesOn1YAxis = AreMetaDataEqual(
                seriesByIndex.Values.OfType<ISeries1Index>(),
                m_referenceDimensionTypes /* Metadata shall be the same for reference axis */);

            // Tracks the DataTable position of the next non-line column. It stays in step with
            // DataSet.Data because every non-line column added here increments it.
            int currentColumnIndex = 1; // 1st column contains lines
            bool isFrequencyConfigAdded = false;
            bool isOrderConfigAdded = false;
            // The configuration currently backing column 0. Later series may replace its values
            // with a larger set.
            SeriesReportingColumnConfiguration<float> linesConfig = null;

            foreach (int seriesIndex in seriesByIndex.Keys)
            {
                // Series that are not ISeries1Index are logged and contribute no columns.
                if (seriesByIndex[seriesIndex] is not ISeries1Index series)
                {
                    _logger.Error("Series {0} is not of type ISeries1Index", seriesByIndex[seriesIndex] == null ? "null" : seriesByIndex[seriesIndex].Name);
                    continue;
                }

                IBaselineSeries baselinedSeries = series as IBaselineSeries;

                // The line dimension supplies the key for every dimension's values, so all columns
                // of a series are aligned on line values.
                ISeriesDimension lineDimension = series[SeriesDimensionType.Lines];
                ISeriesDimension frequencyDimension = series[SeriesDimensionType.Frequency];

                // A peak-hold series treats every non-omitted type as relevant. Types it lacks are
                // dropped below when the dimension is not an ISeriesDimensionFloat.
                bool IsDimensionTypeRelevant(SeriesDimensionType d)
                {
                    return !dimensionTypesToOmit.Contains(d)
                           && (series is ISpectrumPeakHoldSeries || series.IsDimensionAvailable(d));
                }

                // Iterating through explicit dimension type collection in the specified order
                foreach (SeriesDimensionType dimensionType in dimensionTypes.Where(IsDimensionTypeRelevant))
                {
                    // Rotation speed never becomes a data column; it is reported in the series
                    // table instead.
                    if (!object.Equals(dimensionType, SeriesDimensionType.RotationSpeed))
                    {
                        ISeriesDimensionFloat dimension = series[dimensionType] as ISeriesDimensionFloat;
                        if (dimension == null)
                        {
                            continue;
                        }

                        Dictionary<float, float> values = new Dictionary<float, float>();

                        for (int i = 0; i < series.PointCount; i++)
                        {
                            float value;
                            series.GetValue(i, lineDimension, out float reference);
                            // Baseline deviation replaces raw values for every dimension except
                            // Lines, and only when deviation is requested and the series has a
                            // baseline.
                            if (treatDeviation && baselinedSeries != null && !dimensionType.Equals(SeriesDimensionType.Lines))
                            {
                                // The first point for a given line value wins and later duplicates
                                // are dropped. Points whose getter returns false are skipped.
                                if (baselinedSeries.GetBaselineDeviationValue(i, dimension, frequencyDimension, out value) && !values.ContainsKey(reference))
                                {
                                    values.Add(reference, value);
                                }
                            }
                            else if (series.GetValue(i, dimension, out value) && !values.ContainsKey(reference))
                            {
                                values.Add(reference, value);
                            }
                        }

                        SeriesReportingColumnConfiguration<float> currentColumnConfiguration;
                        string columnHeaderDisplayText;
                        // Shared reference branch: Frequency and Orders are only added once across
                        // all series.
                        if (isSeriesOn1YAxis && m_referenceDimensionTypes.Contains(dimensionType))
                        {
                            if (object.Equals(dimensionType, SeriesDimensionType.Frequency))
                            {
                                // A later series' Frequency is skipped entirely, so the shared
                                // column holds only the first provider's values.
                                if (isFrequencyConfigAdded)
                                {
                                    // Already found in another series
                                    continue;
                                }

                                currentColumnConfiguration = new SeriesReportingColumnConfiguration<float>(series, dimensionType, currentColumnIndex, seriesIndex, values);
                                columnHeaderDisplayText = GetHeaderString(series, dimensionType, dimension);
                                currentColumnIndex++;
                                isFrequencyConfigAdded = true;
                            }
                            else if (object.Equals(dimensionType, SeriesDimensionType.Orders))
                            {
                                if (isOrderConfigAdded)
                                {
                                    // Already found in another series
                                    continue;
                                }

                                currentColumnConfiguration = new SeriesReportingColumnConfiguration<float>(series, dimensionType, currentColumnIndex, seriesIndex, values);
                                columnHeaderDisplayText = GetHeaderString(series, dimensionType, dimension);
                                currentColumnIndex++;
                                isOrderConfigAdded = true;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // Non-shared branch: Lines goes to column 0, and every other dimension
                            // gets its own column per series.
                            if (object.Equals(dimensionType, SeriesDimensionType.Lines))
                            {
                                if (linesConfig != null)
                                {
                                    // The line column keeps the largest value set. Example: series
                                    // A has 100 line values and B has 150, so column 0 takes B's
                                    // values; C with 120 is then skipped.
                                    if (linesConfig.ValuesByReference.Count >= values.Count)
                                    {
                                        // No need to update the lines source. Dimension has less or equal as others
                                        continue;
                                    }

                                    // Update the lines source. Dimension has more values than other series
                                    SeriesReportingColumnConfiguration<float> columnConfig = DataSet.Data.Columns
                                        .OfType<SeriesReportingDataColumn<float>>()
                                        .Select(c => c.ColumnConfiguration)
                                        .FirstOrDefault(c => c.ColumnIndex == LINE_COLUMN_INDEX);

                                    if (columnConfig == null)
                                    {
                                        /* Should not happen - first column is added together with linesConfig */
                                        continue;
                                    }

                                    columnConfig.ValuesByReference = values;
                                    linesConfig = columnConfig;
                                    continue;
                                }

                                // The first Lines configuration takes column 0 and does not
                                // advance currentColumnIndex, which already starts at 1.
                                currentColumnConfiguration = new SeriesReportingColumnConfiguration<float>(series, dimensionType, LINE_COLUMN_INDEX, seriesIndex, values);
                                columnHeaderDisplayText = Resources.ExcelPlotExport_DataTable_LineColumnHeader;
                                linesConfig = currentColumnConfiguration;
                            }
                            else
                            {
                                // Example without a shared axis: series A with Lines, Frequency,
                                // Orders and a type X gives columns 0 to 3. Series B then adds
                                // Frequency 4, Orders 5, X 6.
                                currentColumnConfiguration = new SeriesReportingColumnConfiguration<float>(series, dimensionType, currentColumnIndex, seriesIndex, values);
                                columnHeaderDisplayText = GetHeaderString(series, dimensionType, dimension);
                                currentColumnIndex++;
                            }
                        }

                        columnValuesByReference.Add(currentColumnConfiguration);
                        // The column's data type comes from GetValueType for this dimension, and
                        // the configuration travels with the column for InitializeDataHeaders.
                        DataSet.Data.Columns.Add(new SeriesReportingDataColumn<float>(columnHeaderDisplayText, GetValueType(dimension), currentColumnConfiguration));
                    }
                }
            }

            // One row is produced per value returned by GetReferenceValues over all
            // configurations.
            IEnumerable<float> distinctRefValues = GetReferenceValues(columnValuesByReference);
            int columnCount = DataSet.Data.Columns.Count;
            // Filling the Data table rows
            foreach (float reference in distinctRefValues)
            {
                // Sized to the final column count; cells no configuration fills stay null.
                object[] currentDataRow = new object[columnCount];

                foreach (SeriesReportingColumnConfiguration<float> columnConfiguration in columnValuesByReference)
                {
                    int index;
                    // Shared Frequency and Orders are written to the fixed columns 1 and 2 rather
                    // than to the index stored in their configuration.
                    if (isSeriesOn1YAxis && m_referenceDimensionTypes.Contains(columnConfiguration.SeriesDimensionType))
                    {
                        if (object.Equals(columnConfiguration.SeriesDimensionType, SeriesDimensionType.Frequency))
                        {
                            index = FREQUENCY_COLUMN_INDEX;
                        }
                        else if (object.Equals(columnConfiguration.SeriesDimensionType, SeriesDimensionType.Orders))
                        {
                            index = ORDERS_COLUMN_INDEX;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        index = columnConfiguration.ColumnIndex;
                    }

                    // A direct hit on the line value is used unless it is NaN, which counts as
                    // missing.
                    if (columnConfiguration.ValuesByReference.TryGetValue(reference, out float value) && !float.IsNaN(value))
                    {
                        currentDataRow[index] = value;
                    }
                    else if (isDataInterpolationEnabled)
                    {
                        // Interpolation maps the reference onto the series' base dimension to get
                        // a possibly fractional point index, then reads the dimension at that
                        // index.
                        ISeries1Index serie = columnConfiguration.Series1Index;
                        serie.GetIndex(new CursorDataPointValues(serie[serie.BaseDimensionType], reference), out double pointIndex);
                        // Double.Equals treats NaN as equal to NaN, so a reference the series
                        // cannot place is logged and the cell stays empty.
                        if (!pointIndex.Equals(double.NaN))
                        {
                            if (treatDeviation && serie is IBaselineSeries baselinedSerie)
                            {
                                ISeriesDimensionFloat dimension = baselinedSerie[columnConfiguration.SeriesDimensionType] as ISeriesDimensionFloat;
                                ISeriesDimension dimensionFrequency = baselinedSerie[SeriesDimensionType.Frequency];
                                baselinedSerie.GetBaselineDeviationValue(pointIndex, dimension, dimensionFrequency, out value);
                            }
                            else
                            {
                                serie.GetValue(pointIndex, serie[columnConfiguration.SeriesDimensionType], out value);
                            }

                            // A NaN result from interpolation leaves the cell empty rather than
                            // storing NaN.
                            if (!value.Equals(float.NaN))
                            {
                                currentDataRow[index] = value;
                            }
                        }
                        else
                        {
                            _logger.Warning("Could not retrieve isSeriesOnReferenceYAxis of x value {0} for series{1}", reference, serie.Name);
                        }
                    }
                }

                DataSet.Data.Rows.Add(currentDataRow);
            }
        }

        /// <summary>
        /// Builds three header rows over the data table: an optional series label, the physical
        /// quantity, and the unit with an optional rectifier. The first cell of each row belongs to
        /// the line column.
        /// </summary>
        protected override void InitializeDataHeaders()
        {
            // Add indexName
            XrTableDataHeaderRow1.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell() { Text = string.Empty, Weight = 1d, CanGrow = false });

            // Add header for lines
            DevExpress.XtraReports.UI.XRTableCell cellLine = new DevExpress.XtraReports.UI.XRTableCell()
            {
                Text = Resources.ExcelPlotExport_DataTable_LineColumnHeader,
                Weight = 1d,
                CanGrow = false,
                TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
            };
            XrTableDataHeaderRow2.Cells.Add(cellLine);
            XrTableDataHeaderRow3.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell() { Text = string.Empty, Weight = 1d, CanGrow = false });

            // Iterate over all columns to insert headers
            List<int> seriesIndices = new List<int>();
            // Walks the data columns in table order so the header cells line up with the column
            // positions set in FillDataTable.
            foreach (SeriesReportingDataColumn<float> column in DataSet.Data.Columns.OfType<SeriesReportingDataColumn<float>>())
            {
                SeriesDimensionType dimensionType = column.ColumnConfiguration.SeriesDimensionType;

                // Dimension type of line columns shall not be added
                if (object.Equals(dimensionType, SeriesDimensionType.Lines))
                {
                    // The line column already has its header cells above, so no further cells are
                    // added for it.
                    continue;
                }

                int seriesIndex = column.ColumnConfiguration.SeriesIndex;
                ISeries1Index series = column.ColumnConfiguration.Series1Index;

                ISeriesDimensionFloat dimension = series[dimensionType] as ISeriesDimensionFloat;
                // A column whose dimension is not an ISeriesDimensionFloat gets no header cells
                // and is logged.
                if (dimension == null)
                {
                    _logger.Warning("Could not cast Dimension from series for type {0}", dimensionType);
                    continue;
                }

                string header = string.Empty;
                // The series label appears once per series index, on its first column that is not
                // Frequency or Orders. For example, series 3 named S shows "3. Series: S" over its
                // first such column only.
                if (!object.Equals(dimensionType, SeriesDimensionType.Frequency)
                    && !object.Equals(dimensionType, SeriesDimensionType.Orders)
                    && !seriesIndices.Contains(seriesIndex))
                {
                    header = string.Format("{0}. Series: {1}", seriesIndex.ToString(System.Globalization.CultureInfo.InvariantCulture), series.Name);
                    seriesIndices.Add(seriesIndex);
                }

                // A missing physical quantity or unit leaves its header cell empty.
                string physicalQuantity = dimension.PhysicalQuantity == null ? string.Empty : dimension.PhysicalQuantity.Name;
                string unit = dimension.Unit == null ? string.Empty : dimension.Unit.Symbol;

                if (dimension.Rectifier != null)
                {
                    // The rectifier abbreviation goes on a second line inside the unit cell.
                    unit += string.Format("\n{0}", dimension.Rectifier.Abbreviation);
                }

                // Each column adds one cell to each of the three rows, so the rows stay the same
                // length.
                XrTableDataHeaderRow1.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell
                {
                    Text = header,
                    Weight = 1d,
                    CanGrow = false,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
                });
                XrTableDataHeaderRow2.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell
                {
                    Text = physicalQuantity,
                    Weight = 1d,
                    CanGrow = false,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
                });
                XrTableDataHeaderRow3.Cells.Add(new DevExpress.XtraReports.UI.XRTableCell
                {
                    Text = unit,
                    Weight = 1d,
                    CanGrow = false,
                    TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter
                });
            }
        }
        #endregion
    }
}
