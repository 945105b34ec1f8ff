/*
 * Shows a full-spectrum data entity as a hardware-view tree node around an
 * XtranFullSpectrumDataNode. The static CreateNewConfigurationNode makes a fresh entity named
 * against the static data entities of a processing block. GetPaneTypes points to the dedicated
 * full-spectrum pane.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNode
{
    internal class DmsXtranFullSpectrumDataEntityTreeNode :
        HierarchicalTreeNode<XtranFullSpectrumDataNode, DmsXtranFullSpectrumDataEntity, HierarchicalTreeNode>,
        IDmsXtranStaticDataEntityTreeNode
    {
        #region Methodes

        /// <summary>
        /// Returns a new entity that is not attached to the processing block; the block is only
        /// read to pick the name.
        /// </summary>
        public static DmsXtranFullSpectrumDataEntity CreateNewConfigurationNode(DmsXtranProcessingBlock processingBlock, String defaultName)
        {
            DmsXtranFullSpectrumDataEntity newEntity = new DmsXtranFullSpectrumDataEntity();

            // Null or empty input falls back to the type's name.
            if (String.IsNullOrEmpty(defaultName))
            {
                defaultName = newEntity.Type.Name;
            }

            // Names are checked against every DmsXtranStaticDataEntity in the block, not just
            // full-spectrum ones; each item's Value is the entity itself.
            newEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processingBlock.GetEntities<DmsXtranStaticDataEntity>().Select(d => d.Value), defaultName);

            return newEntity;
        }

        #endregion
        #region Constructors

        /// <summary>
        /// No default alarm objects are filled in, so the entity is wrapped exactly as the graph
        /// node holds it.
        /// </summary>
        public DmsXtranFullSpectrumDataEntityTreeNode(XtranFullSpectrumDataNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {

        }

        #endregion
        #region HierarchicalTreeNode

        protected override Type[] GetPaneTypes()
        {
            return new[]
            {
                typeof(DmsXtranFullSpectrumDataEntityPane)
            };
        }

        #endregion
    }
}
