using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;

public abstract class ConfiguratorDocumentClientControl : UserControl
{
	private IConfiguratorTreeNode m_node;

	public abstract string DocumentTypeKey { get; }

	public virtual IConfiguratorTreeNode Node
	{
		get
		{
			return m_node;
		}
		set
		{
			m_node = value;
		}
	}

	public virtual void ApplyAccessRights()
	{
	}

	public virtual void ClearAccessRights()
	{
	}

	public virtual void ClearErrors()
	{
	}
}
