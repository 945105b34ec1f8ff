/*
 * Builds the hardware-view tree node for a shaft-relative processing block, mirroring its
 * configuration as children: one node per time-domain extraction on the main path, one per
 * frequency-domain extraction on the secondary path, plus an optional position extraction node.
 * Each path keeps its own child list. Every way of adding a child (the constructor, creating a new
 * extraction, pasting one) ends in the matching Create...ExtractionTreeNode helper, which appends
 * to the list, sets Parent and raises NotifyChildAdded. RemoveChildNode reverses those three
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.StandardParameterTree.Xtran {
	internal class ShaftRelativeProcessingBlockNode : HierarchicalTreeNode<ShaftRelativeProcessingBlockGraphNode, DmsXtranShaftRelativeProcessingBlock, DmsXtranProcessingBlocksTreeNode>, IConfiguratorTreeNodeWithGuid {
		/// <summary>
		/// Fixed ordering value; the tacho block node in this folder returns 1.
		/// </summary>
		public override int SortIndex {
			get { return 3; }
		}

		/// <summary>
		/// Child nodes for MainPath.Extractions, built in that collection's order in the
		/// constructor; later ones are appended.
		/// </summary>
		readonly List<DmsXtranTimeDomainExtractionTreeNode>		m_mainPathExtractionNodes;
		readonly List<DmsXtranFrequencyDomainExtractionTreeNode>	m_secondaryPathExtractionNodes;

		/// <summary>
		/// Null when the block has no PositionExtraction; set once in the constructor and kept in
		/// neither list, so RemoveChildNode never removes it.
		/// </summary>
		readonly XtranPositionExtractionTreeNode             m_extractionTreeNode;

		public ShaftRelativeProcessingBlockNode(ShaftRelativeProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.Hardware, factory) {
			// Lists are sized up front to the current extraction counts, e.g. 4 main-path
			// extractions give capacity 4; they still grow when extractions are added later.
			this.m_mainPathExtractionNodes = new List<DmsXtranTimeDomainExtractionTreeNode>(graphNode.ConfigurationObject.MainPath.Extractions.Count);
			this.m_secondaryPathExtractionNodes = new List<DmsXtranFrequencyDomainExtractionTreeNode>(graphNode.ConfigurationObject.SecondaryPath.Extractions.Count);

			foreach (DmsXtranTimeDomainExtraction extractionNode in graphNode.ConfigurationObject.MainPath.Extractions) {
				// Each helper call also raises NotifyChildAdded, so child notifications fire while
				// this node is still being constructed.
				CreateMainPathExtractionTreeNode(extractionNode, factory);
			}

			foreach (DmsXtranFrequencyDomainExtraction extractionNode in graphNode.ConfigurationObject.SecondaryPath.Extractions) {
				CreateSecondaryPathExtractionTreeNode(extractionNode, factory);
			}

			// The position node is parented through the initializer only and gets no
			// NotifyChildAdded call.
			if (graphNode.ConfigurationObject.PositionExtraction != null) {
				this.m_extractionTreeNode = new XtranPositionExtractionTreeNode(ConfiguratorGraphFactory.GetNode(graphNode.ConfigurationObject.PositionExtraction,
					                        p => new XtranPositionExtractionGraphNode(p)), factory) { Parent = this };
			}
		}

		/// <summary>
		/// Only the two extraction node types are handled; the time-domain check runs first and
		/// returns, and any other node, including the position node, is ignored.
		/// </summary>
		public override void RemoveChildNode(IHierarchicalTreeNode node) {
			var timedomainExtractionNode = node as DmsXtranTimeDomainExtractionTreeNode;
			if (timedomainExtractionNode != null) {
				// List.Remove just returns false if the node is absent, so Parent is still cleared
				// and the notification still fires.
				m_mainPathExtractionNodes.Remove(timedomainExtractionNode);
				timedomainExtractionNode.Parent = null;
				this.NotifyChildRemoved(timedomainExtractionNode);
				return;
			}
			var frequencydomainExtractionNode = node as DmsXtranFrequencyDomainExtractionTreeNode;
			if (frequencydomainExtractionNode != null) {
				m_secondaryPathExtractionNodes.Remove(frequencydomainExtractionNode);
				frequencydomainExtractionNode.Parent = null;
				this.NotifyChildRemoved(frequencydomainExtractionNode);
			}
		}

		protected override IEnumerable<TChild> GetChildren<TChild>() {
			// Children come out as main-path nodes, then the position node, then secondary-path
			// nodes; Union drops repeated references, so each node is yielded once.
			return this.m_mainPathExtractionNodes.Cast<TChild>().Union(new[] {
				                                                                 (TChild)(IConfiguratorTreeNode)this.m_extractionTreeNode
			                                                                 }).Union(m_secondaryPathExtractionNodes.Cast<TChild>() );
		}

		protected override Type[] GetPaneTypes() {
			return new[] { typeof(DmsXtranShaftRelativeProcessingBlockPane) };
		}

		/// <summary>
		/// Two new-child actions, one per path, each pairing a node type, a Guid built from a
		/// string table entry, a handler for a fresh extraction, a handler for a pasted one, and a
		/// lambda returning a resource string.
		/// </summary>
		protected override IConfiguratorTreeNodeAction[] BuildActions() {
			return new IConfiguratorTreeNodeAction[] {
				                                         new NewChildTreeNodeAction( DmsConfigurationNodeTypeProvider.DmsXtranTimeDomainExtraction,
				                                                                     new Guid(StringTable.Get(35405)), CreateMainPathNodeFromNewExtraction,
				                                                                     CreateMainPathNodeFromPastExtraction, () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewMainPathTimeDomainExtraction ),
				                                         new NewChildTreeNodeAction( DmsConfigurationNodeTypeProvider.DmsXtranFrequencyDomainExtraction,
				                                                                     new Guid(StringTable.Get(46891)), CreateSecondaryPathNodeFromNewExtraction,
				                                                                     CreateSecondaryPathNodeFromPastExtraction, () => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NewSecondaryPathFrequencyDomainExtraction ),
			                                         };
		}

		/// <summary>
		/// Paste handler: throws ArgumentException for anything other than a time-domain
		/// extraction, adds it to MainPath.Extractions, then builds its tree node.
		/// </summary>
		protected IConfiguratorTreeNode CreateMainPathNodeFromPastExtraction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode,
			IConfigurationNode configurationNode, IConfiguratorTreeFactory factory) {
			var extraction = configurationNode as DmsXtranTimeDomainExtraction;
			if (extraction == null) {
				throw new ArgumentException(StringTable.Get(46848), StringTable.Get(47037));
			}
			Object.MainPath.Extractions.Add(extraction);
			return CreateMainPathExtractionTreeNode(extraction, factory);
		}

		IConfiguratorTreeNode CreateMainPathNodeFromNewExtraction(NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory) {
			// The new extraction is created against the existing collection with a fresh
			// IdProvider and the action's DefaultObjectName, and joins the configuration before
			// its tree node is built.
			var extraction = DmsXtranTimeDomainExtractionTreeNode.CreateNewConfigurationNode(Object.MainPath.Extractions, new IdProvider(), sender.DefaultObjectName);
			Object.MainPath.Extractions.Add(extraction);
			return CreateMainPathExtractionTreeNode(extraction, factory);
		}

		DmsXtranTimeDomainExtractionTreeNode CreateMainPathExtractionTreeNode(DmsXtranTimeDomainExtraction extraction, IConfiguratorTreeFactory factory) {
			// GetNode gets the extraction plus a lambda that can build an
			// XtranTimeDomainExtractionGraphNode from it; the tree node wraps whatever graph node
			// it returns.
			var newChildNode = new DmsXtranTimeDomainExtractionTreeNode(ConfiguratorGraphFactory.GetNode(extraction, p => new XtranTimeDomainExtractionGraphNode(p)), factory);
			m_mainPathExtractionNodes.Add(newChildNode);
			newChildNode.Parent = this;
			this.NotifyChildAdded(newChildNode);
			return newChildNode;
		}

		/// <summary>
		/// Same steps as the main-path paste handler, for frequency-domain extractions and
		/// SecondaryPath.Extractions.
		/// </summary>
		protected IConfiguratorTreeNode CreateSecondaryPathNodeFromPastExtraction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode,
			IConfigurationNode configurationNode, IConfiguratorTreeFactory factory) {
			var extraction = configurationNode as DmsXtranFrequencyDomainExtraction;
			if (extraction == null) {
				throw new ArgumentException(StringTable.Get(47023), StringTable.Get(47057));
			}
			Object.SecondaryPath.Extractions.Add(extraction);
			return CreateSecondaryPathExtractionTreeNode(extraction, factory);
		}

		IConfiguratorTreeNode CreateSecondaryPathNodeFromNewExtraction(NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory) {
			// Unlike the main path, no IdProvider is passed; only the existing collection and the
			// default name.
			var extraction = DmsXtranFrequencyDomainExtractionTreeNode.CreateNewConfigurationNode(Object.SecondaryPath.Extractions, sender.DefaultObjectName);
			Object.SecondaryPath.Extractions.Add(extraction);
			return CreateSecondaryPathExtractionTreeNode(extraction, factory);
		}

		DmsXtranFrequencyDomainExtractionTreeNode CreateSecondaryPathExtractionTreeNode(DmsXtranFrequencyDomainExtraction extraction, IConfiguratorTreeFactory factory) {
			var newChildNode = new DmsXtranFrequencyDomainExtractionTreeNode(ConfiguratorGraphFactory.GetNode(extraction, p => new FrequencyDomainExtractionGraphNode(p)), factory);
			m_secondaryPathExtractionNodes.Add(newChildNode);
			newChildNode.Parent = this;
			this.NotifyChildAdded(newChildNode);
			return newChildNode;
		}

	}
}
