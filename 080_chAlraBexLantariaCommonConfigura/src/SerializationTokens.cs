namespace ch.AlraBex.Lantaria.Common.Configuration;

public static class SerializationTokens
{
	public const string HydroMachineryLayer = "HydroMachineryLayer";

	public const string HydroMachineryFluxProbe = "HydroMachineryFluxProbe";
}
