using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DevExpress.XtraPrinting;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// Exports the data of an orbit plot to an Excel worksheet.
	/// </summary>
	public class OrbitPlotExcelReport : BasePlotExcelReport
	{
		#region constants
		/// <summary>
		/// The column index of the sample column.
		/// </summary>
		private const int SAMPLE_COLUMN_INDEX = 0;

		/// <summary>
		/// The column index of the duration column.
		/// </summary>
		private const int DURATION_COLUMN_INDEX = 1;

		/// <summary>
		/// The column index of the nb of revolutions column.
		/// </summary>
		private const int REVOLUTIONS_COLUMN_INDEX = 2;
		#endregion

		#region members
		/// <summary>
		/// Orders dimension types so that Duration and Revolutions come before all other types.
		/// </summary>
		private readonly IComparer<SeriesDimensionType> m_seriesColumnSorter;
		#endregion

		#region constructors
		/// <summary>
		/// Trivial constructor.
		/// </summary>
		/// <param name="timestampTimeZone">The time zone in which the timestamps should be displayed.</param>
		public OrbitPlotExcelReport(TimestampTimeZone timestampTimeZone)
			: base(timestampTimeZone)
		{
			m_seriesColumnSorter = new SeriesDimensionTypeComparer();
		}
		#endregion

		#region public methods
		#endregion

		#region protected methods
		/// <summary>
		/// Initializes the headers of the series sub-report.
		/// </summary>
		/// <param name="plotModel">The model containing the data.</param>
		/// <param name="series">The collection of series to be exported.</param>
		protected override void InitializeSeriesHeaders(PlotModel plotModel, IEnumerable<IDataSeries> series)
		{
			// first column: series index
			XrTableRowSeriesHeader.Cells.Add(new XRTableCell
			{
				Text = Properties.Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader,
				Weight = 1,
				CanGrow = false,
				TextAlignment = TextAlignment.MiddleCenter,
			});

			// second column: timestamp reference
			XrTableRowSeriesHeader.Cells.Add(new XRTableCell
			{
				Text = Properties.Resources.ExcelPlotExport_SeriesTable_TimestampColumnHeader
					+ Constants.WHITESPACE
					+ TimestampDisplayFormatter.GetTimeZoneDisplayName(TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(TimestampTimeZone), true)
					+ Constants.COLON,
				Weight = 1,
				CanGrow = false,
				TextAlignment = TextAlignment.MiddleCenter,
			});

			// third column: rotation speed reference
			XrTableRowSeriesHeader.Cells.Add(new XRTableCell
			{
				Text = Properties.Resources.ExcelPlotExport_SeriesTable_RotationSpeedColumnHeader,
				Weight = 1,
				CanGrow = false,
				TextAlignment = TextAlignment.MiddleCenter,
			});

			// fourth column: path
			XrTableRowSeriesHeader.Cells.Add(new XRTableCell
			{
				Text = Properties.Resources.ExcelPlotExport_SeriesTable_PathColumnHeader,
				Weight = 1,
				CanGrow = false,
			});

			// fifth column: location
			XrTableRowSeriesHeader.Cells.Add(new XRTableCell
			{
				Text = Properties.Resources.ExcelPlotExport_SeriesTable_LocationColumnHeader,
				Weight = 1,
				CanGrow = false,
			});

			// sixth column: rotation direction
			XrTableRowSeriesHeader.Cells.Add(new XRTableCell
			{
				Text = Properties.Resources.ExcelPlotExport_SeriesTable_RotationDirectionColumnHeader,
				Weight = 1,
				CanGrow = false,
			});

			// seventh column: machine reference direction
			XrTableRowSeriesHeader.Cells.Add(new XRTableCell
			{
				Text = Properties.Resources.ExcelPlotExport_SeriesTable_MachineReferenceDirectionColumnHeader,
				Weight = 1,
				CanGrow = false,
			});
		}

		/// <summary>
		/// Fills the model series table.
		/// </summary>
		/// <param name="plotModel">The model containing the data.</param>
		/// <param name="seriesByIndex">The collection of series to be exported, indexed by their index.</param>
		protected override void FillSeriesTable(PlotModel plotModel, Dictionary<int, IDataSeries> seriesByIndex)
		{
			#region initialization
			// The column order here must match both the content indices filled below and the
			// header cells added in InitializeSeriesHeaders.
			DataSet.Series.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_SeriesTable_SeriesColumnHeader, typeof(int)));
			DataSet.Series.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_SeriesTable_TimestampColumnHeader, typeof(string)));
			DataSet.Series.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_SeriesTable_RotationSpeedColumnHeader, typeof(float)));
			DataSet.Series.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_SeriesTable_PathColumnHeader, typeof(string)));
			DataSet.Series.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_SeriesTable_LocationColumnHeader, typeof(string)));
			DataSet.Series.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_SeriesTable_RotationDirectionColumnHeader, typeof(string)));
			DataSet.Series.Columns.Add(new DataColumn(Properties.Resources.ExcelPlotExport_SeriesTable_MachineReferenceDirectionColumnHeader, typeof(string)));
			#endregion

			#region series data
			// all orbit series of the plot model
			foreach (int i in seriesByIndex.Keys)
			{
				// Series that are not orbit series produce no row. A null entry gets its own
				// warning, because it has no name to log.
				IOrbitSeries orbitSeries = seriesByIndex[i] as IOrbitSeries;

				if (orbitSeries == null)
				{
					if (seriesByIndex[i] == null)
					{
						_logger.Warning("Series is null");
						continue;
					}
					_logger.Warning("Series {0} is not a {1}; cannot be exported", seriesByIndex[i].Name, typeof(IOrbitSeries));
					continue;
				}

				// The array size must equal the seven columns added above, in the same order.
				object[] content = new object[7];

				// first column: series number
				content[0] = i;

				// second column: timestamp
				if (orbitSeries.Timestamp != null)
				{
					// Without a waveform-based model, the offset stays 0 and no suffix is added.
					float waveformOffset = 0;

					IWaveformBasedPlotModel waveFormPlotModel = plotModel as IWaveformBasedPlotModel;
					if (waveFormPlotModel != null)
					{
						float waveformIndexUnitQuotient;
						// The offset is requested in milliseconds, because the next step builds
						// the TimeSpan from milliseconds. For example, 1500 becomes 1.5 s.
						waveformOffset = waveFormPlotModel.GetWaveformXOffset(SeriesDimensionType.Duration, SystemUnitsProvider.Units.Millisecond, out waveformIndexUnitQuotient);
					}

					TimeSpan timeSpan = TimeSpan.FromMilliseconds(waveformOffset);

					string sOffset = string.Empty;

					// The offset is appended only when it is non-zero. A zero offset leaves the
					// plain timestamp.
					if (!timeSpan.Ticks.Equals(0L))
					{
						sOffset = string.Concat(Constants.TAB, timeSpan.ToLocalizedLongString(false), Constants.RIGHT_PARENTHESIS);
					}

					// The timestamp is converted to the report's time zone, the same one named in
					// the column header.
					content[1] = TimestampTimeZoneReferenceManager.Instance.Convert((DateTime)orbitSeries.Timestamp, TimestampTimeZone)
						.ToString()
						+ sOffset;
				}

				// third column: rotation speed
				float rotationSpeed = orbitSeries.GetRotationSpeed(SystemUnitsProvider.Units.RevolutionPerMinute);

				// A NaN rotation speed leaves the cell empty instead of exporting NaN.
				if (!rotationSpeed.Equals(float.NaN))
				{
					content[2] = rotationSpeed;
				}				

				// fourth column: path
				content[3] = GetSerieFullName(plotModel, orbitSeries);

				// fifth column: probe location
				var probeLocation = new System.Text.StringBuilder();

				// Each probe orientation is written as "key : angle" followed by CRLF, so the last
				// line also ends in CRLF. With no orientations, the cell is an empty string.
				foreach (var probeLocationInfo in orbitSeries.OrbitSeriesConfiguration.ProbeOrientations)
				{
					// Angles are converted to the default convention, so all rows use the same
					// angle convention whatever the series stores.
					probeLocation.Append($"{probeLocationInfo.Key} : {probeLocationInfo.Value.ConvertTo(AngleConvention.DefaultConvention)}");
					probeLocation.Append(Constants.CRLF);
				}

				content[4] = probeLocation.ToString();

				// sixth column: rotation direction
				content[5] = orbitSeries.OrbitSeriesConfiguration.RotationDirection.GetLocalizedString();

				// seventh column: machine reference direction
				content[6] = orbitSeries.OrbitSeriesConfiguration.MachineReferenceDirection.ToString();

				DataSet.Series.Rows.Add(content);
			}
			#endregion
		}

		/// <summary>
		/// Fills the model data table.
		/// </summary>
		/// <param name="plotModel">The model containing the data.</param>
		/// <param name="seriesByIndex">The collection of series to be exported.</param>
		/// <param name="isDataInterpolationEnabled">Indicates whether series' values shall be interpolated so that all series have a value for all reference values.</param>
		/// <param name="treatDeviation">Indicates whether the values of series with baseline shall be treated as deviations or as absolute values.</param>
		/// <param name="dimensionTypesToOmit">The collection of series dimension types to be omitted for the export. Might be <c>null</c>.</param>
		protected override void FillDataTable(PlotModel plotModel, Dictionary<int, IDataSeries> seriesByIndex, bool isDataInterpolationEnabled, bool treatDeviation, IEnumerable<SeriesDimensionType> dimensionTypesToOmit)
		{
			// The sort order decides the column order, because non-reference columns take
			// consecutive indices in this order.
			var usedDimensionTypes = SeriesDimensionType.GetAllSeriesDimensionTypes().OrderBy(d => d, m_seriesColumnSorter).ToList();
			var columnConfigurations = new List<SeriesReportingColumnConfiguration<float>>();
			// Interpolation across series is only possible when all series agree on their duration
			// and revolutions metadata. Only then can a single shared duration and revolutions
			// column stand for every series.
			bool isDataInterpolationFeasible = AreMetaDataEqual(seriesByIndex.Values.OfType<ISeries1Index>(), m_referenceDimensionTypes);

			// With interpolation feasible, columns 0, 1 and 2 are reserved for the shared sample,
			// duration and revolutions columns, so per-series columns start at 3. Otherwise only
			// the sample column is fixed, so they start at 1.
			int currentColumnIndex = isDataInterpolationFeasible ? 3 : 1;
			bool durationColumnExists = false;
			bool revolutionsColumnExists = false;
			SeriesReportingColumnConfiguration<float> sampleDimensionColumnConfiguration = null;

			// collect columns
			foreach (int i in seriesByIndex.Keys)
			{
				// all waveform series of the plot model
				ISeries1Index series = seriesByIndex[i] as ISeries1Index;

				// Series without a single index are skipped and contribute no columns.
				if (series == null)
				{
					_logger.Error("Series {0} is not a {1} and therefore cannot be added to the plot data", (seriesByIndex[i] != null) ? seriesByIndex[i].Name : "<null>");
					continue;
				}

				ISeriesDimension sampleDimension = series[SeriesDimensionType.Points];
				float offsetLeftCursor;
				float offset = 0;
				IWaveformBasedPlotModel waveFormPlotModel = plotModel as IWaveformBasedPlotModel;

				if (waveFormPlotModel != null)
				{
					// This offset is in the unit of the sample dimension, because it shifts the
					// sample-based x values.
					offset = -waveFormPlotModel.GetWaveformXOffset(SeriesDimensionType.Duration, (sampleDimension as ISeriesDimensionFloat).Unit, out offsetLeftCursor);
				}

				IBaselineSeries baselineSeries = series as IBaselineSeries;
				ISeriesDimension baselineDurations = baselineSeries == null ? null : baselineSeries[SeriesDimensionType.Duration];

				foreach (SeriesDimensionType dimensionType in usedDimensionTypes.Where(d => dimensionTypesToOmit == null || !dimensionTypesToOmit.Contains(d)))
				{
					// the rotation speed column is already something like an extra column and shall not be taken into account here
					if (dimensionType.Equals(SeriesDimensionType.RotationSpeed))
					{
						continue;
					}

					ISeriesDimensionFloat floatSeriesDimension = series[dimensionType] as ISeriesDimensionFloat;

					// Only float dimensions can be exported. Dimensions the series lacks, or
					// non-float ones, are skipped.
					if (floatSeriesDimension == null)
					{
						continue;
					}

					float waveformOffset = 0;

					if (waveFormPlotModel != null)
					{
						if (dimensionType.Equals(SeriesDimensionType.Duration) || dimensionType.Equals(SeriesDimensionType.Revolutions))
						{
							// Only Duration and Revolutions values are shifted by the waveform
							// offset, each in the unit of its own dimension. Other dimensions keep
							// an offset of 0.
							waveformOffset = -waveFormPlotModel.GetWaveformXOffset(dimensionType, floatSeriesDimension.Unit, out offsetLeftCursor);
						}
					}
					
					Dictionary<float, float> valuesByReference = new Dictionary<float, float>();

					for (int j = 0; j < series.PointCount; j++)
					{
						float value;
						float xValue;
						series.GetValue<float>(j, sampleDimension, out xValue);
						// Every x value is shifted by the negated waveform offset, so the
						// reference values match what the plot shows relative to its cursor.
						xValue += offset;

	                    // Deviation from the baseline is only taken for value dimensions, never
	                    // for the sample index. It also requires the baseline's durations
	                    // dimension and the treatDeviation flag.
	                    if (baselineDurations != null && treatDeviation && baselineSeries != null && !dimensionType.Equals(SeriesDimensionType.Points))
	                    {
	                        if (baselineSeries.GetBaselineDeviationValue(j, floatSeriesDimension, baselineDurations, out value))
	                        {
								value += waveformOffset;
	                            // If two points share the same x value, the first one wins and
	                            // later duplicates are dropped, because the map allows one value
	                            // per reference.
	                            if (!valuesByReference.ContainsKey(xValue))
	                            {
	                                valuesByReference.Add(xValue, value);
	                            }
	                        }
	                    }
	                    else if (series.GetValue<float>(j, floatSeriesDimension, out value))
	                    {
							value += waveformOffset;
	                        if (!valuesByReference.ContainsKey(xValue))
	                        {
	                            valuesByReference.Add(xValue, value);
	                        }
	                    }
					}

					SeriesReportingColumnConfiguration<float> columnConfiguration;
					string columnHeader;

					// With a shared reference, only the first series that provides Duration or
					// Revolutions gets a column. Later series reuse it, so their equal values are
					// not repeated.
					if (isDataInterpolationFeasible && (dimensionType.Equals(SeriesDimensionType.Duration) || dimensionType.Equals(SeriesDimensionType.Revolutions)))
					{
						if (dimensionType.Equals(SeriesDimensionType.Duration))
						{
							if (durationColumnExists)
							{
								continue;
							}

							columnConfiguration = new SeriesReportingColumnConfiguration<float>(series, dimensionType, DURATION_COLUMN_INDEX, i, valuesByReference);
							durationColumnExists = true;
						}
						else
						{
							if (revolutionsColumnExists)
							{
								continue;
							}

							columnConfiguration = new SeriesReportingColumnConfiguration<float>(series, dimensionType, REVOLUTIONS_COLUMN_INDEX, i, valuesByReference);
							revolutionsColumnExists = true;
						}

						columnHeader = GetHeaderString(series, dimensionType, floatSeriesDimension);
					}
					else if (dimensionType.Equals(SeriesDimensionType.Points))
					{
						// Only one sample column is kept: the one of the series with the most
						// points. For example, if series 1 has 1024 points and series 2 has 2048,
						// the existing column takes over series 2's map instead of a second column
						// being added.
						if (sampleDimensionColumnConfiguration != null)
						{
							// On equal point counts, the earlier series keeps the sample column.
							if (sampleDimensionColumnConfiguration.ValuesByReference.Count >= valuesByReference.Count)
							{
								continue;
							}

							// The values are swapped on the configuration already attached to the
							// data set column. That column is never re-added, so its header and
							// position stay unchanged.
							SeriesReportingColumnConfiguration<float> sampleColumnConfiguration = DataSet.Data.Columns.OfType<SeriesReportingDataColumn<float>>().Select(c => c.ColumnConfiguration).FirstOrDefault(c => c.ColumnIndex == SAMPLE_COLUMN_INDEX);

							if (sampleColumnConfiguration == null)
							{
								continue;
							}

							sampleColumnConfiguration.ValuesByReference = valuesByReference;
							sampleDimensionColumnConfiguration = sampleColumnConfiguration;
							continue;
						}

						columnConfiguration = new SeriesReportingColumnConfiguration<float>(series, dimensionType, SAMPLE_COLUMN_INDEX, i, valuesByReference);
						columnHeader = Properties.Resources.ExcelPlotExport_DataTable_SampleColumnHeader;
						sampleDimensionColumnConfiguration = columnConfiguration;
					}
					else
					{
						columnConfiguration = new SeriesReportingColumnConfiguration<float>(series, dimensionType, currentColumnIndex, i, valuesByReference);
						columnHeader = GetHeaderString(series, dimensionType, floatSeriesDimension);
						currentColumnIndex++;
					}

					columnConfigurations.Add(columnConfiguration);
					DataSet.Data.Columns.Add(new SeriesReportingDataColumn<float>(
						columnHeader,
						GetValueType(floatSeriesDimension),
						columnConfiguration
						));

					if (columnConfiguration == sampleDimensionColumnConfiguration)
					{
						DataSet.Data.Columns[DataSet.Data.Columns.Count - 1].SetOrdinal(SAMPLE_COLUMN_INDEX);
					}
				}
			}
			
			// Each reference value becomes one row of the data table, in the order returned here.
			var referenceValues = GetReferenceValues(columnConfigurations);

			// collect data
			// use column count (which entails the sample column) of the data set as base number for calculating the row indices of interpolated data
			// taking the count of collected columns is not possible since some shortcuts might have been taken w.r.t. columns to be added, i.e.
			// there might be skipped columns in the set
			int columnCount = DataSet.Data.Columns.Count;
			
			foreach (var currentValue in referenceValues)
			{
				// Cells left unset stay null, which gives empty cells where a series has no value
				// at a reference.
				object[] content = new object[columnCount];

				foreach (SeriesReportingColumnConfiguration<float> col in columnConfigurations)
				{
					int targetColumnIndex;

					if (isDataInterpolationFeasible)
					{
						if (col.SeriesDimensionType.Equals(SeriesDimensionType.Duration) || col.SeriesDimensionType.Equals(SeriesDimensionType.Revolutions))
						{
							if (col.SeriesDimensionType.Equals(SeriesDimensionType.Duration))
							{
								targetColumnIndex = DURATION_COLUMN_INDEX;
							}
							else if (col.SeriesDimensionType.Equals(SeriesDimensionType.Revolutions))
							{
								targetColumnIndex = REVOLUTIONS_COLUMN_INDEX;
							}
							else
							{
								continue;
							}
						}
						else
						{
							targetColumnIndex = col.ColumnIndex;
						}
					}
					else
					{
						targetColumnIndex = col.ColumnIndex;
					}

					float value;

					// An exact match on the reference value is used first. A NaN value counts as
					// missing and leaves the cell empty unless interpolation fills it.
					if (col.ValuesByReference.TryGetValue(currentValue, out value) && !value.Equals(float.NaN))
					{
						content[targetColumnIndex] = value;
					}
					// OR a datapoint is somewhere between the reference values of the different waveform series and interpolation is desired
					else if (isDataInterpolationEnabled)
					{
						double index;
						ISeries1Index i = col.Series1Index;
						// The reference value is converted to a possibly fractional index in the
						// series' base dimension. The value is then read at that index.
						i.GetIndex(new CursorDataPointValues(i[i.BaseDimensionType], currentValue), out index);

						// If no index is found, the cell stays empty and only a warning is logged.
						if (!index.Equals(double.NaN))
						{
							IBaselineSeries baselineWaveformSeries = i as IBaselineSeries;

		                    if (treatDeviation && baselineWaveformSeries != null)
		                    {
		                        // treat deviation
		                        ISeriesDimensionFloat deviationDimension = baselineWaveformSeries[col.SeriesDimensionType] as ISeriesDimensionFloat;
		                        ISeriesDimension timestamps = baselineWaveformSeries[SeriesDimensionType.Duration];
		                        baselineWaveformSeries.GetBaselineDeviationValue(index, deviationDimension, timestamps, out value);
		                    }
		                    else
		                    {
		                        // if the series does not have a baseline or the export does not treat deviation => simply get the actual value
		                        i.GetValue<float>(index, i[col.SeriesDimensionType], out value);
		                    }

		                    // A NaN result from interpolation or deviation leaves the cell empty
		                    // rather than writing NaN.
		                    if (!value.Equals(float.NaN))
		                    {
		                        content[targetColumnIndex] = value;
		                    }
						}
						else
						{
							_logger.Warning("No index could be obtained for data point {0} in series '{1}', which is unexpected for data point interpolation", currentValue, i.Name);
						}
					}
				}

				DataSet.Data.Rows.Add(content);
			}
		}

		/// <summary>
		/// Initializes the headers of the data sub-report.
		/// </summary>
		protected override void InitializeDataHeaders()
		{
			#region header rows 1, 2, 3
			// The sample column has no series caption and no unit, so header rows 1 and 3 stay
			// empty for it.
			XrTableDataHeaderRow1.Cells.Add(new XRTableCell()
			{
				// the sample column is always shown and is one of the page scrolling columns
				Text = string.Empty,
				Weight = 1,
				CanGrow = false
			});
			XrTableDataHeaderRow2.Cells.Add(new XRTableCell()
			{
				// the sample column is always shown and is one of the page scrolling columns
				Text = Properties.Resources.ExcelPlotExport_DataTable_SampleColumnHeader,
				Weight = 1,
				CanGrow = false,
				TextAlignment = TextAlignment.MiddleCenter
			});
			XrTableDataHeaderRow3.Cells.Add(new XRTableCell()
			{
				// the sample column is always shown and is one of the page scrolling columns
				Text = string.Empty,
				Weight = 1,
				CanGrow = false
			});

			foreach (SeriesReportingDataColumn<float> column in DataSet.Data.Columns.OfType<SeriesReportingDataColumn<float>>())
			{
				SeriesDimensionType dimensionType = column.ColumnConfiguration.SeriesDimensionType;

				// The sample column's header cells are added above, so it is skipped here to avoid
				// a second set.
				if (dimensionType.Equals(SeriesDimensionType.Points))
				{
					continue;
				}

				int index = column.ColumnConfiguration.SeriesIndex;
				ISeries1Index series1Index = column.ColumnConfiguration.Series1Index;
				ISeriesDimensionFloat valuesDimension = series1Index[dimensionType] as ISeriesDimensionFloat;

				if (valuesDimension == null)
				{
					_logger.Warning("Found no dimension {0} in given series trace", dimensionType);
					continue;
				}

				string heading1Content = string.Empty;

				// Duration and Revolutions may be shared across series, so their first heading
				// names no series or axis.
				if (!dimensionType.Equals(SeriesDimensionType.Duration) && !dimensionType.Equals(SeriesDimensionType.Revolutions))
				{
					string orbitDimensionString = string.Empty;

					// Only X and Y get an axis prefix. Other dimensions show an empty prefix after
					// the dash.
					if (dimensionType.Equals(SeriesDimensionType.X))
					{
						orbitDimensionString = Properties.Resources.OrbitHorizontalAxisTitlePrefix;
					}
					else if (dimensionType.Equals(SeriesDimensionType.Y))
					{
						orbitDimensionString = Properties.Resources.OrbitVerticalAxisTitlePrefix;
					}

					// The series index is formatted with the invariant culture, so it reads the
					// same in every locale.
					heading1Content = $"{index.ToString(System.Globalization.CultureInfo.InvariantCulture)}: {series1Index.Name} - {orbitDimensionString}";
				}

				string heading2Content = (valuesDimension.PhysicalQuantity == null) ? string.Empty : valuesDimension.PhysicalQuantity.Name;
				string heading3Content = (valuesDimension.Unit == null) ? string.Empty : valuesDimension.Unit.Symbol;

				// A rectifier abbreviation is appended after the unit symbol, separated by a
				// space.
				if (valuesDimension.Rectifier != null)
				{
					heading3Content = heading3Content + Constants.WHITESPACE + valuesDimension.Rectifier.Abbreviation;
				}

				XrTableDataHeaderRow1.Cells.Add(new XRTableCell()
				{
					Text = heading1Content,
					Weight = 1,
					CanGrow = false,
					TextAlignment = TextAlignment.MiddleCenter
				});
				XrTableDataHeaderRow2.Cells.Add(new XRTableCell()
				{
					Text = heading2Content,
					Weight = 1,
					CanGrow = false,
					TextAlignment = TextAlignment.MiddleCenter
				});
				XrTableDataHeaderRow3.Cells.Add(new XRTableCell()
				{
					Text = heading3Content,
					Weight = 1,
					CanGrow = false,
					TextAlignment = TextAlignment.MiddleCenter
				});
			}
			#endregion
		}

		/// <summary>
		/// Gets the string describing the series of a given plot model.
		/// </summary>
		/// <param name="plotModel">The plot model holding the series and its toplevel tree node.</param>
		/// <param name="series">The series to describe.</param>
		/// <returns>The string describing the series.</returns>
		protected virtual string GetSerieFullName(PlotModel plotModel, ISeries series)
		{
			// The cast throws an InvalidCastException if the model is not a SeriesDocumentModel.
			return plotModel.HierarchicalNameManager.GetNameWithFullPath(series.HierarchicalNamedNode);
		}
		#endregion
		#region private methods
		#endregion
		#region overriden methods
		#endregion
		#region event handlers
		#endregion
		#region private fields
		private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(OrbitPlotExcelReport));
		/// <summary>
		/// These are the dimensions whose metadata must match across series for interpolation to be
		/// feasible.
		/// </summary>
		private static readonly List<SeriesDimensionType> m_referenceDimensionTypes = new List<SeriesDimensionType>() {SeriesDimensionType.Duration, SeriesDimensionType.Revolutions };
		#endregion
		#region nested classes
		/// <summary>
		/// Sorts Duration first and Revolutions second, then all other types by name, ignoring
		/// case. For example, [Y, Revolutions, X, Duration] becomes [Duration, Revolutions, X, Y].
		/// This fixes the left-to-right order of the exported value columns.
		/// </summary>
		private class SeriesDimensionTypeComparer : IComparer<SeriesDimensionType>
		{
			public int Compare(SeriesDimensionType x, SeriesDimensionType y)
			{
				if (x.Equals(y))
				{
					return 0;
				}

				if (x.Equals(SeriesDimensionType.Duration) && y.Equals(SeriesDimensionType.Revolutions))
				{
					return -1;
				}

				if (x.Equals(SeriesDimensionType.Revolutions) && y.Equals(SeriesDimensionType.Duration))
				{
					return 1;
				}

				// Any other pairing that involves Duration or Revolutions puts those two ahead of
				// the remaining types.
				if (x.Equals(SeriesDimensionType.Revolutions) || x.Equals(SeriesDimensionType.Duration))
				{
					return -1;
				}

				if (y.Equals(SeriesDimensionType.Revolutions) || y.Equals(SeriesDimensionType.Duration))
				{
					return 1;
				}

				return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}
		#endregion
	}
}
