namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdConfigurationAccess : IConfigurationAccess, IHdAccess
	{
	}
}
