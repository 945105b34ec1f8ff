/*
 * Tree node for one Xmsi module that owns four fixed group nodes: communication interfaces,
 * logical functions, outputs and constants. The constructor builds all four from the same graph
 * node. Their visibility follows the module's RedundancyEnabled flag: GetChildren returns none
 * while the flag is set, and the redundancy event handler reports the four groups as removed or
 * added when it changes.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms
{
	/// <summary>
	/// Defines a <see cref="IConfiguratorTreeNode"/> for an Xmsi Module
	/// </summary>
	internal class DmsXmsiModuleTreeNode : HierarchicalTreeNode<DmsXmsiModuleGraphNode, DmsXmsiModule, HierarchicalTreeNode>, IDmsXmsiModuleTreeNode
	{
		private readonly DmsXmsiModuleGraphNode m_graphNode;
		private readonly DmsXmsiLogicalFunctionsTreeNode m_logicalFunctionsNode;
		private readonly DmsXmsiOutputsTreeNode m_outputsNode;
		private readonly DmsXmsiCommunicationInterfacesNode m_fieldbusPortsNode;
		private readonly DmsXmsiConstantsGroupTreeNode m_constantsNode;

		/// <summary>
		/// Module nodes sort by the module's NodeId rather than by a fixed value.
		/// </summary>
		public override int SortIndex => Object.NodeId;

		public DmsXmsiModuleTreeNode(DmsXmsiModuleGraphNode graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.Hardware, factory)
		{
			m_graphNode = graphNode;
			// Subscribed before the group nodes are built; the handler only reports the existing
			// groups and never rebuilds them.
			m_graphNode.RedundancyStateChanged += OnRedundancyStateChanged;

			m_logicalFunctionsNode = new DmsXmsiLogicalFunctionsTreeNode(m_graphNode, factory) { Parent = this };
			m_outputsNode = new DmsXmsiOutputsTreeNode(m_graphNode, factory) { Parent = this };
			m_fieldbusPortsNode = new DmsXmsiCommunicationInterfacesNode(m_graphNode, factory) { Parent = this };
			m_constantsNode = new DmsXmsiConstantsGroupTreeNode(m_graphNode, factory) { Parent = this };
		}

		protected override Type[] GetPaneTypes()
		{
			return new[] { typeof(DmsXmsiModulePane) };
		}

		protected override IEnumerable<TChild> GetChildren<TChild>()
		{
			// With redundancy enabled the groups stay built but are hidden behind an empty array;
			// otherwise they are listed in the order below.
			if (m_graphNode.ConfigurationObject.RedundancyEnabled)
			{
				return new TChild[0];
			}
			else
			{
				return new TChild[] { (TChild)(object)m_fieldbusPortsNode, (TChild)(object)m_logicalFunctionsNode, (TChild)(object)m_outputsNode, (TChild)(object)m_constantsNode };
			}
		}

		protected override IConfiguratorTreeNodeAction[] BuildActions()
		{
			return base.BuildActions();
		}

		/// <summary>
		/// When args.Data is true, redundancy is now on and all four groups are reported as
		/// removed; when false, they are reported as added again. The same four instances are
		/// reused each time.
		/// </summary>
		private void OnRedundancyStateChanged(DmsXmsiModuleGraphNode sender, ch.AlraBex.Lantaria.EventArgs<bool> args)
		{
			if (args.Data)
			{
				NotifyChildRemoved(m_logicalFunctionsNode);
				NotifyChildRemoved(m_fieldbusPortsNode);
				NotifyChildRemoved(m_outputsNode);
				NotifyChildRemoved(m_constantsNode);
			}
			else
			{
				NotifyChildAdded(m_logicalFunctionsNode);
				NotifyChildAdded(m_fieldbusPortsNode);
				NotifyChildAdded(m_outputsNode);
				NotifyChildAdded(m_constantsNode);
			}
		}
	}
}
