/*
 * Shows a DmsXtranSElteToEntity as a hardware-view tree node around an SElteToEntityGraphNode. The
 * node is built through the base constructor with no extra setup, and GetPaneTypes lists exactly
 * one pane type for editing it.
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
    /// <summary>
    /// This is the tree entry for DmsXtranSElteToEntity in the hardware view.
    /// </summary>
    internal class DmsXtranSElteToEntityTreeNode :
        HierarchicalTreeNode<SElteToEntityGraphNode, DmsXtranSElteToEntity, HierarchicalTreeNode>,
        IDmsXtranStaticDataEntityTreeNode
    {
        #region Methodes

        public static DmsXtranOrbitDataEntity CreateNewConfigurationNode(DmsXtranProcessingBlock processingBlock, String defaultName)
        {
            DmsXtranOrbitDataEntity newEntity = new DmsXtranOrbitDataEntity();

            if (String.IsNullOrEmpty(defaultName))
            {
                defaultName = newEntity.Type.Name;
            }

            newEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(processingBlock.GetEntities<DmsXtranOrbitDataEntity>().Select(d => d.Value), defaultName);

            return newEntity;
        }

        #endregion
        #region Constructors

        /// <summary>
        /// No alarm or other default objects are filled in; the configuration object is wrapped as
        /// the graph node holds it.
        /// </summary>
        public DmsXtranSElteToEntityTreeNode(SElteToEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {

        }

        #endregion
        #region HierarchicalTreeNode

        /// <summary>
        /// This uses its own pane, DmsXtranSelteToEntityPane.
        /// </summary>
        protected override Type[] GetPaneTypes()
        {
            // A new one-element array is built on each call, so a caller changing the result does
            // not affect later calls.
            return new[]
            {
                typeof(DmsXtranSelteToEntityPane)
            };
        }

        #endregion
    }
}
