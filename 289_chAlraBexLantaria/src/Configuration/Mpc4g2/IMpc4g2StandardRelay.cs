namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2StandardRelay : IMpc4g2RelayInputOwner
	{
	}
}
