/*
 * Builds a DevExpress report from plot series: a table that describes the series, a blank
 * separator band, and a data table. GenerateReport runs a fixed sequence. It clears the two
 * DataTables of the shared PlotExcelDataSet and has subclass overrides fill them. It then lets
 * subclasses set the header cells and adds one bound cell per DataTable column. Finally it sizes
 * every column to the widest text measured in its data and header. Subclasses supply the fill and
 * header logic and can use the static helpers for multi-level header strings, merged reference
 * values, per-point metadata comparison and value-type mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Base class for report creation and fill.
    /// </summary>
    public abstract partial class BasePlotExcelReport : XtraReport
    {
        #region Constants

        /// <summary>
        /// Separator for different levels in single column headers.
        /// <para>e.g. Physical quantity / Unit</para>
        /// </summary>
        protected const string COLUMNHEADER_ENTITYFULLNAME_SEPARATOR = "/";
        /// <summary>
        /// Separator for different header rows.
        /// <para>e.g. 1 Dimension\2 Unit</para> 
        /// </summary>
        protected const string COLUMNHEADER_SEPARATOR = @"\";
        /// <summary>
        /// Descriptive string used for columns where no cell value exists.
        /// <para>e.g. 1 NA\2 NA</para> 
        /// </summary>
        protected const string COLUMNHEADER_NO_VALUE = "NA";
        /// <summary>
        /// Min width in pixel for a column.
        /// </summary>
        protected const int MIN_COLUMN_WIDTH_PX = 60;

        #endregion

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// Bound to the DataSet's "Series" member and set to Level 0, so the series table prints
        /// before the separator band (Level 1) and the data band (Level 2).
        /// </summary>
        private DetailReportBand DetailReportSeries;
        private DetailBand DetailSeries;
        private ReportHeaderBand ReportHeaderSeries;
        /// <summary>
        /// Starts with one empty row, XrTableRowSeries, which gets one cell per Series column in
        /// InitializeTables.
        /// </summary>
        private XRTable m_xrTableSeries;
        /// <summary>
        /// Its single row is filled by the subclass in InitializeSeriesHeaders. The widths of its
        /// cells come from ResizeColumnsToBestFitWidths.
        /// </summary>
        private XRTable m_xrTableSeriesHeader;
        /// <summary>
        /// Bound to the DataSet's "Data" member with Level 2, so it prints after the series table
        /// and the separator.
        /// </summary>
        private DetailReportBand DetailReportData;
        private DetailBand DetailData;
        private ReportHeaderBand ReportHeaderData;
        /// <summary>
        /// Holds three header rows that the subclass fills in InitializeDataHeaders. Their cell
        /// texts are measured when column widths are computed.
        /// </summary>
        private XRTable m_xrTableDataHeader;
        /// <summary>
        /// Header row.
        /// </summary>
        protected XRTableRow XrTableDataHeaderRow1;
        /// <summary>
        /// Sub header row.
        /// </summary>
        protected XRTableRow XrTableDataHeaderRow2;
        /// <summary>
        /// Sub header row.
        /// </summary>
        protected XRTableRow XrTableDataHeaderRow3;
        /// <summary>
        /// Its one row, XrTableRowData, centres text by default and gets its cells added in
        /// InitializeTables.
        /// </summary>
        private XRTable m_xrTableData;
        /// <summary>
        /// Data row.
        /// </summary>
        protected XRTableRow XrTableRowData;
        /// <summary>
        /// Has no data source and Level 1. It prints one blank row between the series and data
        /// tables.
        /// </summary>
        private DetailReportBand DetailReportSeparator;
        private DetailBand DetailSeparator;
        /// <summary>
        /// Its width is set to the data table's width after resizing, so the gap spans the same
        /// width as the data table.
        /// </summary>
        private XRTable m_xrTableSeparator;
        private XRTableRow m_xrTableSeparatorRow;
        private XRTableCell m_xrTableCellSeparator;
        /// <summary>
        /// DataSet which contains the data of a plot for reporting.
        /// </summary>
        protected PlotExcelDataSet DataSet;
        /// <summary>
        /// Series row.
        /// </summary>
        protected XRTableRow XrTableRowSeries;
        /// <summary>
        /// Series headers row.
        /// </summary>
        protected XRTableRow XrTableRowSeriesHeader;

        #region Properties

        /// <summary>
        /// The timestamp time zone of the context in which the report is run.
        /// <para>NOTE: used only for timestamp-based data series</para>
        /// </summary>
        public TimestampTimeZone TimestampTimeZone { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// Default initialization.
        /// </summary>
        private BasePlotExcelReport()
        {
            // Creates all bands, tables and the DataSet. The constructor is private, so subclasses
            // must go through the time-zone constructor, which chains to this one.
            InitializeComponent();
        }

        /// <summary>
        /// Initialization from distinct assignments.
        /// </summary>
        /// <param name="timestampTimeZone">The tiemstamp time zone of the context in which the report is run.</param>
        protected BasePlotExcelReport(TimestampTimeZone timestampTimeZone)
            : this()
        {
            // The setter is private, so the zone stays fixed for the life of the report.
            TimestampTimeZone = timestampTimeZone;
        }

        #endregion

        #region Abstract methods

        /// <summary>
        /// Fills the Data DataTable with the values of the given series.
        /// </summary>
        protected abstract void FillDataTable(PlotModel plotModel, Dictionary<int, IDataSeries> seriesByIndex, bool isDataInterpolationEnabled, bool treatDeviation, IEnumerable<SeriesDimensionType> dimensionTypesToOmit);

        /// <summary>
        /// Fills the Series DataTable with the descriptions of the given series.
        /// </summary>
        protected abstract void FillSeriesTable(PlotModel plotModel, Dictionary<int, IDataSeries> seriesByIndex);

        /// <summary>
        /// Initializes the header cells of the data table.
        /// </summary>
        protected abstract void InitializeDataHeaders();

        /// <summary>
        /// Initializes the header cells of the series table.
        /// </summary>
        protected abstract void InitializeSeriesHeaders(PlotModel plotModel, IEnumerable<IDataSeries> series);

        #endregion

        #region Public methods

        /// <summary>
        /// Generate a report based on plot model and series.
        /// </summary>
        public void GenerateReport(PlotModel plotModel, IEnumerable<IDataSeries> series, bool isDataInterpolationEnabled, bool treatDeviation, IEnumerable<SeriesDimensionType> dimensionTypesToOmit)
        {
            // Must run first. InitializeTables creates one cell per DataTable column, and the
            // width measurement reads the filled rows.
            FillDataSets(plotModel, series, isDataInterpolationEnabled, treatDeviation, dimensionTypesToOmit);
            InitializeSeriesHeaders(plotModel, series);
            // Headers are set before resizing because GetColumnsBestFitWidth measures the header
            // cell texts along with the data.
            InitializeDataHeaders();
            InitializeTables();
            // Runs last, after InitializeTables has created the cells whose widths it sets.
            ResizeColumnsToBestFitWidths();
        }

        /// <summary>
        /// Composes the header string of a column on the basis of the provided seriesDimension.
        /// </summary>
        protected static string GetHeaderString(IDataSeries series, SeriesDimensionType seriesDimensionType, ISeriesDimensionFloat seriesDimension)
        {
            // Only the even format indices are used, so the result has six levels, each followed
            // by the separator. For example, a series with Id 7, no unit and no rectifier gives
            // "<DataType>\7\<dimension>\<quantity>\NA\NA\".
            string result = String.Format("{0}" + COLUMNHEADER_SEPARATOR +
                                          "{2}" + COLUMNHEADER_SEPARATOR +
                                          "{4}" + COLUMNHEADER_SEPARATOR +
                                          "{6}" + COLUMNHEADER_SEPARATOR +
                                          "{8}" + COLUMNHEADER_SEPARATOR +
                                          "{10}" + COLUMNHEADER_SEPARATOR,
                                          series.DataType, COLUMNHEADER_SEPARATOR,
                series.Id, COLUMNHEADER_SEPARATOR,
                seriesDimensionType.SystemName, COLUMNHEADER_SEPARATOR,
                seriesDimension.PhysicalQuantity == null ? COLUMNHEADER_NO_VALUE : seriesDimension.PhysicalQuantity.SystemName, COLUMNHEADER_SEPARATOR,
                seriesDimension.Unit == null ? COLUMNHEADER_NO_VALUE : seriesDimension.Unit.SystemName, COLUMNHEADER_SEPARATOR,
                seriesDimension.Rectifier == null ? COLUMNHEADER_NO_VALUE : seriesDimension.Rectifier.SystemName, COLUMNHEADER_SEPARATOR);

            // The result always ends with a trailing separator, because the format string places
            // one after each of its six levels.
            return result;
        }

        /// <summary>
        /// Returns all reference values and sorts them ascending.
        /// <para>NOTE: Currently works with double reference points only!</para>
        /// </summary>
        protected static IEnumerable<T> GetReferenceValues<T>(List<SeriesReportingColumnConfiguration<T>> seriesReportingColumnConfigurations)
        {
            // Merges the reference keys of every configuration. An empty configuration list yields
            // an empty sequence.
            List<T> referenceValues = new List<T>();
            seriesReportingColumnConfigurations.ForEach(c => referenceValues.AddRange(c.ValuesByReference.Keys));
            // Distinct drops keys shared by several configurations, so each reference value
            // appears once. For example, keys {1,3} and {3,2} become {1,3,2} and, after sorting,
            // {1,2,3}.
            referenceValues = referenceValues.Distinct().ToList();
            // Sort uses the default comparer of T, so T must be comparable, or Sort throws.
            referenceValues.Sort();

            return referenceValues;
        }

        /// <summary>
        /// Determines if all series have equal values for all defined metaDataDimensionTypes at each single index. Also the range of index considered based on the series with the greatest point count. The examination is interrupted with false, when the first point mismatch occurs.
        /// <para>NOTE: Is used to check if SeriesDimensionType.TimestampValues are equal for all series.</para>
        /// </summary>
        protected static bool AreMetaDataEqual(IEnumerable<ISeries1Index> series, IEnumerable<SeriesDimensionType> metaDataDimensionTypes)
        {
            // Holds, per point index, the metadata values of the first series. That series is the
            // reference all later series are compared with.
            Dictionary<int, List<object>> metaDataByIndex = new Dictionary<int, List<object>>();

            // True only while the first series is processed. That pass records values and does not
            // compare.
            bool isRef = true;
            foreach (ISeries1Index s in series)
            {
                // Each later series must have as many points as the reference series. Any other
                // count ends the check with false before its values are read.
                if (!isRef && s.PointCount != metaDataByIndex.Count)
                {
                    return false;
                }
                List<ISeriesDimension> availableMetaDataSeriesDimensions = new List<ISeriesDimension>();
                foreach (SeriesDimensionType dimTypeToConsider in metaDataDimensionTypes)
                {
                    // Relies on each series also being an IDataSeries; the indexer yields null for
                    // dimension types the series lacks. Only the dimensions present are compared.
                    ISeriesDimension availableMetaDataSeriesDimension = ((IDataSeries)s)[dimTypeToConsider];
                    if (availableMetaDataSeriesDimension != null)
                    {
                        availableMetaDataSeriesDimensions.Add(availableMetaDataSeriesDimension);
                    }
                }
                // A series with none of the requested metadata dimensions cannot be compared, so
                // the whole check fails.
                if (!availableMetaDataSeriesDimensions.Any())
                {
                    return false;
                }

                for (int index = 0; index < s.PointCount; index++)
                {
                    List<object> values = new List<object>();
                    foreach (ISeriesDimension d in availableMetaDataSeriesDimensions)
                    {
                        object valueAtIndex;
                        if (!s.GetValue(index, d, out valueAtIndex))
                        {
                            // A missing value is stored as a boxed Single.NaN. Single.Equals
                            // treats NaN as equal to NaN, so two series that both lack a value at
                            // the same index still match.
                            valueAtIndex = Single.NaN;
                        }
                        values.Add(valueAtIndex);
                    }

                    // Indexes already recorded by the reference series are compared value by
                    // value. The first series only fills the map.
                    if (metaDataByIndex.Count > index)
                    {
                        for (int dimIndex = 0; dimIndex < metaDataByIndex[index].Count; dimIndex++)
                        {
                            // Object.Equals compares boxed values by value, so for example two
                            // boxed DateTime values with the same ticks are equal.
                            if (!Equals(metaDataByIndex[index][dimIndex], values[dimIndex]))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        metaDataByIndex.Add(index, values);
                    }
                }
                isRef = false;
            }

            // Also reached when the series sequence is empty.
            return true;
        }

        /// <summary>
        /// Determines the value type (currently float, double or DateTime) of the PXI value of the given seriesDimension.
        /// </summary>
        protected static Type GetValueType(ISeriesDimension seriesDimension)
        {
            Type valueType;
            // Only Float and DateTime are mapped. Every other values type throws, so callers must
            // check the dimension before calling.
            switch (seriesDimension.ValuesType)
            {
                case SeriesDimensionValuesType.Float:
                    valueType = typeof(float);
                    break;
                case SeriesDimensionValuesType.DateTime:
                    valueType = typeof(DateTime);
                    break;
                default:
                    throw new NotSupportedException(String.Format(CultureInfo.InvariantCulture, "Value type '{0}' is not supported.", seriesDimension.ValuesType));
            }

            return valueType;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds xr cells dynamically to the report's detail table. The count depends on the amount of columns in the dataset.
        /// </summary>
        private void InitializeTables()
        {
            // Each cell binds its Text to "TableName.Caption", so a column's Caption must resolve
            // as a data member of the DataSet for the cell to show values.
            for (int cellIndex = 0; cellIndex < DataSet.Data.Columns.Count; cellIndex++)
            {
                // CanGrow is false, so a cell keeps the row height and does not wrap long values
                // into taller rows.
                XRTableCell xrTableCell = new XRTableCell { Weight = 1, CanGrow = false };
                xrTableCell.DataBindings.Add(new XRBinding("Text", null, String.Format("{0}.{1}", DataSet.Data.TableName, DataSet.Data.Columns[cellIndex].Caption)));
                XrTableRowData.Cells.Add(xrTableCell);
            }

            for (int cellIndex = 0; cellIndex < DataSet.Series.Columns.Count; cellIndex++)
            {
                string caption = DataSet.Series.Columns[cellIndex].Caption;
                XRTableCell xrTableCell = new XRTableCell { Weight = 1, CanGrow = false };
                // Every column except the path column is centred. The path column keeps the
                // default alignment.
                if (!caption.Equals(Resources.ExcelPlotExport_SeriesTable_PathColumnHeader))
                {
                    xrTableCell.TextAlignment = TextAlignment.MiddleCenter;
                }

                xrTableCell.DataBindings.Add(new XRBinding("Text", null, String.Format("{0}.{1}", DataSet.Series.TableName, caption)));
                XrTableRowSeries.Cells.Add(xrTableCell);
            }
        }

        /// <summary>
        /// Fills the DataSet's Series and Data DataTables according to the given configuration.
        /// </summary>
        private void FillDataSets(PlotModel plotModel, IEnumerable<IDataSeries> series, bool isDataInterpolationEnabled, bool treatDeviation, IEnumerable<SeriesDimensionType> dimensionTypesToOmit)
        {
            // Both tables are cleared first, so a repeated fill does not append rows to the
            // previous ones.
            DataSet.Series.Clear();
            DataSet.Data.Clear();

            Dictionary<int, IDataSeries> seriesByIndex = new Dictionary<int, IDataSeries>();
            // Keys start at 1 and count only visible series. Hidden series get no key, so keys
            // stay dense: with series A visible, B hidden and C visible, A gets 1 and C gets 2.
            int index = 1;
            foreach (IDataSeries s in series.Where(s => s.Visible))
            {
                seriesByIndex.Add(index, s);
                index++;
            }

            // The series table is filled before the data table. Both receive the same index map,
            // so the same key refers to the same series in both.
            FillSeriesTable(plotModel, seriesByIndex);
            FillDataTable(plotModel, seriesByIndex, isDataInterpolationEnabled, treatDeviation, dimensionTypesToOmit);
        }

        /// <summary>
        /// Resize all columns to fit the optimal width for each columns. Including the header.
        /// </summary>
        private void ResizeColumnsToBestFitWidths()
        {
            // Each table pair is sized from its own DataTable. Both detail tables use the same
            // Arial 9.75 font, so either font gives the same measurements.
            ResizeColumnsToBestFitWidths(DataSet.Series, m_xrTableData.Font, m_xrTableSeriesHeader, m_xrTableSeries);
            ResizeColumnsToBestFitWidths(DataSet.Data, m_xrTableSeries.Font, m_xrTableDataHeader, m_xrTableData);
            // Keeps the separator band as wide as the freshly sized data table.
            m_xrTableSeparator.Width = m_xrTableData.Width;
        }

        /// <summary>
        /// Resizes each column of the table headerTable and detailTable on the basis of the optimal column width, calculated based on the column header and the data in each row of dataTable. 
        /// </summary>
        private static void ResizeColumnsToBestFitWidths(DataTable dataTable, Font dataTableFont, XRTable headerTable, XRTable detailTable)
        {
            int tableWidth = 0;

            // The values in this list are hundredths of an inch, not pixels; they come back
            // already converted.
            List<int> optimalColumnWidthsInch = GetColumnsBestFitWidth(dataTable, dataTableFont, headerTable);

            // BeginInit and EndInit bracket the width changes so the tables apply them as one
            // batch.
            headerTable.BeginInit();
            detailTable.BeginInit();

            // The table width is the sum of all column widths. For example, columns of 72 and 110
            // give a table width of 182.
            optimalColumnWidthsInch.ForEach(w => tableWidth += w);
            headerTable.Width = tableWidth;
            detailTable.Width = tableWidth;

            foreach (XRTableRow row in detailTable.Rows)
            {
                int cellCount = row.Cells.Count;
                for (int col = 0; col < optimalColumnWidthsInch.Count; col++)
                {
                    // Rows with fewer cells than measured columns are sized only for the cells
                    // they have. Extra cells keep their width.
                    if (col < cellCount)
                    {
                        row.Cells[col].Width = optimalColumnWidthsInch[col];
                    }
                }
            }
            foreach (XRTableRow row in headerTable.Rows)
            {
                int cellCount = row.Cells.Count;
                for (int col = 0; col < optimalColumnWidthsInch.Count; col++)
                {
                    if (col < cellCount)
                    {
                        row.Cells[col].Width = optimalColumnWidthsInch[col];
                    }
                }
            }
            headerTable.EndInit();
            detailTable.EndInit();
        }

        /// <summary>
        /// Finds, for each column index, the widest text among all data rows and header cells in
        /// pixels, with a 60 px floor, and returns the widths converted to hundredths of an inch
        /// plus a margin.
        /// </summary>
        private static List<int> GetColumnsBestFitWidth(DataTable dataTable, Font dataTableFont, XRTable headerTable)
        {
            List<int> optimalColumnWidthsInch = new List<int>();
            for (int rowIndex = 0; rowIndex < dataTable.Rows.Count; rowIndex++)
            {
                DataRow row = dataTable.Rows[rowIndex];
                for (int colIndex = 0; colIndex < row.ItemArray.Length; colIndex++)
                {
                    // A DBNull value's ToString gives an empty string, so empty cells measure to
                    // zero width and do not widen the column.
                    int width = TextRenderer.MeasureText(row.ItemArray[colIndex].ToString(), dataTableFont).Width;
                    if (optimalColumnWidthsInch.Count <= colIndex)
                    {
                        // The 60 px floor is applied only when a column is first seen. After that
                        // the width can only grow, so the floor still holds.
                        if (width < MIN_COLUMN_WIDTH_PX)
                        {
                            width = MIN_COLUMN_WIDTH_PX;
                        }
                        optimalColumnWidthsInch.Add(width);
                    }
                    else
                    {
                        if (width > optimalColumnWidthsInch[colIndex])
                        {
                            optimalColumnWidthsInch[colIndex] = width;
                        }
                    }
                }
            }
            // Header cells are measured with the header table's own bold font. Header rows with
            // more cells than data columns add new entries to the list.
            foreach (XRTableRow row in headerTable.Rows)
            {
                for (int colIndex = 0; colIndex < row.Cells.Count; colIndex++)
                {
                    int width = TextRenderer.MeasureText(row.Cells[colIndex].Text, headerTable.Font).Width;
                    if (optimalColumnWidthsInch.Count <= colIndex)
                    {
                        if (width < MIN_COLUMN_WIDTH_PX)
                        {
                            width = MIN_COLUMN_WIDTH_PX;
                        }
                        optimalColumnWidthsInch.Add(width);
                    }
                    else
                    {
                        if (width > optimalColumnWidthsInch[colIndex])
                        {
                            optimalColumnWidthsInch[colIndex] = width;
                        }
                    }
                }
            }

            //Destop Device-Independen (= Inch) convertion: pixel -> inch (Factor 1/96) -> int
            List<int> convertedColumnWidthsInch = new List<int>();
            // Pixels become inches, are multiplied by 100 and get 10 added as padding. With the
            // 1/96 factor, 60 px gives 0.625 in, then 62.5 + 10 = 72.5, which Convert.ToInt32
            // rounds to even as 72.
            optimalColumnWidthsInch.ForEach(c => convertedColumnWidthsInch.Add(Convert.ToInt32(GraphicsUnitConverter.Convert(c, GraphicsUnit.Pixel, GraphicsUnit.Inch) * 100 + 10)));
            return convertedColumnWidthsInch;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is requested and only if it
            // exists. The base class always gets the call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.DataSet = new ch.AlraBex.Lantaria.Client.Plot.PlotExcelDataSet();
            this.DetailReportSeries = new DevExpress.XtraReports.UI.DetailReportBand();
            this.DetailSeries = new DevExpress.XtraReports.UI.DetailBand();
            this.m_xrTableSeries = new DevExpress.XtraReports.UI.XRTable();
            this.XrTableRowSeries = new DevExpress.XtraReports.UI.XRTableRow();
            this.ReportHeaderSeries = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.m_xrTableSeriesHeader = new DevExpress.XtraReports.UI.XRTable();
            this.XrTableRowSeriesHeader = new DevExpress.XtraReports.UI.XRTableRow();
            this.DetailReportData = new DevExpress.XtraReports.UI.DetailReportBand();
            this.DetailData = new DevExpress.XtraReports.UI.DetailBand();
            this.m_xrTableData = new DevExpress.XtraReports.UI.XRTable();
            this.XrTableRowData = new DevExpress.XtraReports.UI.XRTableRow();
            this.ReportHeaderData = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.m_xrTableDataHeader = new DevExpress.XtraReports.UI.XRTable();
            this.XrTableDataHeaderRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.XrTableDataHeaderRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.XrTableDataHeaderRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.DetailReportSeparator = new DevExpress.XtraReports.UI.DetailReportBand();
            this.DetailSeparator = new DevExpress.XtraReports.UI.DetailBand();
            this.m_xrTableSeparator = new DevExpress.XtraReports.UI.XRTable();
            this.m_xrTableSeparatorRow = new DevExpress.XtraReports.UI.XRTableRow();
            this.m_xrTableCellSeparator = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.DataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableSeries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableSeriesHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableDataHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Expanded = false;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.Utils.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.Utils.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.Utils.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // DataSet
            // 
            this.DataSet.DataSetName = "PlotExcelDataSet";
            this.DataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // DetailReportSeries
            // 
            this.DetailReportSeries.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailSeries,
            this.ReportHeaderSeries});
            this.DetailReportSeries.DataMember = "Series";
            this.DetailReportSeries.DataSource = this.DataSet;
            this.DetailReportSeries.Level = 0;
            this.DetailReportSeries.Name = "DetailReportSeries";
            // 
            // DetailSeries
            // 
            this.DetailSeries.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_xrTableSeries});
            this.DetailSeries.HeightF = 19.8F;
            this.DetailSeries.Name = "DetailSeries";
            // 
            // m_xrTableSeries
            // 
            this.m_xrTableSeries.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular,
            DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.m_xrTableSeries.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.m_xrTableSeries.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_xrTableSeries.Name = "m_xrTableSeries";
            this.m_xrTableSeries.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.XrTableRowSeries});
            this.m_xrTableSeries.SizeF = new System.Drawing.SizeF(649.9999F, 19.8F);
            this.m_xrTableSeries.StylePriority.UseFont = false;
            this.m_xrTableSeries.StylePriority.UseForeColor = false;
            // 
            // XrTableRowSeries
            // 
            this.XrTableRowSeries.Name = "XrTableRowSeries";
            this.XrTableRowSeries.Weight = 1.1625941523706214;
            // 
            // ReportHeaderSeries
            // 
            this.ReportHeaderSeries.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_xrTableSeriesHeader});
            this.ReportHeaderSeries.HeightF = 25F;
            this.ReportHeaderSeries.Name = "ReportHeaderSeries";
            // 
            // m_xrTableSeriesHeader
            // 
            this.m_xrTableSeriesHeader.BackColor = System.Drawing.Color.FromArgb(255, 51, 51);
            this.m_xrTableSeriesHeader.Font = new DevExpress.Drawing.DXFont("Arial", 11.25F, DevExpress.Drawing.DXFontStyle.Bold,
            DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.m_xrTableSeriesHeader.ForeColor = System.Drawing.Color.White;
            this.m_xrTableSeriesHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_xrTableSeriesHeader.Name = "m_xrTableSeriesHeader";
            this.m_xrTableSeriesHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.XrTableRowSeriesHeader});
            this.m_xrTableSeriesHeader.SizeF = new System.Drawing.SizeF(649.9999F, 25F);
            this.m_xrTableSeriesHeader.StylePriority.UseBackColor = false;
            this.m_xrTableSeriesHeader.StylePriority.UseFont = false;
            this.m_xrTableSeriesHeader.StylePriority.UseForeColor = false;
            // 
            // XrTableRowSeriesHeader
            // 
            this.XrTableRowSeriesHeader.Name = "XrTableRowSeriesHeader";
            this.XrTableRowSeriesHeader.Weight = 11.5;
            // 
            // DetailReportData
            // 
            this.DetailReportData.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailData,
            this.ReportHeaderData});
            this.DetailReportData.DataMember = "Data";
            this.DetailReportData.DataSource = this.DataSet;
            this.DetailReportData.Level = 2;
            this.DetailReportData.Name = "DetailReportData";
            // 
            // DetailData
            // 
            this.DetailData.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_xrTableData});
            this.DetailData.HeightF = 19.8F;
            this.DetailData.Name = "DetailData";
            // 
            // m_xrTableData
            // 
            this.m_xrTableData.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular,
            DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.m_xrTableData.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.m_xrTableData.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_xrTableData.Name = "m_xrTableData";
            this.m_xrTableData.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.XrTableRowData});
            this.m_xrTableData.SizeF = new System.Drawing.SizeF(649.9999F, 19.8F);
            this.m_xrTableData.StylePriority.UseFont = false;
            this.m_xrTableData.StylePriority.UseForeColor = false;
            // 
            // XrTableRowData
            // 
            this.XrTableRowData.Name = "XrTableRowData";
            this.XrTableRowData.StylePriority.UseTextAlignment = false;
            this.XrTableRowData.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.XrTableRowData.Weight = 0.7919999694824219;
            // 
            // ReportHeaderData
            // 
            this.ReportHeaderData.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_xrTableDataHeader});
            this.ReportHeaderData.HeightF = 75F;
            this.ReportHeaderData.Name = "ReportHeaderData";
            // 
            // m_xrTableDataHeader
            // 
            this.m_xrTableDataHeader.BackColor = System.Drawing.Color.FromArgb(255, 51, 51);
            this.m_xrTableDataHeader.Font = new DevExpress.Drawing.DXFont("Arial", 11.25F, DevExpress.Drawing.DXFontStyle.Bold,
            DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.m_xrTableDataHeader.ForeColor = System.Drawing.Color.White;
            this.m_xrTableDataHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_xrTableDataHeader.Name = "m_xrTableDataHeader";
            this.m_xrTableDataHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.XrTableDataHeaderRow1,
            this.XrTableDataHeaderRow2,
            this.XrTableDataHeaderRow3});
            this.m_xrTableDataHeader.SizeF = new System.Drawing.SizeF(649.9998F, 75F);
            this.m_xrTableDataHeader.StylePriority.UseBackColor = false;
            this.m_xrTableDataHeader.StylePriority.UseFont = false;
            this.m_xrTableDataHeader.StylePriority.UseForeColor = false;
            // 
            // XrTableDataHeaderRow1
            // 
            this.XrTableDataHeaderRow1.Font = new DevExpress.Drawing.DXFont("Arial", 11.25F, DevExpress.Drawing.DXFontStyle.Bold,
            DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.XrTableDataHeaderRow1.Name = "XrTableDataHeaderRow1";
            this.XrTableDataHeaderRow1.StylePriority.UseFont = false;
            this.XrTableDataHeaderRow1.Weight = 1D;
            // 
            // XrTableDataHeaderRow2
            // 
            this.XrTableDataHeaderRow2.Font = new DevExpress.Drawing.DXFont("Arial", 11.25F, DevExpress.Drawing.DXFontStyle.Bold,
            DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.XrTableDataHeaderRow2.Name = "XrTableDataHeaderRow2";
            this.XrTableDataHeaderRow2.StylePriority.UseFont = false;
            this.XrTableDataHeaderRow2.Weight = 1D;
            // 
            // XrTableDataHeaderRow3
            // 
            this.XrTableDataHeaderRow3.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Bold,
            DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.XrTableDataHeaderRow3.Name = "XrTableDataHeaderRow3";
            this.XrTableDataHeaderRow3.StylePriority.UseFont = false;
            this.XrTableDataHeaderRow3.Weight = 1D;
            // 
            // DetailReportSeparator
            // 
            this.DetailReportSeparator.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.DetailSeparator});
            this.DetailReportSeparator.Level = 1;
            this.DetailReportSeparator.Name = "DetailReportSeparator";
            // 
            // DetailSeparator
            // 
            this.DetailSeparator.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_xrTableSeparator});
            this.DetailSeparator.HeightF = 25F;
            this.DetailSeparator.Name = "DetailSeparator";
            // 
            // m_xrTableSeparator
            // 
            this.m_xrTableSeparator.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_xrTableSeparator.Name = "m_xrTableSeparator";
            this.m_xrTableSeparator.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.m_xrTableSeparatorRow});
            this.m_xrTableSeparator.SizeF = new System.Drawing.SizeF(649.9998F, 25F);
            // 
            // m_xrTableSeparatorRow
            // 
            this.m_xrTableSeparatorRow.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.m_xrTableCellSeparator});
            this.m_xrTableSeparatorRow.Name = "m_xrTableSeparatorRow";
            this.m_xrTableSeparatorRow.Weight = 1D;
            // 
            // m_xrTableCellSeparator
            // 
            this.m_xrTableCellSeparator.Name = "m_xrTableCellSeparator";
            this.m_xrTableCellSeparator.Weight = 3D;
            // 
            // BasePlotExcelReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.DetailReportSeries,
            this.DetailReportSeparator,
            this.DetailReportData});
            this.Font = new DevExpress.Drawing.DXFont("Arial", 9.75F, DevExpress.Drawing.DXFontStyle.Regular,
            DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            this.Version = "11.2";
            ((System.ComponentModel.ISupportInitialize)(this.DataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableSeries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableSeriesHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableDataHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_xrTableSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        #endregion
    }
}
