/*
 * Shows a phasor data entity as a hardware-view tree node around an XtranPhasorDataNode. The
 * static CreateNewConfigurationNode makes a fresh entity named against an extraction's data
 * entities. The constructor makes sure frequency, amplitude and phase alarm objects exist on the
 * wrapped entity, and GetPaneTypes selects the shared static-data pane.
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
    internal class DmsXtranPhasorDataEntityTreeNode :
        HierarchicalTreeNode<XtranPhasorDataNode, DmsXtranPhasorDataEntity, HierarchicalTreeNode>,
        IDmsXtranStaticDataEntityTreeNode
    {
        #region Methodes

        /// <summary>
        /// Creates the entity without adding it to the extraction; the caller must insert it.
        /// </summary>
        public static DmsXtranPhasorDataEntity CreateNewConfigurationNode(DmsXtranExtraction extraction, String defaultName)
        {
            DmsXtranPhasorDataEntity newEntity = new DmsXtranPhasorDataEntity();

            // Falls back to the type name when no default name is given.
            if (String.IsNullOrEmpty(defaultName))
            {
                defaultName = newEntity.Type.Name;
            }

            // Existing extraction entities are passed so the new name is chosen with them in view.
            newEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(extraction.DataEntities, defaultName);

            return newEntity;
        }

        #endregion
        #region Constructors

        public DmsXtranPhasorDataEntityTreeNode(XtranPhasorDataNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Each of the three alarms is filled in independently, and only when null. Phasor is
            // the only node here that sets all three, so code reading these alarms through this
            // node finds non-null objects.
            if (graphNode.ConfigurationObject.FrequencyFixedLimitsAlarm == null)
            {
                graphNode.ConfigurationObject.FrequencyFixedLimitsAlarm = new DmsXtranFrequencyFixedLimitsAlarm();
            }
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
