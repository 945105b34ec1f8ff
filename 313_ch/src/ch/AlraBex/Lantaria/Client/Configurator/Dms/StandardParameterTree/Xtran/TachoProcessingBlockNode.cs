/*
 * Builds the hardware-view tree node for a tacho processing block, exposing at most one child of
 * its own: a speed extraction node created in the constructor when the block has an Extraction;
 * otherwise the base class supplies the children.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.StandardParameterTree.Xtran {
	internal class TachoProcessingBlockNode : HierarchicalTreeNode<DmsXtranTachoProcessingBlockGraphNode, DmsXtranTachoProcessingBlock, DmsXtranProcessingBlocksTreeNode>, IConfiguratorTreeNodeWithGuid {
		public override int SortIndex {
			get { return 1; }
		}

		readonly DmsXtranSpeedExtractionTreeNode _extractionNode;

		public TachoProcessingBlockNode(DmsXtranTachoProcessingBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
			: base(graphNode, ConfigurationView.Hardware, factory) {
			if (graphNode.ConfigurationObject.Extraction != null) {
				// Parent is set through the initializer only; no NotifyChildAdded is raised.
				this._extractionNode = new DmsXtranSpeedExtractionTreeNode(ConfiguratorGraphFactory.GetNode(graphNode.ConfigurationObject.Extraction, p => new XtranSpeedExtractionGraphNode(p)), factory) { Parent = this };
			}
		}

		protected override IEnumerable<TChild> GetChildren<TChild>() {
			// Casting through object lets the speed extraction node be returned as any TChild; a
			// TChild it does not match throws InvalidCastException at run time.
			return this._extractionNode != null ? new TChild[] { (TChild)(object)_extractionNode } : base.GetChildren<TChild>();
		}

        protected override Type[] GetPaneTypes()
        {
            // The block is edited through this single parameter pane.
            return new[] { typeof(DmsXtranTachoProcessingBlockPane) };
        }
	}
}
