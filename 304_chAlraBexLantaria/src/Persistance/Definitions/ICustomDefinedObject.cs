namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public interface ICustomDefinedObject
	{
	}
}
