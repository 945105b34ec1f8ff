/*
 * Builds a spreadsheet export of a static plot as two tables: a series table that maps each series
 * index to its full hierarchical name, and a data table with one row per reference value, either
 * elapsed time or timestamp. FillDataTable has to run before InitializeDataHeaders, because the
 * header code reads the type of column 1 and the SeriesReportingDataColumn columns that the fill
 * step adds. The fill step first gathers each series dimension into a dictionary keyed by
 * reference value. It then builds one row per reference value, interpolating missing cells if that
 * is enabled. When every series has the same rotation speed metadata, a single rotation speed
 * column at index 2 serves all of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.XtraPrinting;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class StaticPlotExcelReport : BasePlotExcelReport
{
	/// <summary>
	/// Sorts RotationSpeed ahead of every other dimension type and orders the rest by name,
	/// ignoring case; for example, comparing RotationSpeed with any other type gives -1.
	/// </summary>
	private class RotationSpeedFirstComparer : IComparer<SeriesDimensionType>
	{
		public int Compare(SeriesDimensionType x, SeriesDimensionType y)
		{
			if (object.Equals(x, y))
			{
				return 0;
			}
			if (object.Equals(x, SeriesDimensionType.RotationSpeed))
			{
				return -1;
			}
			if (object.Equals(y, SeriesDimensionType.RotationSpeed))
			{
				return 1;
			}
			return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
		}
	}

	private const int POINT_COLUMN_INDEX = 0;

	private const int REFERENCE_DIMENSION_COLUMN_INDEX = 1;

	/// <summary>
	/// Matches the literal 2 that the row builder uses for the shared rotation speed column.
	/// </summary>
	private const int ROTATIONSPEED_COLUMN_INDEX = 2;

	private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(45937));

	/// <summary>
	/// Passed to AreMetaDataEqual so that series are compared on their rotation speed metadata
	/// only.
	/// </summary>
	private static readonly List<SeriesDimensionType> m_referenceDimensionTypes = new List<SeriesDimensionType> { SeriesDimensionType.RotationSpeed };

	private readonly IComparer<SeriesDimensionType> m_seriesColumnSorter;

	public StaticPlotExcelReport(TimestampTimeZone timestampTimeZone)
		: base(timestampTimeZone)
	{
		m_seriesColumnSorter = new RotationSpeedFirstComparer();
	}

	/// <summary>
	/// These two header cells match the two columns that FillSeriesTable adds, in the same order.
	/// </summary>
	protected override void InitializeSeriesHeaders(PlotModel plotModel, IEnumerable<IDataSeries> series)
	{
		XrTableRowSeriesHeader.Cells.Add(new XRTableCell
		{
			Text = Properties.Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader,
			Weight = 1.0,
			CanGrow = false,
			TextAlignment = TextAlignment.MiddleCenter
		});
		XrTableRowSeriesHeader.Cells.Add(new XRTableCell
		{
			Text = Properties.Resources.ExcelPlotExport_SeriesTable_PathColumnHeader,
			Weight = 1.0,
			CanGrow = false,
			TextAlignment = TextAlignment.MiddleLeft
		});
	}

	protected override void FillSeriesTable(PlotModel plotModel, Dictionary<int, IDataSeries> seriesByIndex)
	{
		DataSet.Series.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader, typeof(int)));
		DataSet.Series.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_SeriesTable_PathColumnHeader, typeof(string)));
		foreach (int key in seriesByIndex.Keys)
		{
			IDataSeries dataSeries = seriesByIndex[key];
			// The key is the series index that the data headers also print, so readers can match
			// data columns back to a path.
			DataSet.Series.Rows.Add(key, plotModel.HierarchicalNameManager.GetNameWithFullPath(dataSeries.HierarchicalNamedNode));
		}
	}

	protected override void InitializeDataHeaders()
	{
		// Column 1 is the reference column added by FillDataTableGeneric, and its element type
		// picks the generic argument: DateTime in timestamp mode, float in elapsed-time mode.
		if (DataSet.Data.Columns[1].DataType == typeof(DateTime))
		{
			InitializeDataHeadersGeneric<DateTime>();
		}
		else
		{
			InitializeDataHeadersGeneric<float>();
		}
	}

	protected override void FillDataTable(PlotModel plotModel, Dictionary<int, IDataSeries> seriesByIndex, bool isDataInterpolationEnabled, bool treatDeviation, IEnumerable<SeriesDimensionType> dimensionTypesToOmit)
	{
		// Copies the sequence so the caller's collection is left unchanged. ElapsedTime is added
		// so it never becomes a value column, because in elapsed-time mode it is the reference
		// column itself.
		dimensionTypesToOmit = new List<SeriesDimensionType>(dimensionTypesToOmit) { SeriesDimensionType.ElapsedTime };
		if (plotModel.BaseDimensionType.Equals(SeriesDimensionType.ElapsedTime))
		{
			FillDataTableGeneric<float>(seriesByIndex, isDataInterpolationEnabled, treatDeviation, dimensionTypesToOmit, isElapsedTimeDimensionTypeSelected: true);
		}
		else
		{
			FillDataTableGeneric<DateTime>(seriesByIndex, isDataInterpolationEnabled, treatDeviation, dimensionTypesToOmit, isElapsedTimeDimensionTypeSelected: false);
		}
	}

	private void InitializeDataHeadersGeneric<T>()
	{
		// The point and reference columns each get three header rows: blank, column name, and
		// either blank or the reference unit.
		XrTableDataHeaderRow1.Cells.Add(new XRTableCell
		{
			Text = string.Empty,
			Weight = 1.0,
			CanGrow = false
		});
		XrTableDataHeaderRow2.Cells.Add(new XRTableCell
		{
			Text = Properties.Resources.ExcelPlotExport_DataTable_PointColumnHeader,
			Weight = 1.0,
			CanGrow = false,
			TextAlignment = TextAlignment.MiddleCenter
		});
		XrTableDataHeaderRow3.Cells.Add(new XRTableCell
		{
			Text = string.Empty,
			Weight = 1.0,
			CanGrow = false
		});
		XrTableDataHeaderRow1.Cells.Add(new XRTableCell
		{
			Text = string.Empty,
			Weight = 1.0,
			CanGrow = false
		});
		XrTableDataHeaderRow2.Cells.Add(new XRTableCell
		{
			Text = DataSet.Data.Columns[1].ColumnName,
			Weight = 1.0,
			CanGrow = false,
			TextAlignment = TextAlignment.MiddleCenter
		});
		XrTableDataHeaderRow3.Cells.Add(new XRTableCell
		{
			Text = ((TextExportDataColumn<T>)(object)DataSet.Data.Columns[1]).UnitInfo,
			Weight = 1.0,
			CanGrow = false,
			TextAlignment = TextAlignment.MiddleCenter
		});
		// Records series that are already labelled, so a scalar series gets its label in row 1
		// only above its first column. Vector, phasor and cartesian series are never recorded, so
		// each of their columns repeats the label followed by the dimension short name. Rotation
		// speed columns always get an empty row-1 label.
		List<int> namedSeriesIndices = new List<int>();
		foreach (SeriesReportingDataColumn<T> column in DataSet.Data.Columns.OfType<SeriesReportingDataColumn<T>>())
		{
			SeriesDimensionType seriesDimensionType = column.ColumnConfiguration.SeriesDimensionType;
			int seriesIndex = column.ColumnConfiguration.SeriesIndex;
			ISeries1Index series1Index = column.ColumnConfiguration.Series1Index;
			// Dimensions that are not float are logged and receive no header cells.
			if ((object)((IDataSeries)series1Index)[seriesDimensionType] is ISeriesDimensionFloat seriesDimensionFloat)
			{
				string text = string.Empty;
				if (!object.Equals(seriesDimensionType, SeriesDimensionType.RotationSpeed) && !namedSeriesIndices.Contains(seriesIndex))
				{
					text = string.Format(StringTable.Get(48398), seriesIndex.ToString(CultureInfo.InvariantCulture), series1Index.Name);
					if (series1Index.DataType == DataType.Vector || series1Index.DataType == DataType.Phasor || series1Index.DataType == DataType.Cartesian)
					{
						text += string.Format(StringTable.Get(48465), seriesDimensionType.ShortName);
					}
					else
					{
						namedSeriesIndices.Add(seriesIndex);
					}
				}
				string name = seriesDimensionFloat.PhysicalQuantity.Name;
				string unitText = seriesDimensionFloat.Unit.Symbol;
				// A rectifier abbreviation, when present, is appended to the unit symbol in row 3.
				if (seriesDimensionFloat.Rectifier != null)
				{
					unitText += string.Format(StringTable.Get(48564), seriesDimensionFloat.Rectifier.Abbreviation);
				}
				XrTableDataHeaderRow1.Cells.Add(new XRTableCell
				{
					Text = text,
					Weight = 1.0,
					CanGrow = false,
					TextAlignment = TextAlignment.MiddleCenter
				});
				XrTableDataHeaderRow2.Cells.Add(new XRTableCell
				{
					Text = name,
					Weight = 1.0,
					CanGrow = false,
					TextAlignment = TextAlignment.MiddleCenter
				});
				XrTableDataHeaderRow3.Cells.Add(new XRTableCell
				{
					Text = unitText,
					Weight = 1.0,
					CanGrow = false,
					TextAlignment = TextAlignment.MiddleCenter
				});
			}
			else
			{
				_logger.Warning(StringTable.Get(48333), seriesDimensionType);
			}
		}
	}

	private void FillDataTableGeneric<T>(Dictionary<int, IDataSeries> seriesByIndex, bool isDataInterpolationEnabled, bool treatDeviation, IEnumerable<SeriesDimensionType> dimensionTypesToOmit, bool isElapsedTimeDimensionTypeSelected)
	{
		// The sort puts a series' rotation speed column ahead of its other value columns.
		IEnumerable<SeriesDimensionType> referenceDimensionTypes = SeriesDimensionType.GetAllSeriesDimensionTypes().OrderBy(d => d, m_seriesColumnSorter).ToList();
		List<SeriesReportingColumnConfiguration<T>> columnConfigurations = new List<SeriesReportingColumnConfiguration<T>>();
		bool areRotationSpeedsShared = BasePlotExcelReport.AreMetaDataEqual(seriesByIndex.Values.OfType<ISeries1Index>(), m_referenceDimensionTypes);
		DataSet.Data.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_DataTable_PointColumnHeader, typeof(int)));
		if (isElapsedTimeDimensionTypeSelected)
		{
			// Seconds is the fallback when there are no series; otherwise the unit of the first
			// series' elapsed-time dimension labels the whole reference column.
			Unit unit = SystemUnitsProvider.Units.Second;
			if (seriesByIndex.Any())
			{
				unit = ((ISeriesDimensionFloat)seriesByIndex.First().Value[SeriesDimensionType.ElapsedTime]).Unit;
			}
			DataSet.Data.Columns.Add(new TextExportDataColumn<T>(SystemUnitsProvider.PhysicalQuantities.ElapsedTime.Name, unit.Symbol));
		}
		else
		{
			DataSet.Data.Columns.Add(new TextExportDataColumn<T>(Properties.Resources.ExcelPlotExport_DataTable_TimestampColumnHeader, TimestampDisplayFormatter.GetTimeZoneDisplayName(TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(base.TimestampTimeZone), true)));
		}
		// Columns 0 and 1 hold the point number and the reference value, so value columns start at
		// 2.
		int columnIndex = 2;
		bool isRotationSpeedColumnAdded = false;
		foreach (int key in seriesByIndex.Keys)
		{
			// Entries that are not ISeries1Index are logged, using the series name or a
			// placeholder for null, and produce no columns.
			ISeries1Index series = seriesByIndex[key] as ISeries1Index;
			if (series == null)
			{
				_logger.Error(StringTable.Get(45625), (seriesByIndex[key] == null) ? StringTable.Get(45678) : seriesByIndex[key].Name);
				continue;
			}
			IBaselineSeries baselineSeries = series as IBaselineSeries;
			ISeriesDimension dimension = (isElapsedTimeDimensionTypeSelected ? ((IDataSeries)series)[SeriesDimensionType.ElapsedTime] : ((IDataSeries)series)[SeriesDimensionType.Time]);
			foreach (SeriesDimensionType dimensionType in from d in referenceDimensionTypes
				where !dimensionTypesToOmit.Contains(d) && series.IsDimensionAvailable(d)
				select d)
			{
				if ((object)((IDataSeries)series)[dimensionType] is not ISeriesDimensionFloat seriesDimension)
				{
					continue;
				}
				// Only the first value for each reference value is kept. For points with reference
				// values 0, 1, 1, the dictionary holds two entries and the second value at 1 is
				// dropped.
				Dictionary<T, float> dictionary = new Dictionary<T, float>();
				for (int i = 0; i < series.PointCount; i++)
				{
					series.GetValue<T>(i, dimension, out var referenceValue);
					// In deviation mode a baseline series contributes its deviation from the
					// baseline instead of the raw value, and points whose deviation cannot be read
					// are skipped.
					if (treatDeviation && baselineSeries != null)
					{
						if (baselineSeries.GetBaselineDeviationValue(i, seriesDimension, dimension, out var deviationValue) && !dictionary.ContainsKey(referenceValue))
						{
							dictionary.Add(referenceValue, deviationValue);
						}
					}
					else if (series.GetValue<float>(i, seriesDimension, out var outputValue) && !dictionary.ContainsKey(referenceValue))
					{
						dictionary.Add(referenceValue, outputValue);
					}
				}
				SeriesReportingColumnConfiguration<T> columnConfiguration;
				string text;
				// When rotation speed is shared, only the first series that reaches this point
				// creates the column. Later series skip it before columnIndex advances, so their
				// own columns follow on with no gap.
				if (areRotationSpeedsShared && object.Equals(dimensionType, SeriesDimensionType.RotationSpeed))
				{
					if (isRotationSpeedColumnAdded)
					{
						continue;
					}
					columnConfiguration = new SeriesReportingColumnConfiguration<T>(series, dimensionType, columnIndex, key, dictionary);
					text = Properties.Resources.ExcelPlotExport_DataTable_RotationSpeedColumnHeader;
					columnIndex++;
					isRotationSpeedColumnAdded = true;
				}
				else
				{
					columnConfiguration = new SeriesReportingColumnConfiguration<T>(series, dimensionType, columnIndex, key, dictionary);
					text = BasePlotExcelReport.GetHeaderString(series, dimensionType, seriesDimension);
					columnIndex++;
				}
				columnConfigurations.Add(columnConfiguration);
				DataSet.Data.Columns.Add(new SeriesReportingDataColumn<T>(text, BasePlotExcelReport.GetValueType(seriesDimension), columnConfiguration));
			}
		}
		int pointIndex = 0;
		int columnCount = DataSet.Data.Columns.Count;
		// Each reference value from the configurations becomes one row, and pointIndex numbers the
		// rows from 0.
		foreach (T referenceValue in BasePlotExcelReport.GetReferenceValues(columnConfigurations))
		{
			object[] row = new object[columnCount];
			row[0] = pointIndex;
			// Timestamps are converted to the report's time zone, while elapsed-time values are
			// written unchanged.
			row[1] = (isElapsedTimeDimensionTypeSelected ? referenceValue : TimestampTimeZoneReferenceManager.Instance.Convert((DateTime)(object)referenceValue, base.TimestampTimeZone));
			foreach (SeriesReportingColumnConfiguration<T> columnConfiguration in columnConfigurations)
			{
				// The single shared rotation speed configuration is always written to column 2;
				// every other configuration uses the index it received during column creation.
				int targetColumnIndex = ((areRotationSpeedsShared && object.Equals(columnConfiguration.SeriesDimensionType, SeriesDimensionType.RotationSpeed)) ? 2 : columnConfiguration.ColumnIndex);
				// A stored NaN counts as missing, so the interpolation branch can still supply a
				// value.
				if (columnConfiguration.ValuesByReference.TryGetValue(referenceValue, out var value) && !float.IsNaN(value))
				{
					row[targetColumnIndex] = value;
				}
				else if (isDataInterpolationEnabled)
				{
					// Looks up the position of the reference value in the series' base dimension,
					// then reads the value or deviation there. If no position is found, the cell
					// stays null and a warning is logged.
					ISeries1Index series1Index = columnConfiguration.Series1Index;
					series1Index.GetIndex(new CursorDataPointValues(((IDataSeries)series1Index)[series1Index.BaseDimensionType], referenceValue), out var outputValue);
					if (!object.Equals(outputValue, double.NaN))
					{
						if (treatDeviation && ((IDataSeries)series1Index) is IBaselineSeries baselineSeries2)
						{
							ISeriesDimensionFloat valueDimension = ((IDataSeries)baselineSeries2)[columnConfiguration.SeriesDimensionType] as ISeriesDimensionFloat;
							// The deviation is read against the same reference dimension as the
							// stored points, elapsed time or time.
							ISeriesDimension timeDimension = ((IDataSeries)baselineSeries2)[isElapsedTimeDimensionTypeSelected ? SeriesDimensionType.ElapsedTime : SeriesDimensionType.Time];
							baselineSeries2.GetBaselineDeviationValue(outputValue, valueDimension, timeDimension, out value);
						}
						else
						{
							series1Index.GetValue(outputValue, (ISeriesDimensionFloat)((IDataSeries)series1Index)[columnConfiguration.SeriesDimensionType], out value);
						}
						// A NaN result leaves the cell null.
						if (!object.Equals(value, float.NaN))
						{
							row[targetColumnIndex] = value;
						}
					}
					else
					{
						_logger.Warning(StringTable.Get(45737), referenceValue, series1Index.Name);
					}
				}
			}
			DataSet.Data.Rows.Add(row);
			pointIndex++;
		}
	}
}
