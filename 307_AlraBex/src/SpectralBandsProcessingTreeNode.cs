/*
 * Keeps a configurator tree node in step with a spectral bands processing object, with two kinds
 * of children: band aggregation extractions and composite band spectrum data entities. The
 * constructor builds child nodes for the objects already in the processing's collections. The two
 * actions from BuildActions add children either as new objects or as pasted ones. Each path adds
 * the configuration object to its collection before building the tree node, and all paths register
 * the node through a helper that sets Parent and raises NotifyChildAdded. RemoveChildNode undoes
 * only the tree registration and leaves the configuration collections as they are.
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
internal class SpectralBandsProcessingTreeNode : HierarchicalTreeNode<CmSpectralBandsProcessingGraphNode, CmSpectralBandsProcessing, HierarchicalTreeNode>
{
	/// <summary>
	/// Child nodes for band aggregation extractions; GetChildren lists these before the composite
	/// band spectrum nodes.
	/// </summary>
	private readonly List<BandAggregationExtractionTreeNode> m_bandAggregationExtractionTreeNodes;

	private readonly List<CompositeBandSpectrumDataEntityTreeNode> m_compositeBandSpectrumDataEntityTreeNodes;

	/// <summary>
	/// Returns 0, while the spectral lines processing node returns 1.
	/// </summary>
	public override int SortIndex => 0;

	public SpectralBandsProcessingTreeNode(CmSpectralBandsProcessingGraphNode graphNode, IConfiguratorTreeFactory factory)
		: base(graphNode, ConfigurationView.Hardware, factory)
	{
		// Both lists must exist before the loops below, because the creation helpers add to them.
		m_bandAggregationExtractionTreeNodes = new List<BandAggregationExtractionTreeNode>();
		m_compositeBandSpectrumDataEntityTreeNodes = new List<CompositeBandSpectrumDataEntityTreeNode>();
		// Composite entities are wrapped first and extractions second, so NotifyChildAdded fires
		// in that order, although GetChildren lists extractions first.
		foreach (CmCompositeBandSpectrumDataEntity compositeBandSpectrumDataEntity in graphNode.ConfigurationObject.CompositeBandSpectrumDataEntities)
		{
			CreateCompositeBandSpectrumDataEntityTreeNode(compositeBandSpectrumDataEntity, factory);
		}
		foreach (CmBandAggregationExtraction bandAggregationExtraction in graphNode.ConfigurationObject.BandAggregationExtractions)
		{
			CreateBandAggregationExtractionTreeNode(bandAggregationExtraction, factory);
		}
	}

	/// <summary>
	/// Only the two known child types are handled, and any other node is ignored without error. The
	/// matching node is dropped from its list, detached from this parent and reported removed, but
	/// its configuration object stays in the processing's collection.
	/// </summary>
	public override void RemoveChildNode(IHierarchicalTreeNode node)
	{
		if (node is BandAggregationExtractionTreeNode item)
		{
			m_bandAggregationExtractionTreeNodes.Remove(item);
			item.Parent = null;
			NotifyChildRemoved(item);
		}
		else if (node is CompositeBandSpectrumDataEntityTreeNode item2)
		{
			m_compositeBandSpectrumDataEntityTreeNodes.Remove(item2);
			item2.Parent = null;
			NotifyChildRemoved(item2);
		}
	}

	/// <summary>
	/// Returns a detached entity and does not add it to the processing. When defaultName is null or
	/// "", the entity's type name is used as the base, and ConfigurationAutoNaming derives the
	/// final name from the existing entities.
	/// </summary>
	public static CmCompositeBandSpectrumDataEntity CreateNewSpectrumConfigurationNode(CmSpectralBandsProcessing processing, string defaultName)
	{
		CmCompositeBandSpectrumDataEntity cmCompositeBandSpectrumDataEntity = new CmCompositeBandSpectrumDataEntity();
		if (string.IsNullOrEmpty(defaultName))
		{
			defaultName = cmCompositeBandSpectrumDataEntity.Type.Name;
		}
		cmCompositeBandSpectrumDataEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processing.CompositeBandSpectrumDataEntities, defaultName);
		return cmCompositeBandSpectrumDataEntity;
	}

	/// <summary>
	/// Works like CreateNewSpectrumConfigurationNode, but also fills in the three extraction
	/// sub-entities before returning. The result is still not added to the collection.
	/// </summary>
	public static CmBandAggregationExtraction CreateNewExtractionConfigurationNode(CmSpectralBandsProcessing processing, string defaultName)
	{
		CmBandAggregationExtraction cmBandAggregationExtraction = new CmBandAggregationExtraction();
		if (string.IsNullOrEmpty(defaultName))
		{
			defaultName = cmBandAggregationExtraction.Type.Name;
		}
		cmBandAggregationExtraction.Name = ConfigurationAutoNaming.GetCreatedObjectName(processing.BandAggregationExtractions, defaultName);
		CreateExtractionEntities(cmBandAggregationExtraction);
		return cmBandAggregationExtraction;
	}

	/// <summary>
	/// Cast is lazy, so a TChild that does not fit either child type only fails when the sequence
	/// is enumerated.
	/// </summary>
	protected override IEnumerable<TChild> GetChildren<TChild>()
	{
		return m_bandAggregationExtractionTreeNodes.Cast<TChild>().Concat(m_compositeBandSpectrumDataEntityTreeNodes.Cast<TChild>());
	}

	protected override Type[] GetPaneTypes()
	{
		return new Type[1] { typeof(CmSpectralBandsProcessingPane) };
	}

	/// <summary>
	/// Each action pairs a callback for a brand-new child with a callback for a pasted
	/// configuration node. The action Guids are parsed from string-table text, and new Guid throws
	/// if that text is not in Guid format.
	/// </summary>
	protected override IConfiguratorTreeNodeAction[] BuildActions()
	{
		return new IConfiguratorTreeNodeAction[2]
		{
			new NewChildTreeNodeAction(CmConfigurationNodeTypeProvider.BandAggregationExtraction, new Guid(StringTable.Get(27199)), CreateNodeFromNewBandAggregationExtraction, CreateNodeFromPastBandAggregationExtraction),
			new NewChildTreeNodeAction(CmConfigurationNodeTypeProvider.CompositeBandSpectrum, new Guid(StringTable.Get(27411)), CreateNodeFromNewCompositeBandSpectrumDataEntity, CreateNodeFromPastCompositeBandSpectrumDataEntity)
		};
	}

	private IConfiguratorTreeNode CreateNodeFromNewBandAggregationExtraction(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
	{
		// A null default name makes the naming fall back to the type name inside
		// CreateNewConfigurationNode.
		CmBandAggregationExtraction cmBandAggregationExtraction = BandAggregationExtractionTreeNode.CreateNewConfigurationNode(base.Object.BandAggregationExtractions, null);
		CreateExtractionEntities(cmBandAggregationExtraction);
		base.Object.BandAggregationExtractions.Add(cmBandAggregationExtraction);
		return CreateBandAggregationExtractionTreeNode(cmBandAggregationExtraction, factory);
	}

	/// <summary>
	/// Replaces any existing sub-entities with new ones. The aggregated frequency-line and
	/// aggregated scalar entities both get the AggregatedValue name, and the dominant basket entity
	/// gets the DominantBasket name.
	/// </summary>
	private static void CreateExtractionEntities(CmBandAggregationExtraction bandAggregationExtraction)
	{
		bandAggregationExtraction.AggregatedFrequencyLineDataEntity = new CmAggregatedFrequencyLineDataEntity
		{
			Name = CmConfigurationNodeTypeProvider.AggregatedValue.Name
		};
		bandAggregationExtraction.AggregatedScalarDataEntity = new CmAggregatedScalarDataEntity
		{
			Name = CmConfigurationNodeTypeProvider.AggregatedValue.Name
		};
		bandAggregationExtraction.DominantBasketScalarDataEntity = new CmDominantBasketScalarDataEntity
		{
			Name = CmConfigurationNodeTypeProvider.DominantBasket.Name
		};
	}

	private IConfiguratorTreeNode CreateNodeFromPastBandAggregationExtraction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		// A pasted node of any other type raises ArgumentException, and nothing is added.
		CmBandAggregationExtraction cmBandAggregationExtraction = configurationNode as CmBandAggregationExtraction;
		if (cmBandAggregationExtraction == null)
		{
			throw new ArgumentException(StringTable.Get(28215), StringTable.Get(27832));
		}
		// The band reference is rebound to a band of this processing before the extraction joins
		// the collection.
		CorrectExtractionBandReferece(cmBandAggregationExtraction);
		base.Object.BandAggregationExtractions.Add(cmBandAggregationExtraction);
		return CreateBandAggregationExtractionTreeNode(cmBandAggregationExtraction, factory);
	}

	private BandAggregationExtractionTreeNode CreateBandAggregationExtractionTreeNode(CmBandAggregationExtraction entity, IConfiguratorTreeFactory factory)
	{
		// ConfiguratorGraphFactory.GetNode receives a lambda that can build the graph node for
		// this entity.
		BandAggregationExtractionTreeNode treeNode = new BandAggregationExtractionTreeNode(ConfiguratorGraphFactory.GetNode(entity, (CmBandAggregationExtraction e) => new CmBandAggregationExtractionGraphNode(e)), factory);
		m_bandAggregationExtractionTreeNodes.Add(treeNode);
		// Parent is set before the notification so that listeners see an attached node.
		treeNode.Parent = this;
		NotifyChildAdded(treeNode);
		return treeNode;
	}

	private IConfiguratorTreeNode CreateNodeFromNewCompositeBandSpectrumDataEntity(NewChildTreeNodeAction sender, IWin32Window guiOwner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
	{
		CmCompositeBandSpectrumDataEntity cmCompositeBandSpectrumDataEntity = new CmCompositeBandSpectrumDataEntity();
		base.Object.CompositeBandSpectrumDataEntities.Add(cmCompositeBandSpectrumDataEntity);
		// The object is added to the collection before the sender is asked for a name for it.
		cmCompositeBandSpectrumDataEntity.Name = sender.GetCreatedObjectName(this);
		return CreateCompositeBandSpectrumDataEntityTreeNode(cmCompositeBandSpectrumDataEntity, factory);
	}

	/// <summary>
	/// Unlike the extraction paste path, no references are rewritten here.
	/// </summary>
	private IConfiguratorTreeNode CreateNodeFromPastCompositeBandSpectrumDataEntity(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
	{
		CmCompositeBandSpectrumDataEntity cmCompositeBandSpectrumDataEntity = configurationNode as CmCompositeBandSpectrumDataEntity;
		if (cmCompositeBandSpectrumDataEntity == null)
		{
			throw new ArgumentException(StringTable.Get(25517), StringTable.Get(25355));
		}
		base.Object.CompositeBandSpectrumDataEntities.Add(cmCompositeBandSpectrumDataEntity);
		return CreateCompositeBandSpectrumDataEntityTreeNode(cmCompositeBandSpectrumDataEntity, factory);
	}

	private CompositeBandSpectrumDataEntityTreeNode CreateCompositeBandSpectrumDataEntityTreeNode(CmCompositeBandSpectrumDataEntity entity, IConfiguratorTreeFactory factory)
	{
		CompositeBandSpectrumDataEntityTreeNode treeNode = new CompositeBandSpectrumDataEntityTreeNode(ConfiguratorGraphFactory.GetNode(entity, (CmCompositeBandSpectrumDataEntity e) => new CmCompositeBandSpectrumDataEntityGraphNode(e)), factory);
		m_compositeBandSpectrumDataEntityTreeNodes.Add(treeNode);
		treeNode.Parent = this;
		NotifyChildAdded(treeNode);
		return treeNode;
	}

	/// <summary>
	/// Leaves the band untouched when it is null. Otherwise it scans this processing's
	/// FrequencyBands, skipping the band already referenced. The first band with an equal Key, or
	/// with an equal range and equal UserId, replaces it. Both tests run on each band in list
	/// order, so an earlier range match wins over a later key match. For example, a pasted
	/// extraction whose band has key K is rebound to this processing's band with key K. If nothing
	/// matches, the reference is kept.
	/// </summary>
	private void CorrectExtractionBandReferece(CmBandAggregationExtraction extraction)
	{
		if (extraction.Band == null)
		{
			return;
		}
		foreach (CmBand item in base.Object.FrequencyBands.Where((CmBand band) => !object.Equals(extraction.Band, band)))
		{
			if (extraction.Band.Key.Equals(item.Key))
			{
				extraction.Band = item;
				break;
			}
			if (extraction.Band.RangeEquals(item) && extraction.Band.UserId == item.UserId)
			{
				extraction.Band = item;
				break;
			}
		}
	}
}
