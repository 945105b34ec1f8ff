namespace ch.AlraBex.Lantaria.Configuration.Hydro;

public static class HydroResourceHelper
{
	public const string FluxProbeTypeId = "Hydro.FluxProbe";
	public const string GeneratorProcessingBlockTypeId = "Hydro.GeneratorProcessingBlock";
	public const string HydroFixedLimitAlarmTypeId = "Hydro.HydroFixedLimitAlarm";
	public const string HydroFluxShapeTypeId = "Hydro.HydroFluxShape";
	public const string HydroGeneratorTypeId = "Hydro.HydroGenerator";
	public const string HydroPoleGapGroupFixedLimitAlarmTypeId = "Hydro.HydroPoleGapGroupFixedLimitAlarm";
	public const string HydroPolesGapsGroupTypeId = "Hydro.HydroPolesGapsGroup";
	public const string HydroResourceProviderId = "hydro";
	public const string HydroRotorShapeTypeId = "Hydro.HydroRotorShape";
	public const string HydroShapeTypeId = "Hydro.HydroShape";
	public const string HydroWaveformDataEntityTypeId = "Hydro.HydroWaveformDataEntity";
	public const string LayerTypeId = "Hydro.Layer";
	public const string MachineryFluxProbeTypeId = "Hydro.MachineryFluxProbe";
	public const string MachineryLayerTypeId = "Hydro.MachineryLayer";
	public const string PoleDataEntityTypeId = "Hydro.PoleDataEntity";
	public const string PoleGapGroupPoleDataEntityTypeId = "Hydro.PoleGapGroupPoleDataEntity";
	public const string ProbeBaseTypeId = "Hydro.ProbeBase";
	public const string ProbeTypeId = "Hydro.Probe";
	public const string RotorDataEntityTypeId = "Hydro.RotorDataEntity";
	public const string ScalarDataEntityTypeId = "Hydro.ScalarDataEntity";
	public const string VectorDataEntityTypeId = "Hydro.VectorDataEntity";
}
