/*
 * Holds the amplitude and frequency readings of a frequency-line series and keeps them in step
 * with two measurement dimensions. The constructor checks both dimensions, subscribes to five
 * change events on each, and only then calls the base Initialize. HandleValueChanged reads both
 * values at one shared index into the cached properties, which GetValue and TryGetValueInfos
 * return. Each dimension event asks the base class to refresh values, and unit, rectifier and
 * display-range changes are also passed on with the dimension that raised them. Dispose removes
 * the subscriptions that the constructor added.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class FrequencyLineSingleDataPlotMeasurements : SingleDataPlotMeasurements
{
	/// <summary>
	/// Stays at the default 0 until HandleValueChanged assigns it, and only this class can set it.
	/// </summary>
	public float AmplitudeValue { get; private set; }

	public SingleDataPlotMeasurementDimension AmplitudeDimension { get; }

	public float FrequencyValue { get; private set; }

	public SingleDataPlotMeasurementDimension FrequencyDimension { get; }

	/// <summary>
	/// Builds a new two-element array on every read, with amplitude first and frequency second.
	/// </summary>
	public override IEnumerable<SingleDataPlotMeasurementDimension> PlotMeasurementDimensions => new SingleDataPlotMeasurementDimension[2] { AmplitudeDimension, FrequencyDimension };

	public FrequencyLineSingleDataPlotMeasurements(IFrequencyLineSeries frequencyLineSeries, SingleDataPlotMeasurementDimension amplitudeMeasurementDimension, SingleDataPlotMeasurementDimension frequencyMeasurementDimension, DateTime? currentDisplayDateTime)
		: base(frequencyLineSeries, currentDisplayDateTime)
	{
		// These checks run before assignment because the registration calls below use both
		// dimensions.
		if (amplitudeMeasurementDimension == null)
			throw new ArgumentNullException("amplitudeMeasurementDimension");
		if (frequencyMeasurementDimension == null)
			throw new ArgumentNullException("frequencyMeasurementDimension");
		AmplitudeDimension = amplitudeMeasurementDimension;
		FrequencyDimension = frequencyMeasurementDimension;
		RegisterAmplitudeMeasurementDimensionEvents();
		RegisterFrequencyMeasurementDimensionEvents();
		// Runs last, after both dimension properties are assigned, because the members of this
		// class read them.
		Initialize();
	}

	/// <summary>
	/// Unsupported types throw NotSupportedException here, while TryGetValueInfos returns false for
	/// them.
	/// </summary>
	public override float GetValue(MeasurementDataType measurementDataType)
	{
		return measurementDataType switch
		{
			MeasurementDataType.Amplitude => AmplitudeValue, 
			MeasurementDataType.Frequency => FrequencyValue, 
			_ => throw new NotSupportedException($"Unsupported measurement data type {measurementDataType}"), 
		};
	}

	public override bool TryGetValueInfos(MeasurementDataType measurementDataType, out float value, out PhysicalQuantityInfo? physicalQuantityInfo)
	{
		// An unsupported type returns false and leaves these sentinels, float.MinValue and null,
		// in place.
		value = float.MinValue;
		physicalQuantityInfo = null;
		switch (measurementDataType)
		{
		case MeasurementDataType.Amplitude:
			value = AmplitudeValue;
			physicalQuantityInfo = AmplitudeDimension.PhysicalQuantityInfo;
			return true;
		case MeasurementDataType.Frequency:
			value = FrequencyValue;
			physicalQuantityInfo = FrequencyDimension.PhysicalQuantityInfo;
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Unsubscribing removes this instance from the dimensions' handler lists, so their events no
	/// longer reach a disposed object.
	/// </summary>
	public override void Dispose()
	{
		base.Dispose();
		UnregisterAmplitudeMeasurementDimensionEvents();
		UnregisterFrequencyMeasurementDimensionEvents();
	}

	/// <summary>
	/// Both values come from the same index, so the amplitude and frequency pair stays consistent.
	/// Each call passes its own dimension's IsInFullDisplayRange flag and turns off slow-roll
	/// compensation.
	/// </summary>
	protected override void HandleValueChanged(double index)
	{
		AmplitudeValue = GetValue(AmplitudeDimension, AmplitudeDimension.PhysicalQuantityInfo.IsInFullDisplayRange, index, supportsSlowRollCompensation: false);
		FrequencyValue = GetValue(FrequencyDimension, FrequencyDimension.PhysicalQuantityInfo.IsInFullDisplayRange, index, supportsSlowRollCompensation: false);
	}

	/// <summary>
	/// Both dimensions share the same handlers, and a handler that takes a dimension parameter
	/// learns from it which one changed.
	/// </summary>
	private void RegisterAmplitudeMeasurementDimensionEvents()
	{
		AmplitudeDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
		AmplitudeDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
		AmplitudeDimension.BaseLineModeChanged += OnBaseLineModeChanged;
		AmplitudeDimension.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
		AmplitudeDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged += OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
	}

	/// <summary>
	/// Must remove exactly the five handlers added in RegisterAmplitudeMeasurementDimensionEvents,
	/// or the dimension keeps a reference to this object.
	/// </summary>
	private void UnregisterAmplitudeMeasurementDimensionEvents()
	{
		AmplitudeDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
		AmplitudeDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
		AmplitudeDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
		AmplitudeDimension.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
		AmplitudeDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -= OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
	}

	private void RegisterFrequencyMeasurementDimensionEvents()
	{
		FrequencyDimension.UnitChanged += OnMeasurementDimensionUnitChanged;
		FrequencyDimension.RectifierChanged += OnMeasurementDimensionRectifierChanged;
		FrequencyDimension.BaseLineModeChanged += OnBaseLineModeChanged;
		FrequencyDimension.ApplySlowRollCompensationChanged += OnApplySlowRollCompensationChanged;
		FrequencyDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged += OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
	}

	private void UnregisterFrequencyMeasurementDimensionEvents()
	{
		FrequencyDimension.UnitChanged -= OnMeasurementDimensionUnitChanged;
		FrequencyDimension.RectifierChanged -= OnMeasurementDimensionRectifierChanged;
		FrequencyDimension.BaseLineModeChanged -= OnBaseLineModeChanged;
		FrequencyDimension.ApplySlowRollCompensationChanged -= OnApplySlowRollCompensationChanged;
		FrequencyDimension.PhysicalQuantityInfoIsInFullDisplayRangeChanged -= OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged;
	}

	/// <summary>
	/// Asks for a refresh before raising the notification, passing along the dimension that
	/// changed.
	/// </summary>
	private void OnMeasurementDimensionUnitChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
	{
		RefreshValues();
		NotifyPlotMeasurementDimensionUnitChanged(singleDataPlotMeasurementDimension, eventArgs);
	}

	private void OnMeasurementDimensionRectifierChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
	{
		RefreshValues();
		NotifyPlotMeasurementDimensionRectifierChanged(singleDataPlotMeasurementDimension, eventArgs);
	}

	/// <summary>
	/// Baseline-mode changes, like slow-roll changes, only trigger a refresh and raise no
	/// notification.
	/// </summary>
	private void OnBaseLineModeChanged(object? sender, EventArgs e)
	{
		RefreshValues();
	}

	private void OnApplySlowRollCompensationChanged(object? sender, EventArgs e)
	{
		RefreshValues();
	}

	/// <summary>
	/// Refreshes first, then passes the display-range change on together with its dimension.
	/// </summary>
	private void OnMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(SingleDataPlotMeasurementDimension singleDataPlotMeasurementDimension, EventArgs eventArgs)
	{
		RefreshValues();
		NotifyPlotMeasurementDimensionPhysicalQuantityInfoIsInFullDisplayRangeChanged(singleDataPlotMeasurementDimension, eventArgs);
	}
}
