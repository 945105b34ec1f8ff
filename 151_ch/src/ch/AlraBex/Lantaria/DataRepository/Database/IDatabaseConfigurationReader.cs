namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseConfigurationReader : IConfigurationReader
	{
	}
}
