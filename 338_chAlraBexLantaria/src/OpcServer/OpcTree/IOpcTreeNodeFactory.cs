using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.OpcServer.Configuration;

namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
	public interface IOpcTreeNodeFactory
	{
		int Priority { get; }

		bool IsSupported(PublishedViewConfiguration view, IConfigurationNode configurationNode);

		OpcTreeNode CreateOpcTreeNode(PublishedViewConfiguration view, IConfigurationNode configurationNode, OpcTreeNode parentNode, OpcServerConfiguration opcServerConfiguration);
	}
}
