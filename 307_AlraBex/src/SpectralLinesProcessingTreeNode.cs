/*
 * Keeps a configurator tree node in step with a spectral lines processing object, whose only
 * children are composite line spectrum data entities. The constructor wraps each entity already in
 * the processing's collection, and the single action adds new or pasted entities. Each path adds
 * the entity to the collection before a shared helper builds the tree node, sets its Parent and
 * raises NotifyChildAdded. RemoveChildNode only detaches the tree node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Common.Configuration;
internal class SpectralLinesProcessingTreeNode : HierarchicalTreeNode<CmSpectralLinesProcessingGraphNode, CmSpectralLinesProcessing, HierarchicalTreeNode>
{
	/// <summary>
	/// Child nodes, filled by the constructor and both action paths, and cleared one at a time by
	/// RemoveChildNode.
	/// </summary>
	private readonly List<CompositeLineSpectrumDataEntityTreeNode> m_compositeLineSpectrumDataEntityTreeNodes;

	/// <summary>
	/// Returns 1, one more than the spectral bands processing node.
	/// </summary>
	public override int SortIndex => 1;

	public SpectralLinesProcessingTreeNode(CmSpectralLinesProcessingGraphNode graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, ConfigurationView.Hardware, factory)
	{
		m_compositeLineSpectrumDataEntityTreeNodes = new List<CompositeLineSpectrumDataEntityTreeNode>();
		foreach (CmCompositeLineSpectrumDataEntity compositeLineSpectrumDataEntity in graphNode.ConfigurationObject.CompositeLineSpectrumDataEntities)
		{
			CreateCompositeLineSpectrumDataEntityTreeNode(compositeLineSpectrumDataEntity, factory);
		}
	}

	/// <summary>
	/// Nodes of any other type are ignored. The entity stays in the processing's collection; only
	/// the tree link and the list entry go.
	/// </summary>
	public override void RemoveChildNode(IHierarchicalTreeNode node)
	{
		if (node is CompositeLineSpectrumDataEntityTreeNode treeNode)
		{
			m_compositeLineSpectrumDataEntityTreeNodes.Remove(treeNode);
			treeNode.Parent = null;
			NotifyChildRemoved(treeNode);
		}
	}

	/// <summary>
	/// Returns an unattached entity. A null or "" defaultName falls back to the entity's type name,
	/// and ConfigurationAutoNaming derives the final name from the existing entities.
	/// </summary>
	public static CmCompositeLineSpectrumDataEntity CreateNewConfigurationNode(CmSpectralLinesProcessing processing, string defaultName)
	{
		CmCompositeLineSpectrumDataEntity cmCompositeLineSpectrumDataEntity = new CmCompositeLineSpectrumDataEntity();
		if (string.IsNullOrEmpty(defaultName))
		{
			defaultName = cmCompositeLineSpectrumDataEntity.Type.Name;
		}
		cmCompositeLineSpectrumDataEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processing.CompositeLineSpectrumDataEntities, defaultName);
		return cmCompositeLineSpectrumDataEntity;
	}

	protected override IEnumerable<TChild> GetChildren<TChild>()
	{
		return m_compositeLineSpectrumDataEntityTreeNodes.Cast<TChild>();
	}

	protected override Type[] GetPaneTypes()
	{
		return new Type[1] { typeof(CmSpectralLinesProcessingPane) };
	}

	/// <summary>
	/// The action Guid is parsed from string-table text and throws if that text is not a valid
	/// Guid.
	/// </summary>
	protected override IConfiguratorTreeNodeAction[] BuildActions()
	{
		return new IConfiguratorTreeNodeAction[1]
		{
			new NewChildTreeNodeAction(CmConfigurationNodeTypeProvider.CompositeLineSpectrum, new Guid(StringTable.Get(27610)), CreateNodeFromNewCompositeLineSpectrumDataEntity, CreateNodeFromPastCompositeLineSpectrumDataEntity)
		};
	}

	private IConfiguratorTreeNode CreateNodeFromNewCompositeLineSpectrumDataEntity(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
	{
		CmCompositeLineSpectrumDataEntity cmCompositeLineSpectrumDataEntity = new CmCompositeLineSpectrumDataEntity();
		// The entity joins the collection before the sender is asked for its name.
		base.Object.CompositeLineSpectrumDataEntities.Add(cmCompositeLineSpectrumDataEntity);
		cmCompositeLineSpectrumDataEntity.Name = sender.GetCreatedObjectName(this);
		return CreateCompositeLineSpectrumDataEntityTreeNode(cmCompositeLineSpectrumDataEntity, factory);
	}

	private IConfiguratorTreeNode CreateNodeFromPastCompositeLineSpectrumDataEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		// A pasted node of any other type raises ArgumentException, and the collection stays
		// unchanged.
		CmCompositeLineSpectrumDataEntity cmCompositeLineSpectrumDataEntity = configurationNode as CmCompositeLineSpectrumDataEntity;
		if (cmCompositeLineSpectrumDataEntity == null)
		{
			throw new ArgumentException(StringTable.Get(26661), StringTable.Get(26959));
		}
		base.Object.CompositeLineSpectrumDataEntities.Add(cmCompositeLineSpectrumDataEntity);
		return CreateCompositeLineSpectrumDataEntityTreeNode(cmCompositeLineSpectrumDataEntity, factory);
	}

	private CompositeLineSpectrumDataEntityTreeNode CreateCompositeLineSpectrumDataEntityTreeNode(CmCompositeLineSpectrumDataEntity entity, IConfiguratorTreeFactory factory)
	{
		// ConfiguratorGraphFactory.GetNode is given a lambda that can build the graph node. Parent
		// is set before NotifyChildAdded so that listeners see an attached child.
		CompositeLineSpectrumDataEntityTreeNode treeNode = new CompositeLineSpectrumDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(entity, (CmCompositeLineSpectrumDataEntity e) => new CmCompositeLineSpectrumDataEntityGraphNode(e)), factory);
		m_compositeLineSpectrumDataEntityTreeNodes.Add(treeNode);
		treeNode.Parent = this;
		NotifyChildAdded(treeNode);
		return treeNode;
	}
}
