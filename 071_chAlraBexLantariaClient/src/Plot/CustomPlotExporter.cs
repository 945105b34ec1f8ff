/*
 * Builds DevExpress report layouts for exporting a plot's series data to Excel, with one lazily
 * created shared exporter per closed generic type. A concrete subclass supplies the CSV table, the
 * detail table band and the footer band. GenerateExcelReport adds an empty detail band, a header
 * band that sums up unit, unit states and time range, and then the subclass bands.
 * AdaptTableColumnsWidth gives a header table and a cell table the same column widths, measured
 * from their text by BestColsWidth.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Instance creates and caches an object of type T. The plot's ViewModel supplies the summary
    /// text for the header.
    /// </summary>
    public abstract class CustomPlotExporter<T, TPlot> : PlotSeriesDataExporter
       where T : class
       where TPlot : ISeriesControlUI
    {
        /// <summary>
        /// The instance is created on first access inside m_lock, so concurrent first calls create
        /// only one object. Passing true to CreateInstance allows a non-public parameterless
        /// constructor. Static fields are separate for each closed generic type, so each T and
        /// TPlot pair has its own instance and lock.
        /// </summary>
        public static T Instance
        {
            get
            {
                lock (m_lock)
                {
                    if (m_instance == null)
                    {
                        m_instance = Activator.CreateInstance(typeof(T), true) as T;
                    }
                    return m_instance;
                }
            }
        }

        private static readonly object m_lock = new object();
        private static T m_instance;

        /// <summary>
        /// Lower bound in pixels for a column width when BestColsWidth first measures that column.
        /// </summary>
        protected const int MIN_COLUMN_WIDTH_PX = 60;

        protected abstract DataTable GenerateCsvDataTable(TPlot plot, DateTime? dateTime);
        protected abstract DetailReportBand CreateTableBand(TPlot plot);
        protected abstract Band CreateFooterBand(TPlot plot);

        /// <summary>
        /// The detail band stays empty. The data rows come from the subclass's DetailReportBand.
        /// </summary>
        protected XtraReport GenerateExcelReport(TPlot plot, TimestampTimeZone timestampTimeZone)
        {
            XtraReport returnValue = new XtraReport();

            //https://docs.devexpress.com/XtraReports/115852/detailed-guide-to-devexpress-reporting/traversing-report-bands

            DetailBand detailBand = new DetailBand();
            returnValue.Bands.Add(detailBand);

            returnValue.Bands.Add(this.CreateHeaderBand(plot, timestampTimeZone));
            returnValue.Bands.Add(this.CreateTableBand(plot));
            returnValue.Bands.Add(this.CreateFooterBand(plot));

            return returnValue;
        }

        /// <summary>
        /// Each exporter instance holds its own pair of 9.75 pt Segoe UI fonts, one regular and one
        /// bold.
        /// </summary>
        protected readonly System.Drawing.Font DefaultExcelFont = new System.Drawing.Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, byte.MinValue);
        protected readonly System.Drawing.Font DefaultExcelBoldFont = new System.Drawing.Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, byte.MinValue);

        /// <summary>
        /// Returns the unit info, then the unit states, then the time range text, skipping any that
        /// are empty. If GlobalTimeRange is null, the list is empty even when the unit strings have
        /// values.
        /// </summary>
        protected List<string> RetriveSummaryInformation(TPlot plot, TimestampTimeZone timestampTimeZone)
        {
            string unitainfos = plot.ViewModel.GetGlobalMachineUnit();
            string unitstates = plot.ViewModel.GetCommonMachineUnitStates();

            List<string> values = new List<string>();
            TimeRange timerange = plot.ViewModel.GlobalTimeRange;
            if (timerange != null)
            {
                string strrangetime = SeriesTextHelper.GetTimeRangeText(timerange.Min, timerange.Max, true, timestampTimeZone);

                if (!string.IsNullOrEmpty(unitainfos))
                {
                    values.Add(unitainfos);
                }

                if (!string.IsNullOrEmpty(unitstates))
                {
                    values.Add(unitstates);
                }

                if (!string.IsNullOrEmpty(strrangetime))
                {
                    values.Add(strrangetime);
                }
            }
            return values;
        }

        /// <summary>
        /// The summary parts are joined with " - ", so ["U1","Running","range"] becomes "U1 -
        /// Running - range". An empty list gives an empty string, and the band then holds no table.
        /// </summary>
        protected Band CreateHeaderBand(TPlot plot, TimestampTimeZone timestampTimeZone)
        {
            ReportHeaderBand returnValue = new ReportHeaderBand()
            {
                Font = DefaultExcelFont,
                TextAlignment = TextAlignment.MiddleLeft
            };

            //Unit informations
            //TimeRange informations
            string summaryUnitStateTimeRange = string.Join(" - ", RetriveSummaryInformation(plot, timestampTimeZone));
            if (!string.IsNullOrEmpty(summaryUnitStateTimeRange))
            {
                XRTable xrUnitTimeRangetable = new XRTable();
                xrUnitTimeRangetable.BeginInit();

                XRTableRow xrUnitTimeRangetableRow = new XRTableRow();
                XRTableCell xrUnitTimeRangetableCell = new XRTableCell()
                {
                    Text = summaryUnitStateTimeRange
                };
                xrUnitTimeRangetableRow.Cells.Add(xrUnitTimeRangetableCell);

                xrUnitTimeRangetable.Rows.Add(xrUnitTimeRangetableRow);

                xrUnitTimeRangetable.EndInit();

                returnValue.Controls.Add(xrUnitTimeRangetable);
                // The band takes the table's height so the single summary row fits.
                returnValue.HeightF = xrUnitTimeRangetable.HeightF;
            }

            return returnValue;
        }

        /// <summary>
        /// For each column, both tables get the larger of the header width and the cell width. The
        /// header's first row is neither measured nor resized. The column count comes from the
        /// first cell row, and the header must have measured at least that many columns, or the
        /// indexing at 135 throws.
        /// </summary>
        protected void AdaptTableColumnsWidth(XRTable xrTableHeader, XRTable xrTableCells)
        {
            List<int> headerBestColsWidth = BestColsWidth(xrTableHeader, true);
            List<int> cellsBestColsWidth = BestColsWidth(xrTableCells, false);
            if (xrTableCells.Rows.Count > 0)
            {
                List<int> bestColsGlobalWidhtInch = null;
                int tableWidth = 0;
                int nbCols = xrTableCells.Rows[0].Cells.Count;
                List<int> bestColsGlobalWidhtPx = new List<int>(nbCols);
                for (int colIndex = 0; colIndex < nbCols; colIndex++)
                {
                    int xrHeadercellWidthPx = headerBestColsWidth[colIndex];
                    int cellWidthPx = cellsBestColsWidth[colIndex];
                    bestColsGlobalWidhtPx.Add(xrHeadercellWidthPx >= cellWidthPx ? xrHeadercellWidthPx : cellWidthPx);
                }

                bestColsGlobalWidhtInch = new List<int>();
                // Each pixel width is converted to inches, multiplied by 100 and padded by 30. At
                // 96 pixels per inch, a 96 px column becomes 1 inch, which gives 100 + 30 = 130.
                bestColsGlobalWidhtPx.ForEach(c => bestColsGlobalWidhtInch.Add(Convert.ToInt32(GraphicsUnitConverter.Convert(c, GraphicsUnit.Pixel, GraphicsUnit.Inch) * 100F + 30F)));

                xrTableCells.BeginInit();
                xrTableHeader.BeginInit();

                // Both tables and the first cell row get the same total width, so header and data
                // columns line up.
                tableWidth = 0;
                bestColsGlobalWidhtInch.ForEach(w => tableWidth += w);
                xrTableHeader.Width = tableWidth;
                xrTableCells.Width = tableWidth;
                xrTableCells.Rows[0].Width = tableWidth;

                foreach (XRTableRow xrTableRow in xrTableCells.Rows)
                {
                    //A row can be dynamically shorter then header line
                    int currentrowcellsnb = xrTableRow.Cells.Count;

                    // A row with fewer cells than there are columns gets widths only for the cells
                    // it has. The remaining widths are ignored for that row.
                    for (int i = 0; i < bestColsGlobalWidhtInch.Count; i++)
                    {
                        if (i < currentrowcellsnb)
                        {
                            xrTableRow.Cells[i].Width = bestColsGlobalWidhtInch[i];
                        }
                    }
                }

                xrTableCells.EndInit();

                // Starting at 1 leaves the first header row's layout as it is, in line with its
                // exclusion from measurement.
                for (int xrTablerowIndex = 1; xrTablerowIndex < xrTableHeader.Rows.Count; xrTablerowIndex++) //O is statics header, excepted
                {
                    XRTableRow xrTableRow = xrTableHeader.Rows[xrTablerowIndex];
                    //A row can be dynamically shorter then header line
                    int currentrowcellsnb = xrTableRow.Cells.Count;

                    for (int i = 0; i < bestColsGlobalWidhtInch.Count; i++)
                    {
                        if (i < currentrowcellsnb)
                        {
                            xrTableRow.Cells[i].Width = bestColsGlobalWidhtInch[i];
                        }
                    }
                }
            }

            xrTableHeader.EndInit();
        }

        /// <summary>
        /// Returns the widest measured text width per column, in pixels, using the table's font for
        /// every cell. The list is as long as the longest counted row, and an empty table gives an
        /// empty list. For example, cell widths of 40 and then 75 in one column give 60 first and
        /// then 75.
        /// </summary>
        protected static List<int> BestColsWidth(XRTable xrTable, bool excludeFirstRow = false)
        {
            List<int> bestColsWidth = new List<int>();
            int indexStartRow = 0;
            if (excludeFirstRow)
            {
                indexStartRow++;
            }

            for (int rowIndex = indexStartRow; rowIndex < xrTable.Rows.Count; rowIndex++)
            {
                XRTableRow xrTableRow = xrTable.Rows[rowIndex];
                for (int cellIndex = 0; cellIndex < xrTableRow.Cells.Count; cellIndex++)
                {
                    int newCellWidth = TextRenderer.MeasureText(xrTableRow.Cells[cellIndex].Text, xrTable.Font).Width;
                    if (bestColsWidth.Count <= cellIndex)
                    {
                        // Only the first width measured for a column is raised to the minimum.
                        // Later values replace it only when they are larger, so no column falls
                        // below MIN_COLUMN_WIDTH_PX.
                        if (newCellWidth < MIN_COLUMN_WIDTH_PX)
                        {
                            newCellWidth = MIN_COLUMN_WIDTH_PX;
                        }
                        bestColsWidth.Add(newCellWidth);
                    }
                    else if (newCellWidth > bestColsWidth[cellIndex])
                    {
                        bestColsWidth[cellIndex] = newCellWidth;
                    }
                }
            }

            return bestColsWidth;
        }
    }
}
