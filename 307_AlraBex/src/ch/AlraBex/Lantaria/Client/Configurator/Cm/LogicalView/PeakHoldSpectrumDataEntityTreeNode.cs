/*
 * Provides the leaf tree node for a peak hold spectrum data entity under a peak hold processing
 * node. It opens a single peak hold spectrum pane. Its static factory creates a detached entity
 * named from the given default, or from the type name, together with the processing's existing
 * peak hold spectra.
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
    class PeakHoldSpectrumDataEntityTreeNode
        : HierarchicalTreeNode<CmPeakHoldSpectrumDataEntityGraphNode, CmPeakHoldSpectrumDataEntity, PeakHoldProcessingTreeNode>
    {
        public PeakHoldSpectrumDataEntityTreeNode(CmPeakHoldSpectrumDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }
        #region static

        /// <summary>
        /// Only builds and names the entity; the caller decides whether to add it to processing.
        /// </summary>
        public static CmPeakHoldSpectrumDataEntity CreateNewConfigurationNode(CmPeakHoldProcessing processing, string defaultName)
        {
            CmPeakHoldSpectrumDataEntity entity = new CmPeakHoldSpectrumDataEntity();

            // A null or empty default name falls back to the entity's type name.
            if (string.IsNullOrEmpty(defaultName))
            {
                defaultName = entity.Type.Name;
            }
            entity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processing.PeakHoldSpectrumDataEntities, defaultName);

            return entity;
        }

        #endregion // static

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(CmPeakHoldSpectrumPane) };
        }
    }
}
