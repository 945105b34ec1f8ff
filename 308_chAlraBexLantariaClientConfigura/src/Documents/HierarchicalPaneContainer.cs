using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;

public class HierarchicalPaneContainer : ConfiguratorDocumentClientControl
{
	private readonly ParameterBasePane[] m_panes;

	public HierarchicalPaneContainer(ParameterBasePane[] panes)
	{
		m_panes = panes ?? new ParameterBasePane[0];
		AutoScroll = true;
		for (int i = m_panes.Length - 1; i >= 0; i--)
		{
			m_panes[i].Dock = DockStyle.Top;
			Controls.Add(m_panes[i]);
		}
	}

	public ParameterBasePane[] Panes => m_panes;

	public override string DocumentTypeKey => string.Join(";", m_panes.Select(p => p.GetType().FullName));

	public override IConfiguratorTreeNode Node
	{
		get
		{
			return base.Node;
		}
		set
		{
			base.Node = value;
			foreach (ParameterBasePane pane in m_panes)
			{
				pane.Node = value as IHierarchicalTreeNode;
			}
		}
	}

	public override void ApplyAccessRights()
	{
		foreach (ParameterBasePane pane in m_panes)
		{
			pane.ApplyAccessRights();
		}
	}

	public override void ClearErrors()
	{
		foreach (ParameterBasePane pane in m_panes)
		{
			pane.ClearErrors();
		}
	}

	public override void ClearAccessRights()
	{
		foreach (ParameterBasePane pane in m_panes)
		{
			pane.ClearAccessRights();
		}
	}
}
