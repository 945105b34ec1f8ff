/*
 * Provides the tree node for a composite band spectrum data entity under a spectral bands
 * processing node. The node has no children of its own and opens a composite spectrum pane typed
 * to the band entity. Its static factory creates a detached entity named from the given default,
 * or from the entity's type name, together with the processing's existing composite band spectrum
 * entities.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.Cm.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.LogicalView
{
    class CompositeBandSpectrumDataEntityTreeNode
        : HierarchicalTreeNode<CmCompositeBandSpectrumDataEntityGraphNode, CmCompositeBandSpectrumDataEntity, SpectralBandsProcessingTreeNode>
    {
        #region HierarchicalTreeNode<,,> overrides

        /// <summary>
        /// Sort position under the spectral bands processing node; the band aggregation extraction
        /// sibling uses 1.
        /// </summary>
        public override int SortIndex { get { return 0; } }

        #endregion // HierarchicalTreeNode<,,> overrides

        #region constructor
        public CompositeBandSpectrumDataEntityTreeNode(CmCompositeBandSpectrumDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }
        #endregion // constructor

        #region static
        /// <summary>
        /// The new entity is not added to processing here; the processing's collection is only used
        /// to derive the name.
        /// </summary>
        public static CmCompositeBandSpectrumDataEntity CreateNewConfigurationNode(CmSpectralBandsProcessing processing, string defaultName)
        {
            CmCompositeBandSpectrumDataEntity entity = new CmCompositeBandSpectrumDataEntity();
            // A null or empty default name falls back to the entity's type name.
            if (string.IsNullOrEmpty(defaultName))
            {
                defaultName = entity.Type.Name;
            }
            entity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processing.CompositeBandSpectrumDataEntities, defaultName);

            return entity;
        }
        #endregion // static

        protected override Type[] GetPaneTypes()
        {
            // Uses the same generic pane as the line spectrum node, closed over the band entity
            // type.
            return new Type[] { typeof(CmCompositeSpectrumPane<CmCompositeBandSpectrumDataEntity>) };
        }
    }
}
