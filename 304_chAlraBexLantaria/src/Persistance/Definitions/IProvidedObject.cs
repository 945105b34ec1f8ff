namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public interface IProvidedObject : IDefinitionCapableObject
	{
	}
}
