using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public interface IXmcProcessingBlock : IConfigurationNode
	{
		IXmcCard Card { get; }
	}
}
