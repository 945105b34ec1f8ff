namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public enum PersistanceScope
	{
		Undefined,
		Default
	}
}
