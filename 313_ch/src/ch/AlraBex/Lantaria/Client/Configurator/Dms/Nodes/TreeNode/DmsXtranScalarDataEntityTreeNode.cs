/*
 * Shows a scalar data entity as a hardware-view tree node around an XtranScalarDataNode. The
 * static CreateNewConfigurationNode makes a fresh entity named against an extraction's data
 * entities. The constructor makes sure a fixed-limits alarm object exists, and GetPaneTypes
 * selects the dedicated scalar pane.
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
    internal class DmsXtranScalarDataEntityTreeNode :
        HierarchicalTreeNode<XtranScalarDataNode, DmsXtranScalarDataEntity, HierarchicalTreeNode>,
        IDmsXtranStaticDataEntityTreeNode
    {
        #region Methodes

        /// <summary>
        /// The result is detached; the extraction only provides the names already in use.
        /// </summary>
        public static DmsXtranScalarDataEntity CreateNewConfigurationNode(DmsXtranExtraction extraction, String defaultName)
        {
            DmsXtranScalarDataEntity newEntity = new DmsXtranScalarDataEntity();

            // Null or empty default names are replaced by the type's name.
            if (String.IsNullOrEmpty(defaultName))
            {
                defaultName = newEntity.Type.Name;
            }

            newEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(extraction.DataEntities, defaultName);

            return newEntity;
        }

        #endregion
        #region Constructors

        public DmsXtranScalarDataEntityTreeNode(XtranScalarDataNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Scalar entities carry a single FixedLimitsAlarm rather than separate frequency,
            // amplitude or phase alarms; a missing one is created with default settings and an
            // existing one is kept.
            if (graphNode.ConfigurationObject.FixedLimitsAlarm == null)
            {
                graphNode.ConfigurationObject.FixedLimitsAlarm = new DmsXtranFixedLimitsAlarm();
            }
        }

        #endregion
        #region HierarchicalTreeNode

        /// <summary>
        /// Unlike the frequency line, phasor and vector nodes, this node uses its own scalar pane.
        /// </summary>
        protected override Type[] GetPaneTypes()
        {
            return new[]
            {
                typeof(DmsXtranScalarDataEntityPane)
            };
        }

        #endregion
    }
}
