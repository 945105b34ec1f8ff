/*
 * Shows a shaft centerline data entity as a hardware-view tree node around a
 * ShaftCenterlineDataNode. The static CreateNewConfigurationNode makes a fresh entity named
 * against a processing block's static data entities. The node itself needs no extra setup, and
 * GetPaneTypes points to the dedicated shaft centerline pane.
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
    internal class DmsXtranShaftCenterlineDataEntityTreeNode :
        HierarchicalTreeNode<ShaftCenterlineDataNode, DmsXtranShaftCenterlineDataEntity, HierarchicalTreeNode>,
        IDmsXtranStaticDataEntityTreeNode
    {
        #region Methodes

        /// <summary>
        /// Returns a new entity without adding it to the processing block.
        /// </summary>
        public static DmsXtranShaftCenterlineDataEntity CreateNewConfigurationNode(DmsXtranProcessingBlock processingBlock, String defaultName)
        {
            DmsXtranShaftCenterlineDataEntity newEntity = new DmsXtranShaftCenterlineDataEntity();

            // When no default name is given, the type's name is used as the base.
            if (String.IsNullOrEmpty(defaultName))
            {
                defaultName = newEntity.Type.Name;
            }

            // Naming looks at every DmsXtranStaticDataEntity in the block, as full-spectrum naming
            // does, so both share one pool of names.
            newEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processingBlock.GetEntities<DmsXtranStaticDataEntity>().Select(d => d.Value), defaultName);

            return newEntity;
        }

        #endregion
        #region Constructors

        /// <summary>
        /// No default alarms are created for this entity type.
        /// </summary>
        public DmsXtranShaftCenterlineDataEntityTreeNode(ShaftCenterlineDataNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
        }

        #endregion
        #region HierarchicalTreeNode

        protected override Type[] GetPaneTypes()
        {
            return new[]
            {
                typeof(DmsXtranShaftCenterlineDataEntityPane)
            };
        }

        #endregion
    }
}
