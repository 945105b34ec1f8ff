namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseConfigurationWriter : IConfigurationWriter
	{
	}
}
