namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDatabaseConfigurationAccess : IConfigurationAccess, IDisposable
	{
		new IDatabaseConfigurationReader GetReader();

		new IDatabaseConfigurationWriter GetWriter();
	}
}
