namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public enum DynamicInputChannelCoupling
	{
		AC,
		DC
	}
}
