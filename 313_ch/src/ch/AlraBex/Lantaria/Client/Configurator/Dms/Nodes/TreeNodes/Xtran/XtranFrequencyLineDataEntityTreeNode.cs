/*
 * Wraps a frequency-line data entity as an alarmable node in the hardware tree. The constructor
 * ensures that the entity's frequency and amplitude fixed-limit alarms exist, so both properties
 * are non-null once the node is built. A static factory creates a new entity whose name is kept
 * apart from the other data entities of its extraction.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.Xtran
{
    internal class XtranFrequencyLineDataEntityTreeNode :
        HierarchicalTreeNode<XtranFrequencyLineDataNode, DmsXtranFrequencyLineDataEntity, HierarchicalTreeNode>, IXtranAlarmableNode
    {
        #region Construction and Destruction

        public XtranFrequencyLineDataEntityTreeNode(XtranFrequencyLineDataNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            var idProvider = new IdProvider();

            // Only a missing alarm is replaced with a default object. An existing alarm is kept,
            // so wrapping a loaded configuration leaves its settings intact.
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

        #region Public Methods

        /// <summary>
        /// Creates the entity but does not add it to extraction.DataEntities, which is only read
        /// for naming; the caller must add it. A null or empty defaultName becomes the entity
        /// type's own name.
        /// </summary>
        public static DmsXtranFrequencyLineDataEntity CreateNewConfigurationNode(DmsXtranExtraction extraction, IIdProvider idProvider, string defaultName)
        {
            var dataEntity = new DmsXtranFrequencyLineDataEntity();

            if (string.IsNullOrEmpty(defaultName))
            {
                defaultName = dataEntity.Type.Name;
            }

            dataEntity.Name = ConfigurationAutoNaming.GetCreatedObjectName(extraction.DataEntities, defaultName);

            return dataEntity;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The same static data entity pane is used by the phasor node.
        /// </summary>
        protected override Type[] GetPaneTypes()
        {

            return new []{ typeof(DmsXtranStaticDataEntityPane) };
        }

        #endregion
    }
}
