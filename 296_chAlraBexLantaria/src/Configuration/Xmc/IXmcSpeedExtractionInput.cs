namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public interface IXmcSpeedExtractionInput
	{
	}
}
