/*
 * Builds the hardware-view tree node for a layer, whose children are probe nodes, data entity
 * nodes and one pole gap group node, listed in that order. Probe nodes are kept in step with the
 * model's Probes list: creating, pasting and removing probes all change both, and each change
 * renumbers unnamed probes. Data entity nodes only mirror the model; removing them, or adding the
 * flux-layer subset later, touches the tree alone. The node offers one action, which creates a new
 * probe or pastes one.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes.DataEntities;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.TreeNodes;

internal class HydroLayerTreeNode : HierarchicalTreeNode<HydroLayerGraphNode, OldHydroLayer, HydroProcessingBlockTreeNode>
{
    /// <summary>
    /// Probe child nodes in the same order as Object.Probes.
    /// </summary>
    private readonly List<HydroProbeTreeNode> m_probeNodes;
    /// <summary>
    /// Data entity child nodes; flux-layer entries can be added or removed after construction.
    /// </summary>
    private readonly List<IHierarchicalTreeNode> m_dataEntities;
    private HydroPoleGapGroupTreeNode m_poleGapGroupNode;

    public override int SortIndex => GraphNode.ConfigurationObject.SortIndex;

    public HydroLayerTreeNode(HydroLayerGraphNode hydroLayerGraphNode, IConfiguratorTreeFactory factory)
        : base(hydroLayerGraphNode, ConfigurationView.Hardware, factory)
    {
        m_probeNodes = new List<HydroProbeTreeNode>(GraphNode.ConfigurationObject.Probes.Count);
        m_dataEntities = new List<IHierarchicalTreeNode>(GraphNode.ConfigurationObject.HydroDataEntities.Count);

        // This runs before any probe node exists, so it only fills in default names on the model;
        // the notify loop has nothing to visit yet.
        UpdateChildrenNames();
        // Create the HydroProbeTreeNodes based on the model
        foreach (var hydroProbe in GraphNode.ConfigurationObject.Probes)
        {
            CreateProbeTreeNode(hydroProbe, factory);
        }

        // Create the HydroDataEntityTreeNode based on the model
        foreach (var hydroDataEntity in GraphNode.ConfigurationObject.HydroDataEntities)
        {
            CreateDataEntityTreeNode(hydroDataEntity);
        }
        CreatePoleGapGroupTreeNode(GraphNode.ConfigurationObject.PoleGapGroup);
    }

    /// <summary>
    /// Creates nodes for the model's data entities whose MeasurementIdentifier is in
    /// LayerFluxMeasurementsId; this is the counterpart of RemoveHydroFluxLayerDataEntities.
    /// </summary>
    public void AddHydroFluxLayerDataEntities()
    {
        var fluxDataEntities = GraphNode.ConfigurationObject.HydroDataEntities.Where(de => HydroGlobalProvider.LayerFluxMeasurementsId.Contains(de.MeasurementIdentifier));
        foreach (var hydroDataEntity in fluxDataEntities)
        {
            CreateDataEntityTreeNode(hydroDataEntity);
        }
    }

    public void RemoveHydroFluxLayerDataEntities()
    {
        // ToList takes a snapshot first, because RemoveChildNode removes items from m_dataEntities
        // during the loop, and enumerating the live list would throw.
        var nodesToRemove = m_dataEntities.Where(de => de.Object is HydroDataEntity hde && HydroGlobalProvider.LayerFluxMeasurementsId.Contains(hde.MeasurementIdentifier)).ToList();
        foreach (var node in nodesToRemove)
        {
            RemoveChildNode(node);
        }
    }

    /// <summary>
    /// Probe nodes are removed from the tree and from the model, then the remaining probes are
    /// renamed; data entity nodes are removed from the tree only. Any other node type, such as the
    /// pole gap group, is ignored.
    /// </summary>
    public override void RemoveChildNode(IHierarchicalTreeNode node)
    {
        if (node is HydroProbeTreeNode hydroProbeTreeNode)
        {
            m_probeNodes.Remove(hydroProbeTreeNode);
            hydroProbeTreeNode.Parent = null;
            NotifyChildRemoved(hydroProbeTreeNode);

            // Keep the model updated
            Object.Probes.Remove(hydroProbeTreeNode.Object);
            // Remaining probes keep the names they already have; only those with an empty name are
            // filled in, and every probe node is told to refresh its shown name.
            UpdateChildrenNames();
        }
        if (node is HydroDataEntityTreeNode dataEntityTreeNode)
        {
            m_dataEntities.Remove(dataEntityTreeNode);
            dataEntityTreeNode.Parent = null;
            NotifyChildRemoved(dataEntityTreeNode);
        }
    }

    protected override IConfiguratorTreeNodeAction[] BuildActions()
    {
        // A single action for the probe node type: CreateNewProbe handles a new probe and
        // PasteNewProbe handles a pasted one.
        return
        [
            new NewChildTreeNodeAction(
                HydroConfigurationNodeTypeProvider.Probe,
                new (Properties.Resources.HydroProbeActionDescriptionName),
                CreateNewProbe,
                PasteNewProbe)
        ];
    }

    protected override IEnumerable<T> GetChildren<T>()
    {
        // Order is probes, then data entities, then the group node if it matches T.
        var list = m_probeNodes.Concat(m_dataEntities).OfType<T>().ToList();
        if (m_poleGapGroupNode is T t)
        {
            list.Add(t);
        }
        return list;
    }

    protected override Type[] GetPaneTypes()
    {
        return
        [
            typeof(HydroLayerPane)
        ];
    }

    private IConfiguratorTreeNode CreateProbeTreeNode(OldHydroProbe hydroProbe, IConfiguratorTreeFactory factory)
    {
        // The graph node comes from ConfiguratorGraphFactory.GetNode, with a lambda that creates a
        // HydroProbeGraphNode when needed. The passed factory is used here, whereas data entities
        // go through ConfiguratorTreeFactory.Instance.
        var node = new HydroProbeTreeNode(ConfiguratorGraphFactory.GetNode(hydroProbe, e => new HydroProbeGraphNode(e)), factory);
        m_probeNodes.Add(node);

        // Parent is set before the notification, so listeners see the node already attached.
        node.Parent = this;
        NotifyChildAdded(node);
        return node;
    }

    private void CreateDataEntityTreeNode(HydroDataEntity hydroDataEntity)
    {
        var node = ConfiguratorTreeFactory.Instance.BuildHierarchicalNode(hydroDataEntity, ConfigurationView.Hardware, useDefault: true) as HierarchicalTreeNode;
        m_dataEntities.Add(node);
        NotifyChildAdded(node);
    }

    private void CreatePoleGapGroupTreeNode(HydroPoleGapGroup poleGapGroup)
    {
        m_poleGapGroupNode = ConfiguratorTreeFactory.Instance.BuildHierarchicalNode(poleGapGroup, ConfigurationView.Hardware, useDefault: true) as HydroPoleGapGroupTreeNode;
        NotifyChildAdded(m_poleGapGroupNode);
    }

    private void UpdateChildrenNames()
    {
        // The counter moves forward for every probe, named or not, so a default name reflects the
        // probe's position: with probes ["A", "", ""], the second gets ProbeFormat with 2 and the
        // third with 3.
        var counter = 1;
        foreach (var probe in Object.Probes)
        {
            // Only set a default name is no name has been set
            if (probe.ConfiguratorName == string.Empty)
            {
                // init based on children index
                probe.ConfiguratorName = string.Format(Properties.Resources.ProbeFormat, counter);
            }
            counter++;
        }
        foreach (var probeNode in m_probeNodes)
        {
            probeNode.NotifyNameUpdated();
        }
    }

    private IConfiguratorTreeNode CreateNewProbe(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
    {
        // The new probe is sized from the processing block's pole count and added to the model
        // before renaming, so it gets the default name for its position. Name is then set
        // separately from ConfiguratorName.
        var newHydroProbe = new OldHydroProbe(Object.ProcessingBlock.PoleCount);
        Object.Probes.Add(newHydroProbe);

        UpdateChildrenNames();
        newHydroProbe.Name = Properties.Resources.DefaultPoleName;
        return CreateProbeTreeNode(newHydroProbe, factory);
    }

    private IConfiguratorTreeNode PasteNewProbe(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode,IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
    {
        // Anything other than an OldHydroProbe raises ArgumentException; the given object itself
        // is added to the model's Probes.
        var newHydroProbe = configurationNode as OldHydroProbe ?? throw new ArgumentException(@"can't paste the probe to the layer, expected a HydroProbe!", nameof(configurationNode));
        Object.Probes.Add(newHydroProbe);

        UpdateChildrenNames();

        return CreateProbeTreeNode(newHydroProbe, factory);
    }
}
