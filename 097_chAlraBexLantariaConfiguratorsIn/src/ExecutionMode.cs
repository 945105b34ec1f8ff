namespace ch.AlraBex.Lantaria.Configurators.Infrastructure
{
	public enum ExecutionMode
	{
	}
}
