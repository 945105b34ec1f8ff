/*
 * Shows a frequency line data entity as a hardware-view tree node, wrapping an
 * XtranFrequencyLineDataNode graph node and its DmsXtranFrequencyLineDataEntity configuration
 * object. The static CreateNewConfigurationNode makes a fresh entity and names it against the data
 * entities an extraction already holds. The constructor fills in missing frequency and amplitude
 * alarm objects on the wrapped entity before the node is used. GetPaneTypes then names the shared
 * static-data pane used to edit it.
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
    internal class DmsXtranFrequencyLineDataEntityTreeNode :
        HierarchicalTreeNode<XtranFrequencyLineDataNode, DmsXtranFrequencyLineDataEntity, HierarchicalTreeNode>,
        IDmsXtranStaticDataEntityTreeNode
    {
        #region Methodes

        /// <summary>
        /// Builds a detached entity: the extraction is only read for naming, and nothing here adds
        /// the new entity to extraction.DataEntities.
        /// </summary>
        public static DmsXtranFrequencyLineDataEntity CreateNewConfigurationNode(DmsXtranExtraction extraction, String defaultName)
        {
            DmsXtranFrequencyLineDataEntity newEntity = new DmsXtranFrequencyLineDataEntity();

            // A null or empty default name falls back to the entity type's own name, so
            // auto-naming always gets a base string.
            if (String.IsNullOrEmpty(defaultName))
            {
                defaultName = newEntity.Type.Name;
            }

            // The extraction's existing data entities are passed in so the generated name is
            // chosen with them in view.
            newEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(extraction.DataEntities, defaultName);

            return newEntity;
        }

        #endregion
        #region Constructors

        public DmsXtranFrequencyLineDataEntityTreeNode(XtranFrequencyLineDataNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Only absent alarms are replaced; alarms already set keep their values. Constructing
            // the node therefore changes the configuration object itself.
            if (graphNode.ConfigurationObject.FrequencyFixedLimitsAlarm == null)
            {
                graphNode.ConfigurationObject.FrequencyFixedLimitsAlarm = new DmsXtranFrequencyFixedLimitsAlarm();
            }
            if (graphNode.ConfigurationObject.AmplitudeFixedLimitsAlarm == null)
            {
                graphNode.ConfigurationObject.AmplitudeFixedLimitsAlarm = new DmsXtranAmplitudeFixedLimitsAlarm();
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
