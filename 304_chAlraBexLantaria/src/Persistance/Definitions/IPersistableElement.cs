namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public interface IPersistableElement<T> : IDefinedObject
	{
	}
}
