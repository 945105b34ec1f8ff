namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2SilRelay : IMpc4g2RelayInputOwner
	{
	}
}
