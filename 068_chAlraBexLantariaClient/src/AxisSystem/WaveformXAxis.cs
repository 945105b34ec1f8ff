/*
 * Drives the horizontal axis of waveform plots, adding an eight-revolutions scale mode to the base
 * value axis's auto, full-display and manual modes. In that mode each bound comes from a
 * revolution count: on a Duration axis it is divided by the lowest rotation speed among the
 * visible, active, error-free series, and on other axes it is converted with the axis unit.
 * Changes to the revolution range, to the plot model's dimension type, and to curve errors or
 * series visibility all lead back to CheckScaleModeAndSetRange. Scale-mode and dimension changes
 * also push data limits to every curve series adapter drawing this axis's series. The revolution
 * range is written to XML as attributes wrapped around the base axis data.
 */
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	// This class handles the x-axis scaling.
	public class WaveformXAxis : ValueAxis
	{
		private const string XML_ELEMENT_WAVEFORMXAXIS = "WaveformXAxis";
		private const string XML_ATTRIBUTE_MINEIGHTREVOLUTIONSRANGE = "MinEightRevolutionsRange";
		private const string XML_ATTRIBUTE_MAXEIGHTREVOLUTIONSRANGE = "MaxEightRevolutionsRange";
		private const string XML_ELEMENT_BASE = "Base";

		/// <summary>
		/// The default eight-revolutions range spans revolution 0 to revolution 8.
		/// </summary>
		private const float EIGHT_REVOLUTIONS_RANGE_MIN = 0;
		private const float EIGHT_REVOLUTIONS_RANGE_MAX = 8;
		
		/// <summary>
		/// Readonly so that the Min/Max handlers attached in the constructor stay on the same
		/// object until Dispose removes them.
		/// </summary>
		private readonly FloatRange _eightRevolutionsRange;

		private float _waveformSynchronizationIndexOffset;

		public event EventHandler WaveformSynchronizationIndexOffsetChanged;

		public override AxisType Type
		{
			get { return AxisType.WaveformXAxis; }
		}

		/// <summary>
		/// Added to every bound and revolution limit computed in eight-revolutions mode; the
		/// constructor sets it to 0.
		/// </summary>
		public float WaveformXOffset { get; private set; }

		public float WaveformSynchronizationIndexOffset
		{
			get { return _waveformSynchronizationIndexOffset; }
			// Returning early on an equal value means listeners are notified only on a real
			// change.
			private set
			{
				if (_waveformSynchronizationIndexOffset.Equals(value))
				{
					return;
				}

				_waveformSynchronizationIndexOffset = value;
				NotifyWaveformSynchronizationIndexOffsetChanged();
			}
		}

		/// <summary>
		/// The explicit cast means the model must also be a PlotModel. The range is created before
		/// its events are registered, and the display scale is set from PlotModel, which the base
		/// constructor provides.
		/// </summary>
		public WaveformXAxis(IWaveformBasedPlotModel plotModel) : base((PlotModel)plotModel)
		{
			WaveformXOffset = 0;
			_eightRevolutionsRange = new FloatRange(EIGHT_REVOLUTIONS_RANGE_MIN, EIGHT_REVOLUTIONS_RANGE_MAX);
			UpdateAxisDisplayScale(PlotModel);
			RegisterEightRevolutionsRangeEvents();
			RegisterPlotModelEvents();
		}

		/// <summary>
		/// Produces &lt;WaveformXAxis MinEightRevolutionsRange=..
		/// MaxEightRevolutionsRange=..&gt;&lt;Base&gt;…&lt;/Base&gt;&lt;/WaveformXAxis&gt;, with
		/// the base class writing the inner content.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement(XML_ELEMENT_WAVEFORMXAXIS);
			writer.WriteAttributeString(XML_ATTRIBUTE_MINEIGHTREVOLUTIONSRANGE, _eightRevolutionsRange.Min);
			writer.WriteAttributeString(XML_ATTRIBUTE_MAXEIGHTREVOLUTIONSRANGE, _eightRevolutionsRange.Max);
			writer.WriteStartElement(XML_ELEMENT_BASE);
			base.WriteXml(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Scans from the current node to the end of the reader and reacts only to the two known
		/// element names; other nodes are skipped.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			do
			{
				if (reader.NodeType != XmlNodeType.Element)
				{
					// In a do/while, continue jumps to the condition, so reader.Read() still
					// advances past non-element nodes.
					continue;
				}

				switch (reader.LocalName)
				{
					case XML_ELEMENT_WAVEFORMXAXIS:
						// A missing or empty attribute leaves the current bound unchanged. Parsing
						// uses the invariant culture, so "7.5" is read the same on every locale,
						// and text that cannot be parsed throws FormatException.
						string eightRevolutionMinString = reader.GetAttribute(XML_ATTRIBUTE_MINEIGHTREVOLUTIONSRANGE);
						if (!string.IsNullOrEmpty(eightRevolutionMinString))
						{
							// Assigning Min raises MinChanged, which moves the axis range only if
							// the min scale mode is EightRevolutions.
							_eightRevolutionsRange.Min = float.Parse(eightRevolutionMinString, System.Globalization.CultureInfo.InvariantCulture);
						}

						string eightRevolutionMaxString = reader.GetAttribute(XML_ATTRIBUTE_MAXEIGHTREVOLUTIONSRANGE);
						if (!string.IsNullOrEmpty(eightRevolutionMaxString))
						{
							_eightRevolutionsRange.Max = float.Parse(eightRevolutionMaxString, System.Globalization.CultureInfo.InvariantCulture);
						}
						
						break;

					case XML_ELEMENT_BASE:
						// The subtree reader starts before the Base element. The first Read lands
						// on Base and the second on its first child node, so base.ReadXml starts
						// inside Base. Disposing the subtree reader moves the outer reader to the
						// end of Base.
						using (XmlReader subReader = reader.ReadSubtree())
						{
							subReader.Read();
							subReader.Read();
							base.ReadXml(subReader);
						}
						break;
				}
			}
			while (reader.Read());
		}

		/// <summary>
		/// Besides the base registrations, curve dimensions report error and visibility changes.
		/// These change which series supply a rotation speed, so the range must then be recomputed.
		/// </summary>
		protected override void RegisterValueDimensionEvents(IValueDimension valueDimension)
		{
			base.RegisterValueDimensionEvents(valueDimension);

			var curveValueDimension = valueDimension as CurveValueDimension;
			if (curveValueDimension != null)
			{
				curveValueDimension.Curve.ErrorChanged += OnCurveHasErrorChanged;
				curveValueDimension.Curve.DataSeries.VisibleStateChanged += OnSeriesVisibleStateChanged;
			}
		}

		/// <summary>
		/// Removes exactly the handlers added in RegisterValueDimensionEvents, so a removed curve
		/// no longer triggers range updates.
		/// </summary>
		protected override void UnregisterValueDimensionEvents(IValueDimension valueDimension)
		{
			base.UnregisterValueDimensionEvents(valueDimension);

			var curveValueDimension = valueDimension as CurveValueDimension;
			if (curveValueDimension != null)
			{
				curveValueDimension.Curve.ErrorChanged -= OnCurveHasErrorChanged;
				curveValueDimension.Curve.DataSeries.VisibleStateChanged -= OnSeriesVisibleStateChanged;
			}
		}

		/// <summary>
		/// Auto recomputes both bounds through SetAutoRange. EightRevolutions derives the max from
		/// the configured revolution max plus WaveformXOffset. Any mode not handled here throws.
		/// </summary>
		protected override void SetMaxRange(ScaleMode scaleMode)
		{
			switch (scaleMode)
			{
				case ScaleMode.Auto:
					SetAutoRange();
					break;

				case ScaleMode.FullDisplayRange:
					m_range.Max = m_fullDisplayRange.Max;
					break;

				case ScaleMode.Manual:
					m_range.Max = m_manualRange.Max;
					break;

				case ScaleMode.EightRevolutions:
					m_range.Max = GetRangeMaxValueForEightRevolutionsMode(_eightRevolutionsRange.Max) + WaveformXOffset;
					break;

				default:
					throw new NotSupportedException("No Axis update method was defined for the x-scale mode '" + scaleMode + "'.");
			}
		}

		/// <summary>
		/// Mirrors SetMaxRange for the lower bound.
		/// </summary>
		protected override void SetMinRange(ScaleMode scaleMode)
		{
			switch (scaleMode)
			{
				case ScaleMode.Auto:
					SetAutoRange();
					break;

				case ScaleMode.FullDisplayRange:
					m_range.Min = m_fullDisplayRange.Min;
					break;

				case ScaleMode.Manual:
					m_range.Min = m_manualRange.Min;
					break;

				case ScaleMode.EightRevolutions:
					m_range.Min = GetRangeMinValueForEightRevolutionsMode(_eightRevolutionsRange.Min) + WaveformXOffset;
					break;

				default:
					throw new NotSupportedException("No Axis update method was defined for the x-scale mode '" + scaleMode + "'.");
			}
		}

		/// <summary>
		/// A new max mode changes how far each series may be drawn, so the adapters' data limits
		/// are rebuilt after the base has applied the mode.
		/// </summary>
		protected override void SetMaxScaleMode(ScaleMode scaleMode)
		{
			base.SetMaxScaleMode(scaleMode);

			UpdateDataLimitation();
		}

		/// <summary>
		/// Offsets come first because both the range and the data limits add WaveformXOffset.
		/// </summary>
		protected override void HandleValueDimensionAdded()
		{
			UpdateWaveformOffsets();
			CheckScaleModeAndSetRange();
			UpdateDataLimitation();
		}

		protected override void HandleValueDimensionRemoved()
		{
			UpdateWaveformOffsets();
			CheckScaleModeAndSetRange();
			UpdateDataLimitation();
		}

		/// <summary>
		/// With a Pole base dimension, only the pole limit is refreshed, which keeps each adapter's
		/// existing min/max limits.
		/// </summary>
		protected override void HandleValueDimensionSeriesModified()
		{
			UpdateWaveformOffsets();
			CheckScaleModeAndSetRange();
			UpdateDataLimitation(PlotModel.BaseDimensionType.Equals(SeriesDimensionType.Pole));
		}

		/// <summary>
		/// A unit change alters the converted eight-revolution bounds but not the revolution-based
		/// data limits, so only the range is recomputed.
		/// </summary>
		protected override void HandleUnitChanged()
		{
			UpdateWaveformOffsets();

			CheckScaleModeAndSetRange();
		}

		/// <summary>
		/// Handlers are removed before base disposal so the range and plot model no longer hold
		/// references to this axis.
		/// </summary>
		public override void Dispose()
		{
			UnregisterEightRevolutionsRangeEvents();
			UnregisterPlotModelEvents();

			base.Dispose();
		}

		private void NotifyWaveformSynchronizationIndexOffsetChanged()
		{
			if (WaveformSynchronizationIndexOffsetChanged != null)
			{
				WaveformSynchronizationIndexOffsetChanged(this, EventArgs.Empty);
			}
		}

		private void UpdateWaveformOffsets()
		{
		}

		private void RegisterEightRevolutionsRangeEvents()
		{
			_eightRevolutionsRange.MinChanged += OnEightRevolutionsRangeMinChanged;
			_eightRevolutionsRange.MaxChanged += OnEightRevolutionsRangeMaxChanged;
		}

		private void UnregisterEightRevolutionsRangeEvents()
		{
			_eightRevolutionsRange.MinChanged -= OnEightRevolutionsRangeMinChanged;
			_eightRevolutionsRange.MaxChanged -= OnEightRevolutionsRangeMaxChanged;
		}

		private void RegisterPlotModelEvents()
		{
			PlotModel.SeriesDimensionTypeChanged += OnPlotModelSeriesDimensionTypeChanged;
		}

		private void UnregisterPlotModelEvents()
		{
			PlotModel.SeriesDimensionTypeChanged -= OnPlotModelSeriesDimensionTypeChanged;
		}

		/// <summary>
		/// A Pole base dimension is shown with ordinal spacing; every other dimension type uses a
		/// linear scale.
		/// </summary>
		private void UpdateAxisDisplayScale(PlotModel plotModel)
		{
			AxisDisplayScale = plotModel.BaseDimensionType.Equals(SeriesDimensionType.Pole) ? AxisDisplayScale.Ordinal : AxisDisplayScale.Linear;
		}

		/// <summary>
		/// On a Duration axis the revolution count becomes a time. If no series yields a positive
		/// rotation speed, the default duration min is used instead. On other axes the configured
		/// min is converted with Unit, or returned unchanged when Unit is null.
		/// </summary>
		private float GetRangeMinValueForEightRevolutionsMode(float revolution)
		{
			if (Equals(SeriesDimensionType, SeriesDimensionType.Duration))
			{
				// Grouping by series means a series with several dimensions on this axis is
				// counted once. Only visible series that implement IDynamicDataSeries are kept.
				IEnumerable<IDynamicDataSeries> seriesCollection = (from valueDimension in ValueDimensions
																   where valueDimension.AxisSystemData.Active && !valueDimension.AxisSystemData.HasError
																   group valueDimension by valueDimension.SeriesDimension.Series into g
																   where g.Key.Visible == true
																   select g.Key).OfType<IDynamicDataSeries>();

				float durationMinValue;
				return !GetDurationValueFromRevolution(seriesCollection, revolution, out durationMinValue) ? GetDefaultDurationMinForEightRevolutions() : durationMinValue;
			}

			return Unit != null ? Unit.ConvertFromReference(_eightRevolutionsRange.Min) : _eightRevolutionsRange.Min;
		}

		/// <summary>
		/// Same as the min variant, using the max bound and the default duration max.
		/// </summary>
		private float GetRangeMaxValueForEightRevolutionsMode(float revolution)
		{
			if (Equals(SeriesDimensionType, SeriesDimensionType.Duration))
			{
				IEnumerable<IDynamicDataSeries> seriesCollection = (from valueDimension in ValueDimensions
																   where valueDimension.AxisSystemData.Active && !valueDimension.AxisSystemData.HasError
																   group valueDimension by valueDimension.SeriesDimension.Series into g
																   where g.Key.Visible == true
																   select g.Key).OfType<IDynamicDataSeries>();

				float durationMaxValue;
				return !GetDurationValueFromRevolution(seriesCollection, revolution, out durationMaxValue) ? GetDefaultDurationMaxForEightRevolutions() : durationMaxValue;
			}

			return Unit != null ? Unit.ConvertFromReference(_eightRevolutionsRange.Max) : _eightRevolutionsRange.Max;
		}

		/// <summary>
		/// Computes both bounds from a single series query. Each bound falls back on its own
		/// default, so one can be derived while the other is defaulted.
		/// </summary>
		private void GetRangeMinMaxValueForEightRevolutionsMode(float revolutionMin, float revolutionMax, out float durationMin, out float durationMax)
		{
			if (Equals(SeriesDimensionType, SeriesDimensionType.Duration))
			{
				IEnumerable<IDynamicDataSeries> seriesCollection = (from valueDimension in ValueDimensions
																   where valueDimension.AxisSystemData.Active && !valueDimension.AxisSystemData.HasError
																   group valueDimension by valueDimension.SeriesDimension.Series into g
																   where g.Key.Visible == true
																   select g.Key).OfType<IDynamicDataSeries>();
				
				if (!GetDurationValueFromRevolution(seriesCollection, revolutionMax, out durationMax))
				{
					durationMax = GetDefaultDurationMaxForEightRevolutions();
				}
				
				if (!GetDurationValueFromRevolution(seriesCollection, revolutionMin, out durationMin))
				{
					durationMin = GetDefaultDurationMinForEightRevolutions();
				}
				
				return;
			}

			if (Unit != null)
			{
				durationMin = Unit.ConvertFromReference(_eightRevolutionsRange.Min);
				durationMax = Unit.ConvertFromReference(_eightRevolutionsRange.Max);
				return;
			}

			durationMin = _eightRevolutionsRange.Min;
			durationMax = _eightRevolutionsRange.Max;
		}

		/// <summary>
		/// When some series has data but no Revolutions dimension, the upper end of the dimensions
		/// range is used. Otherwise the result is 0.
		/// </summary>
		private float GetDefaultDurationMaxForEightRevolutions()
		{
			float maxValue;
			if (PlotModel.DataSeries.Any(s => s.HasData && !s.IsDimensionAvailable(SeriesDimensionType.Revolutions)))
			{
				float min;
				GetDimensionsRange(out min, out maxValue);
			}
			else
			{
				maxValue = 0;
			}

			return maxValue;
		}

		/// <summary>
		/// Counterpart of the max default, taking the lower end of GetDimensionsRange or 0.
		/// </summary>
		private float GetDefaultDurationMinForEightRevolutions()
		{
			float minValue;
			if (PlotModel.DataSeries.Any(s => s.HasData && !s.IsDimensionAvailable(SeriesDimensionType.Revolutions)))
			{
				float max;
				GetDimensionsRange(out minValue, out max);
			}
			else
			{
				minValue = 0;
			}

			return minValue;
		}

		/// <summary>
		/// Does nothing unless at least one bound is in EightRevolutions mode. With both bounds in
		/// that mode, they are set together in one SetRange call. Otherwise only the affected bound
		/// is changed.
		/// </summary>
		private void CheckScaleModeAndSetRange()
		{
			float offset = WaveformXOffset;
			if (MaxScaleMode == ScaleMode.EightRevolutions && MinScaleMode == ScaleMode.EightRevolutions)
			{
				float durationMin;
				float durationMax;
				GetRangeMinMaxValueForEightRevolutionsMode(_eightRevolutionsRange.Min, _eightRevolutionsRange.Max, out durationMin, out durationMax);
				m_range.SetRange(durationMin + offset, durationMax + offset, true);
			}
			else
			{
				if (MaxScaleMode == ScaleMode.EightRevolutions)
				{
					m_range.Max = GetRangeMaxValueForEightRevolutionsMode(_eightRevolutionsRange.Max) + offset;
				}
				else if (MinScaleMode == ScaleMode.EightRevolutions)
				{
					m_range.Min = GetRangeMinValueForEightRevolutionsMode(_eightRevolutionsRange.Min) + offset;
				}
			}
		}
		
		/// <summary>
		/// Keeps the first positive speed found, then replaces it with any lower speed, so the
		/// result is the smallest speed seen. Example: 8 revolutions with series at 50 Hz and 25 Hz
		/// gives 8 / 25 = 0.32 s, converted with Unit when the axis unit is not seconds. It returns
		/// false if no speed is found or the final value is 0.
		/// </summary>
		private bool GetDurationValueFromRevolution(IEnumerable<IDynamicDataSeries> seriesCollection, float revolutionValue, out float durationValue)
		{
			float? seriesRotationSpeedMax = null;
			durationValue = 0;
			foreach (var curveSeries in seriesCollection)
			{
				if (curveSeries.HasRotationSpeed())
				{
					float seriesRotationSpeed = curveSeries.GetRotationSpeed(SystemUnitsProvider.Units.Hertz);
					if (seriesRotationSpeedMax == null && seriesRotationSpeed > 0)
					{
						seriesRotationSpeedMax = seriesRotationSpeed;
					}
					if (seriesRotationSpeedMax > seriesRotationSpeed)
					{
						seriesRotationSpeedMax = seriesRotationSpeed;
					}
				}
			}
			if (seriesRotationSpeedMax != null && Math.Abs(seriesRotationSpeedMax.Value) > 0)
			{
				durationValue = revolutionValue / seriesRotationSpeedMax.Value;
				if (!Unit.Equals(SystemUnitsProvider.Units.Second))
				{
					durationValue = Unit.ConvertFromReference(durationValue);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns at once when the axis has no dimensions. Single() throws if the dimensions
		/// belong to more than one plot model. Collects the adapters of curves in every axis system
		/// of that plot whose series belong to this axis's dimensions.
		/// </summary>
		private void UpdateDataLimitation(bool updateOnlyPoleDataLimitation = false)
		{
			IEnumerable<IDimension> dimensions = Dimensions;
			if (!dimensions.Any())
			{
				return;
			}

			PlotModel plotModel = dimensions.Select(d => d.AxisSystemData.AxisSystem.PlotModel).Distinct().Single();
			var series = plotModel.Series.Where(s => dimensions.Select(d => d.AxisSystemData.Series).Contains(s)).ToArray();
			var adapters = plotModel.AllAxisSystemElements.SelectMany(e => e.AxisSystems).SelectMany(a => a.Curves).Where(c => series.Contains(c.Series)).Select(c => c.SeriesAdapter);

			if (updateOnlyPoleDataLimitation)
			{
				adapters.ForEach(UpdatePoleDataLimitation);
			}
			else
				adapters.ForEach(UpdateDataLimitation);
		}

		private void UpdatePoleDataLimitation(CurveSeriesAdapter curveSeriesAdapter)
		{
			if (PlotModel.BaseDimensionType.Equals(SeriesDimensionType.Pole) && curveSeriesAdapter.Series[SeriesDimensionType.Pole] != null)
			{
				curveSeriesAdapter.SetLastValuesDataLimitation(SeriesDimensionType.Pole);
			}
		}

		/// <summary>
		/// With a Pole base only the pole limit is applied. With both modes Auto all limits are
		/// cleared. If one side is Auto, the other side must be Manual or EightRevolutions, and any
		/// other mode, including FullDisplayRange, throws. Eight-revolution limits use the fixed
		/// counts 0 and 8 on the Revolutions dimension, not the configurable range.
		/// </summary>
		private void UpdateDataLimitation(CurveSeriesAdapter curveSeriesAdapter)
		{
			if (PlotModel.BaseDimensionType.Equals(SeriesDimensionType.Pole))
			{
				UpdatePoleDataLimitation(curveSeriesAdapter);
				return;
			}
			if (MinScaleMode == ScaleMode.Auto && MaxScaleMode == ScaleMode.Auto)
			{
				curveSeriesAdapter.ClearDataLimitation();
				return;
			}
			if (MinScaleMode == ScaleMode.Auto)
			{
				switch (MaxScaleMode)
				{
					case ScaleMode.Manual:
						SeriesDimensionType rangeDimensionType = SeriesDimensionType;
						curveSeriesAdapter.SetElteToLimitation(rangeDimensionType, m_manualRange.Max, true);
						break;
					case ScaleMode.EightRevolutions:
						// Example: with a revolutions series already in TrackedTimeRevolution and
						// an offset of 0, the drawn data ends at revolution 8.
						float revolutionMaxValue = ConvertRevolutionValue(curveSeriesAdapter, 8, SystemUnitsProvider.Units.TrackedTimeRevolution);
						revolutionMaxValue += WaveformXOffset;
						curveSeriesAdapter.SetElteToLimitation(SeriesDimensionType.Revolutions, revolutionMaxValue, true);
						break;
					default:
						throw new InvalidOperationException($"X-Axis max scale mode '{MaxScaleMode}' not handled in 'UpdateDataLimitation'.");
				}
			}
			else if (MaxScaleMode == ScaleMode.Auto)
			{
				switch (MinScaleMode)
				{
					case ScaleMode.Manual:
						SeriesDimensionType rangeDimensionType = SeriesDimensionType;
						curveSeriesAdapter.SetMinDataLimitation(rangeDimensionType, m_manualRange.Min, true);
						break;
					case ScaleMode.EightRevolutions:
						float revolutionMinValue = ConvertRevolutionValue(curveSeriesAdapter, 0, SystemUnitsProvider.Units.TrackedTimeRevolution);
						revolutionMinValue += WaveformXOffset;
						curveSeriesAdapter.SetMinDataLimitation(SeriesDimensionType.Revolutions, revolutionMinValue, true);
						break;
					default:
						throw new InvalidOperationException($"X-Axis max scale mode '{MaxScaleMode}' not handled in 'UpdateDataLimitation'.");
				}
			}
			else
			{
				// With both sides limited, each side picks its own dimension: the axis dimension
				// for Manual and Revolutions for EightRevolutions. A mixed pair therefore limits
				// two different dimensions in one call.
				SeriesDimensionType minDimensionType;
				float minData;
				switch (MinScaleMode)
				{
					case ScaleMode.Manual:
						minDimensionType = SeriesDimensionType;
						minData = m_manualRange.Min;
						break;
					case ScaleMode.EightRevolutions:
						{
							minDimensionType = SeriesDimensionType.Revolutions;
							var revolutionMinValue = ConvertRevolutionValue(curveSeriesAdapter, 0, SystemUnitsProvider.Units.TrackedTimeRevolution);
							revolutionMinValue += WaveformXOffset;
							minData = revolutionMinValue;
							break;
						}
					default:
						throw new NotSupportedException($"X-Axis min scale mode '{MinScaleMode}' not handled.");
				}

				SeriesDimensionType maxDimensionType;
				float elteTo;
				switch (MaxScaleMode)
				{
					case ScaleMode.Manual:
						maxDimensionType = SeriesDimensionType;
						elteTo = m_manualRange.Max;
						break;
					case ScaleMode.EightRevolutions:
						{
							maxDimensionType = SeriesDimensionType.Revolutions;
							var revolutionMaxValue = ConvertRevolutionValue(curveSeriesAdapter, 8, SystemUnitsProvider.Units.TrackedTimeRevolution);
							revolutionMaxValue += WaveformXOffset;
							elteTo = revolutionMaxValue;
							break;
						}
					default:
						throw new NotSupportedException($"X-Axis max scale mode '{MaxScaleMode}' not handled.");
				}

				curveSeriesAdapter.SetDataLimitation(minDimensionType, maxDimensionType, minData, elteTo, true, true);
			}
		}

		/// <summary>
		/// Returns the value unchanged when the series' revolutions dimension already uses the
		/// given unit. Otherwise it converts the value to the reference unit and then into the
		/// series' own unit. The cast throws if that dimension is not float-valued.
		/// </summary>
		private static float ConvertRevolutionValue(CurveSeriesAdapter curveSeriesAdapter, float value, Unit unit)
		{
			var revolutionSeries = (ISeriesDimensionFloat)curveSeriesAdapter.Series[SeriesDimensionType.Revolutions];
			if (revolutionSeries.Unit.Equals(unit))
			{
				return value;
			}

			var valueInReference = unit.ConvertToReference(value);
			return revolutionSeries.ConvertValue(valueInReference, null);
		}

		/// <summary>
		/// Only changes to the Cartesian X dimension matter here. The display scale is refreshed
		/// from the sender before any scale modes are switched.
		/// </summary>
		private void OnPlotModelSeriesDimensionTypeChanged(PlotModel sender, SeriesDimensionTypeChangedEventArgs args)
		{
			if (args.AxisId == AxisId.CartesianX)
			{
				UpdateAxisDisplayScale(sender);

				if (PlotModel.BaseDimensionType.Equals(SeriesDimensionType.Pole))
				{
					// Switch to auto-ranging if eight-revolution mode is selected.
					if (MinScaleMode == ScaleMode.EightRevolutions)
					{
						MinScaleMode = ScaleMode.Auto;
					}
					if (MaxScaleMode == ScaleMode.EightRevolutions)
					{
						MaxScaleMode = ScaleMode.Auto;
					}
					// Data limits are rebuilt because the scale modes may just have changed to
					// Auto.
					UpdateDataLimitation();
				}
			}
		}

		/// <summary>
		/// Changes to the revolution range only matter while the matching bound uses
		/// EightRevolutions. Listeners are then notified so the plot redraws.
		/// </summary>
		private void OnEightRevolutionsRangeMinChanged(object sender, EventArgs args)
		{
			if (MinScaleMode != ScaleMode.EightRevolutions)
			{
				return;
			}

			m_range.Min = GetRangeMinValueForEightRevolutionsMode(_eightRevolutionsRange.Min);
			NotifyScaleChanged();
		}

		private void OnEightRevolutionsRangeMaxChanged(object sender, EventArgs args)
		{
			if (MaxScaleMode != ScaleMode.EightRevolutions)
			{
				return;
			}

			m_range.Max = GetRangeMaxValueForEightRevolutionsMode(_eightRevolutionsRange.Max);
			NotifyScaleChanged();
		}

		/// <summary>
		/// An error change adds or removes a series from the rotation-speed lookup, so
		/// eight-revolution bounds are recomputed.
		/// </summary>
		private void OnCurveHasErrorChanged(AxisSystemData sender, EventArgs args)
		{
			CheckScaleModeAndSetRange();
		}

		/// <summary>
		/// Hidden series are excluded from the rotation-speed lookup, so a visibility change can
		/// move eight-revolution bounds.
		/// </summary>
		private void OnSeriesVisibleStateChanged(IDataSeries sender, EventArgs args)
		{
			CheckScaleModeAndSetRange();
		}
	}
}
