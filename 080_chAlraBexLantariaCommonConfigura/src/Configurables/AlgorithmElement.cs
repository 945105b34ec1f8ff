namespace ch.AlraBex.Lantaria.Common.Configuration.Configurables
{
	public abstract class AlgorithmElement
	{
	}
}
