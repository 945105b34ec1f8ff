namespace ch.AlraBex.Lantaria.OpcServer.Configuration
{
	public enum PublishableType
	{
		Variables,
		Waveforms,
		Spectra,
		Orbits,
		SystemData
	}
}
