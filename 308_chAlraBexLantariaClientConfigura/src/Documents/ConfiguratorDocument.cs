using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using Nevron.UI.WinForm.Docking;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;

public class ConfiguratorDocument : NUIDocument
{
	public ConfiguratorDocument(ConfiguratorDocumentClientControl client)
		: base(string.Empty, -1, client)
	{
		Client = client;
	}

	public new ConfiguratorDocumentClientControl Client { get; }

	public bool IsSticky { get; set; }

	public string DocumentTypeKey => Client.DocumentTypeKey;

	public IConfiguratorTreeNode Node
	{
		get
		{
			return Client.Node;
		}
		set
		{
			Client.Node = value;
			Text = value?.Name ?? string.Empty;
		}
	}
}
