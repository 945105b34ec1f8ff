namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public enum EdgeOfDetection
	{
		Rising,
		Falling
	}
}
