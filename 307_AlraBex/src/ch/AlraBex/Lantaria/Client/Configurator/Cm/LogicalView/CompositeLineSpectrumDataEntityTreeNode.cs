/*
 * Provides the tree node for a composite line spectrum data entity under a spectral lines
 * processing node. The node has no children, opens a composite spectrum pane typed to the line
 * entity, and keeps the base sort index. Its static factory creates a detached entity whose name
 * is derived from the default name, or from the type name, and the processing's existing composite
 * line spectrum entities.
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
    class CompositeLineSpectrumDataEntityTreeNode
        : HierarchicalTreeNode<CmCompositeLineSpectrumDataEntityGraphNode, CmCompositeLineSpectrumDataEntity, SpectralLinesProcessingTreeNode>
    {
        #region constructor
        public CompositeLineSpectrumDataEntityTreeNode(CmCompositeLineSpectrumDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }
        #endregion // constructor

        #region static
        /// <summary>
        /// Does not add the entity to processing; the collection only feeds the auto-naming, and a
        /// null or empty default name falls back to the type name.
        /// </summary>
        public static CmCompositeLineSpectrumDataEntity CreateNewConfigurationNode(CmSpectralLinesProcessing processing, string defaultName)
        {
            CmCompositeLineSpectrumDataEntity entity = new CmCompositeLineSpectrumDataEntity();
            if (string.IsNullOrEmpty(defaultName))
            {
                defaultName = entity.Type.Name;
            }
            entity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processing.CompositeLineSpectrumDataEntities, defaultName);

            return entity;
        }
        #endregion // static

        /// <summary>
        /// The pane is the generic composite spectrum pane closed over the line entity type.
        /// </summary>
        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(CmCompositeSpectrumPane<CmCompositeLineSpectrumDataEntity>) };
        }
    }
}
