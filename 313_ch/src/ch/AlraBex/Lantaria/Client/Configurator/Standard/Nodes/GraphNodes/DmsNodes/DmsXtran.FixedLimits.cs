using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes.DmsNodes
{
    /// <summary>
    ///   Represents a GraphNode class for the DmsXtranFixedLimitsAlarm entity type
    /// </summary>
    internal class DmsXtranFixedLimitsAlarmNode : DmsXtranFixedLimitsAlarmGraphNodeBase<DmsXtranFixedLimitsAlarm>
    {
        #region Constructors

        /// <summary>
        /// The amplitude variant adds nothing to DmsXtranAlarm; all behaviour comes from the
        /// generic base closed over DmsXtranFixedLimitsAlarm.
        /// </summary>
        public DmsXtranFixedLimitsAlarmNode(DmsXtranFixedLimitsAlarm alarm) : base(alarm)
        {
        }
        #endregion
    }

    /// <summary>
    ///   Represents a GraphNode class for the DmsXtranFrequencyFixedLimitsAlarm entity type
    /// </summary>
    internal class DmsXtranFrequencyFixedLimitsAlarmNode : DmsXtranFixedLimitsAlarmGraphNodeBase<DmsXtranFrequencyFixedLimitsAlarm>
    {
        #region Constructors

        /// <summary>
        /// The frequency variant only supplies its own alarm type, so the base serves the frequency
        /// limits unchanged.
        /// </summary>
        public DmsXtranFrequencyFixedLimitsAlarmNode(DmsXtranFrequencyFixedLimitsAlarm alarm) : base(alarm)
        {
        }
        #endregion
    }

    /// <summary>
    ///   Represents a GraphNode class for the DmsXtranPhaseFixedLimitsAlarm entity type
    /// </summary>
    internal class DmsXtranPhaseFixedLimitsAlarmNode : DmsXtranFixedLimitsAlarmGraphNodeBase<DmsXtranPhaseFixedLimitsAlarm>
    {
        #region Constructors

        /// <summary>
        /// The phase variant likewise only fixes the entity type; a separate class is needed to
        /// bind DmsXtranPhaseFixedLimitsAlarm.
        /// </summary>
        public DmsXtranPhaseFixedLimitsAlarmNode(DmsXtranPhaseFixedLimitsAlarm alarm) : base(alarm)
        {
        }
        #endregion
    }
}
