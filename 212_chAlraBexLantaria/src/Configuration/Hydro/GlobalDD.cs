namespace ch.AlraBex.Lantaria.Configuration.Hydro;

public static class GlobalDD
{
	public const string HydroBandwidthPropertyId = "Bandwidth";
	public const string HydroFluxProbeSlotId = "HydroFluxProbeSlot";
	public const string HydroFluxProbeSlotPropertyId = "FluxProbes";
	public const string HydroPointCountPropertyId = "PointCount";
	public const string IsHydroAirgapAverageGapMeasurementEnabledPropertyId = "IsAirgapAverageGapMeasurementEnabled";
	public const string IsHydroAirgapGapPerPoleMeasurementEnabledPropertyId = "IsAirgapGapPerPoleMeasurementEnabled";
	public const string IsHydroAirgapMaximumGapMeasurementEnabledPropertyId = "IsAirgapMaximumGapMeasurementEnabled";
	public const string IsHydroAirgapMinimumGapMeasurementEnabledPropertyId = "IsAirgapMinimumGapMeasurementEnabled";
	public const string IsHydroAirgapRotorCircularityMeasurementEnabledPropertyId = "IsAirgapRotorCircularityMeasurementEnabled";
	public const string IsHydroAirgapRotorEccentricityMeasurementEnabledPropertyId = "IsAirgapRotorEccentricityMeasurementEnabled";
	public const string IsHydroAirgapRotorEllipticityMeasurementEnabledPropertyId = "IsAirgapRotorEllipticityMeasurementEnabled";
	public const string IsHydroAirgapStatorCircularityMeasurementEnabledPropertyId = "IsAirgapStatorCircularityMeasurementEnabled";
	public const string IsHydroAirgapStatorEccentricityMeasurementEnabledPropertyId = "IsAirgapStatorEccentricityMeasurementEnabled";
	public const string IsHydroAirgapStatorEllipticityMeasurementEnabledPropertyId = "IsAirgapStatorEllipticityMeasurementEnabled";
	public const string IsHydroFluxAverageGapMeasurementEnabledPropertyId = "IsFluxAverageGapMeasurementEnabled";
	public const string IsHydroFluxCorrelationCoefficientMeasurementEnabledPropertyId = "IsFluxCorrelationCoefficientMeasurementEnabled";
	public const string IsHydroFluxGapPerPoleMeasurementEnabledPropertyId = "IsFluxGapPerPoleMeasurementEnabled";
	public const string IsHydroFluxMaximumCorrelationDistanceMeasurementEnabledPropertyId = "IsFluxMaximumCorrelationDistanceMeasurementEnabled";
	public const string IsHydroFluxMaximumGapMeasurementEnabledPropertyId = "IsFluxMaximumGapMeasurementEnabled";
	public const string IsHydroFluxMinimumGapMeasurementEnabledPropertyId = "IsFluxMinimumGapMeasurementEnabled";
	public const string IsHydroFluxTotalHarmonicDistortionMeasurementEnabledPropertyId = "IsFluxTotalHarmonicDistortionMeasurementEnabled";
	public const string ReferenceToNotchOffsetPropertyId = "ReferenceToNotchOffset";
	public const string TemporaryMachineComponentPropertyId = "MachineComponent";
}
