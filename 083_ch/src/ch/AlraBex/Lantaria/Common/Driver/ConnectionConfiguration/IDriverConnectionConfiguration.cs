namespace ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration
{
	public interface IDriverConnectionConfiguration
	{
	}
}
