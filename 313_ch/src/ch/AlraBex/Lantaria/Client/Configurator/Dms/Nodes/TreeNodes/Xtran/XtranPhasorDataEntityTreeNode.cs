/*
 * Wraps a phasor data entity as an alarmable node in the hardware tree. The constructor fills in
 * any missing frequency, amplitude or phase fixed-limit alarm with a default object. A static
 * factory creates a new phasor entity whose name is kept distinct among the data entities of its
 * extraction.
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
    internal class XtranPhasorDataEntityTreeNode :
        HierarchicalTreeNode<XtranPhasorDataNode, DmsXtranPhasorDataEntity, HierarchicalTreeNode>, IXtranAlarmableNode
    {
        #region Construction and Destruction

        public XtranPhasorDataEntityTreeNode(XtranPhasorDataNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            IIdProvider idProvider = new IdProvider();
            // A phasor carries three fixed-limit alarms, one more than the frequency-line entity,
            // which has no phase alarm. Each alarm is created only when null, so configured limits
            // survive rebuilding the node.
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

        #region Public Methods

        /// <summary>
        /// Returns the new entity without adding it to extraction.DataEntities; that list only
        /// feeds the naming step. A null or empty defaultName becomes the type's own name.
        /// </summary>
        public static DmsXtranPhasorDataEntity CreateNewConfigurationNode(DmsXtranExtraction extraction, IIdProvider idProvider, string defaultName)
        {
            var dataEntity = new DmsXtranPhasorDataEntity();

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
        /// Uses the same static data entity pane as the frequency-line node.
        /// </summary>
        protected override Type[] GetPaneTypes()
        {
            return new[] { typeof(DmsXtranStaticDataEntityPane) };
        }

        #endregion
    }
}
