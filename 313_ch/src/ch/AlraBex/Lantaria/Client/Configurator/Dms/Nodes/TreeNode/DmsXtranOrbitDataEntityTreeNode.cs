/*
 * Shows an orbit data entity as a hardware-view tree node around an XtranOrbitDataNode. The static
 * CreateNewConfigurationNode makes a fresh orbit entity named against the orbit entities of a
 * processing block. GetPaneTypes points to the dedicated orbit pane.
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
    internal class DmsXtranOrbitDataEntityTreeNode :
        HierarchicalTreeNode<XtranOrbitDataNode, DmsXtranOrbitDataEntity, HierarchicalTreeNode>,
        IDmsXtranStaticDataEntityTreeNode
    {
        #region Methodes

        /// <summary>
        /// Returns a detached entity; the processing block is only read for naming.
        /// </summary>
        public static DmsXtranOrbitDataEntity CreateNewConfigurationNode(DmsXtranProcessingBlock processingBlock, String defaultName)
        {
            DmsXtranOrbitDataEntity newEntity = new DmsXtranOrbitDataEntity();

            // Without a usable default name, the type's own name is the base.
            if (String.IsNullOrEmpty(defaultName))
            {
                defaultName = newEntity.Type.Name;
            }

            // Only DmsXtranOrbitDataEntity items take part in naming, so an entity of another
            // static-data type with the same name is not considered here.
            newEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processingBlock.GetEntities<DmsXtranOrbitDataEntity>().Select(d => d.Value), defaultName);

            return newEntity;
        }

        #endregion
        #region Constructors

        /// <summary>
        /// No alarm defaults are set for this entity type.
        /// </summary>
        public DmsXtranOrbitDataEntityTreeNode(XtranOrbitDataNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {

        }

        #endregion
        #region HierarchicalTreeNode

        protected override Type[] GetPaneTypes()
        {
            return new[]
            {
                typeof(DmsXtranOrbitDataEntityPane)
            };
        }

        #endregion
    }
}
