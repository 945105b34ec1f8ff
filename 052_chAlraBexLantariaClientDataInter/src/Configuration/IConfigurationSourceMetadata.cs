namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration
{
	public interface IConfigurationSourceMetadata
	{
	}
}
