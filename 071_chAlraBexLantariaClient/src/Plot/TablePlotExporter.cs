/*
 * Exports a table plot as a CSV data table or as an Excel report made of header, detail and footer
 * bands. Both outputs read the same column headers and two-dimensional cell array from the plot.
 * The CSV path flattens each cell into a semicolon-separated string stamped with the end of the
 * global time range. The report path builds a three-row header table and a bordered cell table
 * whose column widths are then adapted together. The footer sums up the compensation, zero-gap and
 * baseline settings in one line.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
	using ch.AlraBex.Lantaria;
	using ch.AlraBex.Lantaria.Client.Plot.Properties;
	using ch.AlraBex.Lantaria.Common.Configuration.Range;
	using ch.AlraBex.Lantaria.TimeDisplay;

	using DevExpress.XtraPrinting;

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;

	public class TablePlotExporter : CustomPlotExporter<TablePlotExporter, TablePlot>
	{
		#region Protected Methods (4)

		protected override DataTable GenerateCsvReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone)
		{
			var tablePlot = (TablePlot)plotSeriesControl;
			if (tablePlot == null)
			{
				throw new NotSupportedException(Resources.Exception_10067);
			}

			DateTime? dateTime = null;
			TimeRange timeRange = tablePlot.TablePlotViewModel.GlobalTimeRange;
			if (timeRange != null)
			{
				dateTime = TimestampTimeZoneReferenceManager.Instance.Convert(timeRange.Max, timestampTimeZone);
			}

			// The timestamp is null when the view model has no global time range, which leaves
			// that field empty in every exported cell.
			return GenerateCsvDataTable(tablePlot, dateTime);
		}

		protected override DataTable GenerateCsvDataTable(TablePlot tablePlot, DateTime? dateTime)
		{
			// Takes the plot's current headers and cells, and the private static overload below
			// does the actual conversion.
			return GenerateCsvDataTable(tablePlot, tablePlot.GetTableColumnsHeader(), tablePlot.GetTableCells(), dateTime);
		}

		protected override XtraReport GenerateExcelReport(ISeriesControlUI plotSeriesControl, bool isDataInterpolationEnabled, TimestampTimeZone timestampTimeZone)
		{
			var tablePlot = (TablePlot)plotSeriesControl;
			if (tablePlot == null)
			{
				throw new NotSupportedException(Resources.Exception_10067);
			}

			return GenerateExcelReport(tablePlot, timestampTimeZone);
		}

		protected override DetailReportBand CreateTableBand(TablePlot tablePlot)
		{
			var tablePlotDetailReportBand = new DetailReportBand { Font = DefaultExcelFont, TextAlignment = TextAlignment.MiddleLeft};
			object[] tableColumnsHeaderArray = tablePlot.GetTableColumnsHeader();
			object[,] tableValuesArray = tablePlot.GetTableCells();

			// Header entries and cell columns must match one to one, because the header and cell
			// tables are built column by column; otherwise the export stops with a resource
			// message.
			if (tableColumnsHeaderArray.Length != tableValuesArray.GetLength(1))
			{
				throw new Exception(Resources.Exception_10071);
			}

			var headerBand = new ReportHeaderBand();
			tablePlotDetailReportBand.Controls.Add(headerBand);
			var tableHeader = CreateTableHeader(tablePlot.TablePlotViewModel.TablePlotModel.CommonPath, tableColumnsHeaderArray);
			headerBand.HeightF = tableHeader.HeightF;
			headerBand.Controls.Add(tableHeader);

			var detailBand = new DetailBand();
			tablePlotDetailReportBand.Controls.Add(detailBand);
			var tableCells = CreateTableCells(tableValuesArray, tablePlot.TablePlotViewModel.TablePlotModel.AlarmStateDisplayed);
			// Adds 20 units of space below the cell table inside the detail band.
			detailBand.HeightF = tableCells.HeightF + 20;
			detailBand.Controls.Add(tableCells);

			// Takes both finished tables, so it has to run after each of them has been filled.
			AdaptTableColumnsWidth(tableHeader, tableCells);

			return tablePlotDetailReportBand;
		}

		protected override Band CreateFooterBand(TablePlot tablePlot)
		{
			var footerBand = new ReportFooterBand { Font = DefaultExcelFont, TextAlignment = TextAlignment.MiddleLeft};
			TablePlotModel tablePlotModel = tablePlot.TablePlotViewModel.TablePlotModel;

			var table = new XRTable();
			table.BeginInit();
			var firstRow = new XRTableRow();

			string printOptions = tablePlot.TablePlotViewModel.TablePlotModel.ApplySlowRollCompensation ? Resources.TablePlotExporter_CompensationOn : Resources.TablePlotExporter_CompensationOff;
			string printZeroGap = tablePlot.TablePlotViewModel.TablePlotModel.ZeroGap ? Resources.TablePlotExporter_ZeroGapOn : Resources.TablePlotExporter_ZeroGapOff;
			// Baseline is reported as on only when a mode other than Off is set and the model
			// supports baselines; either condition alone gives the off text.
			string printBaseline = tablePlot.TablePlotViewModel.TablePlotModel.BaselineMode != BaselineMode.Off && tablePlot.TablePlotViewModel.TablePlotModel.SupportsBaseline
									   ? Resources.TablePlotExporter_BaselineOn
									   : Resources.TablePlotExporter_BaselineOff;

			var result = new StringBuilder();
			result.Append(printOptions);
			result.Append(" / ");
			result.Append(printZeroGap);
			result.Append(" / ");
			result.Append(printBaseline);

			// All three settings share one cell, for example compensation on, zero gap off and
			// baseline on become the three matching resource texts joined by " / ".
			var cell = new XRTableCell {Text = result.ToString()};
			firstRow.Cells.Add(cell);
			table.Rows.Add(firstRow);
			table.EndInit();

			footerBand.Controls.Add(table);

			return footerBand;
		}

		private static DataTable GenerateCsvDataTable(TablePlot tablePlot, IEnumerable<object> tableColumnsHeaderArray, object[,] tableValuesArray, DateTime? dateTime)
		{
			var dtTable = new DataTable { TableName = "Table" };

			if (tableColumnsHeaderArray != null)
			{
				// add the header
				foreach (var header in tableColumnsHeaderArray)
				{
					DataColumn column = null;
					// Strings become column names as they are, header infos use their formatted
					// title, and any other header type adds no column.
					if (header is string)
					{
						column = new DataColumn(header as string);
					}
					else if (header is TablePlotHeaderInfo)
					{
						column = new DataColumn((header as TablePlotHeaderInfo).FormatTitle);
					}

					if (column != null)
					{
						dtTable.Columns.Add(column);
					}
				}
			}

			// Each line is added with one value per array column, so the headers must have
			// produced at least that many columns for Rows.Add to accept the line.
			if (tableValuesArray != null)
			{
				int lineCount = tableValuesArray.GetLength(0);
				int columnCount = tableValuesArray.GetLength(1);

				//  add the cells
				for (int lineIndex = 0; lineIndex < lineCount; lineIndex++)
				{
					object[] line = new object[columnCount];
					for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
					{
						object item = tableValuesArray[lineIndex, columnIndex];
						if (item is TablePlotCellInfo)
						{
							var tablePlotCellInfo = item as TablePlotCellInfo;
							string actualValue = tablePlotCellInfo.Value;
							var result = new StringBuilder();
							// An empty value leaves the CSV cell empty, with no timestamp,
							// quantity, unit or rectifier after it.
							if (String.IsNullOrEmpty(actualValue))
							{
								result.Append(String.Empty);
							}
							else
							{
								// A non-empty cell becomes
								// value;timestamp;quantity;unit;rectifier, so a value of 12.5
								// gives "12.5;<timestamp>;<quantity>;<unit>;<rectifier>"; a null
								// timestamp leaves an empty field between two separators.
								result.Append(actualValue);
								result.Append(';');
								result.Append($@"{dateTime}");
								result.Append(';');
								result.Append(tablePlotCellInfo.Quantity);
								result.Append(';');
								result.Append(tablePlotCellInfo.Unit);
								result.Append(';');
								result.Append(tablePlotCellInfo.Rectifier);
							}

							line[columnIndex] = result.ToString();
						}
						else if (item != null)
						{
							// Any other non-null cell is written with the model's common path and
							// a colon in front of its text.
							line[columnIndex] = $"{tablePlot.TablePlotViewModel.TablePlotModel.CommonPath}:{item?.ToString()}";
						}
						else
						{
							line[columnIndex] = null;
						}
					}

					dtTable.Rows.Add(line); // add line
				}
			}

			return dtTable;
		} 

		/// <summary>
		///   Create the table header
		/// </summary>
		/// <param name="commonPath"> the common path </param>
		/// <param name="tableColumnsHeaderArray"> the table Columns Header Array </param>
		/// <returns> the table header </returns>
		private XRTable CreateTableHeader(string commonPath, object[] tableColumnsHeaderArray)
		{
			var table = new XRTable();
			table.BeginInit();

			// Without headers the table is returned with no rows at all.
			if (tableColumnsHeaderArray != null)
			{
				// add first row: common path
				var firstRow = new XRTableRow{Borders = BorderSide.All};

				// The first row holds a single cell, carrying the common path across the top of
				// the table.
				var cell = new XRTableCell { Text = commonPath };
				firstRow.Cells.Add(cell);
				table.Rows.Add(firstRow);

				int columnCount = tableColumnsHeaderArray.Length;

				// second row: common unit
				var secondRow = new XRTableRow{Borders = BorderSide.Left};
				for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
				{
					cell = new XRTableCell { Font = DefaultExcelBoldFont, TextAlignment = TextAlignment.MiddleCenter};
					// Only the last column gets an explicit right border, so that the table's
					// right edge is closed.
					if (columnIndex == columnCount - 1)
					{
						cell.Borders = BorderSide.Left | BorderSide.Right;
					}

					object header = tableColumnsHeaderArray[columnIndex];
					if (header is TablePlotHeaderInfo)
					{
						var tablePlotHeaderInfo = (header as TablePlotHeaderInfo);
						cell.Text = tablePlotHeaderInfo.MeasurementName; // the common unit column
					}
					else
					{
						cell.Text = string.Empty;
					}

					secondRow.Cells.Add(cell);
				}
				table.Rows.Add(secondRow);

				// third row: Format
				var thirdRow = new XRTableRow{Borders = BorderSide.Left};
				for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
				{

					cell = new XRTableCell();
					if (columnIndex == columnCount - 1)
					{
						cell.Borders = BorderSide.Left | BorderSide.Right;
					}

					object header = tableColumnsHeaderArray[columnIndex];
					if (header is string)
					{// the timestamp and quantity column
						cell.Font = DefaultExcelBoldFont;
						cell.Text = header as string;
					}
					else if (header is TablePlotHeaderInfo)
					{
						var tablePlotHeaderInfo = (header as TablePlotHeaderInfo);
						cell.TextAlignment = TextAlignment.MiddleCenter;
						// Scalar measurements show no dimension type, so their cell stays empty.
						cell.Text = tablePlotHeaderInfo.IsScalar ? String.Empty : tablePlotHeaderInfo.DimensionTypeShortName;
					}
					thirdRow.Cells.Add(cell);
				}
				table.Rows.Add(thirdRow);
			}
			table.EndInit();

			return table;
		}

		/// <summary>
		///   Create the table cells
		/// </summary>
		/// <param name="tableCells"> the table cells </param>
		/// <param name="alarmStateDisplayed"> input may trigger alarm/warning, indicator Show Alarm State </param>
		/// <returns> the table cells </returns>
		private XRTable CreateTableCells(object[,] tableCells, bool alarmStateDisplayed)
		{
			var table = new XRTable();
			table.BeginInit();
			if (tableCells != null)
			{
				int lineCount = tableCells.GetLength(0);
				int columnCount = tableCells.GetLength(1);
				for (int lineIndex = 0; lineIndex < lineCount; lineIndex++)
				{
					var bandRow = new XRTableRow();
					for (int columnIndex = 0; columnIndex < columnCount; columnIndex++)
					{
						object item = tableCells[lineIndex, columnIndex];
						// The first column is left aligned and the rest are centred; every cell
						// starts with side borders only.
						var bandCell = new XRTableCell{TextAlignment = columnIndex > 0 ? TextAlignment.MiddleCenter : TextAlignment.MiddleLeft, Borders = BorderSide.Left | BorderSide.Right};

						if (lineIndex == 0)
						{
							bandCell.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
						}

						// This runs after the first-line check, so a table with a single line ends
						// up with left, right and bottom borders and no top border.
						if (lineIndex == lineCount - 1)
						{
							bandCell.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
						}

						if (item is TablePlotCellInfo)
						{
							var tablePlotCellInfo = item as TablePlotCellInfo;
							var result = new StringBuilder();
							string text = tablePlotCellInfo.Value;
							if (String.IsNullOrEmpty(text))
							{
								result.Append(String.Empty);
							}
							else
							{
								// A value that parses to a float NaN is shown as the not-available
								// text, with no unit and no alarm colour; parsing follows the
								// current culture.
								if (float.TryParse(text, out var val) && Single.IsNaN(val))
								{
									result.Append(Resources.PlotLegend_NotAvailable);
								}
								else
								{
									// Otherwise the value, unit symbol and rectifier abbreviation
									// are joined by spaces, so "12.5", "mm" and "pk" give "12.5 mm
									// pk".
									result.Append(text);
									result.Append(' ');
									result.Append(tablePlotCellInfo.UnitSymbol);
									result.Append(' ');
									result.Append(tablePlotCellInfo.RectifierAbbreviation);
									if (alarmStateDisplayed)
									{
										// The severity colour is applied only when the alarm state
										// display is on and the value is a number.
										bandCell.BackColor = tablePlotCellInfo.SeverityColor;
									}
								}
							}
							bandCell.Text = result.ToString();
						}
						else
						{
							// Items that are not cell infos are shown through ToString, and a null
							// item gives an empty cell.
							bandCell.Text = item?.ToString() ?? string.Empty;
						}
						bandRow.Cells.Add(bandCell); // add column
					}
					table.Rows.Add(bandRow); // add line
				}
			}
			table.EndInit();

			return table;
		} 
		#endregion Protected Methods
	}
}
