/*
 * Shows a vector data entity as a hardware-view tree node around a VectorDataEntityGraphNode. The
 * static CreateNewConfigurationNode makes a fresh entity named against an extraction's data
 * entities. The constructor makes sure amplitude and phase alarm objects exist on the wrapped
 * entity, and GetPaneTypes selects the shared static-data pane.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNode
{
    internal class DmsXtranVectorDataEntityTreeNode :
        HierarchicalTreeNode<VectorDataEntityGraphNode, DmsXtranVectorDataEntity, HierarchicalTreeNode>,
        IDmsXtranStaticDataEntityTreeNode
    {
        #region Methodes

        /// <summary>
        /// The new entity is detached; the extraction is only read to choose its name.
        /// </summary>
        public static DmsXtranVectorDataEntity CreateNewConfigurationNode(DmsXtranExtraction extraction, String defaultName)
        {
            DmsXtranVectorDataEntity newEntity = new DmsXtranVectorDataEntity();

            // A null or empty default name falls back to the type's own name.
            if (String.IsNullOrEmpty(defaultName))
            {
                defaultName = newEntity.Type.Name;
            }

            newEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(extraction.DataEntities, defaultName);

            return newEntity;
        }

        #endregion
        #region Constructors

        public DmsXtranVectorDataEntityTreeNode(VectorDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Vector entities get amplitude and phase alarms but no frequency alarm. Each one is
            // created only when null, so configured limits survive building the node.
            if (graphNode.ConfigurationObject.AmplitudeFixedLimitsAlarm == null)
            {
                graphNode.ConfigurationObject.AmplitudeFixedLimitsAlarm = new DmsXtranAmplitudeFixedLimitsAlarm();
            }
            if (graphNode.ConfigurationObject.PhaseFixedLimitsAlarm == null)
            {
                graphNode.ConfigurationObject.PhaseFixedLimitsAlarm = new DmsXtranPhaseFixedLimitsAlarm();
            }
        }

        #endregion
        #region HierarchicalTreeNode

        /// <summary>
        /// Uses the same pane as the frequency line and phasor nodes.
        /// </summary>
        protected override Type[] GetPaneTypes()
        {
            return new[]
            {
                typeof(DmsXtranStaticDataEntityPane)
            };
        }

        #endregion
    }
}
