/*
 * Concrete graph node for amplitude fixed-limits alarms. It adds nothing of its own and takes all
 * its behaviour from the fixed-limits alarm base.
 */
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.Nodes.Functions.Xnps {
	internal class DmsXtranAmplitudeFixedLimitsAlarmGraphNode : DmsXtranFixedLimitsAlarmGraphNodeBase<DmsXtranAmplitudeFixedLimitsAlarm> {
		public DmsXtranAmplitudeFixedLimitsAlarmGraphNode(DmsXtranAmplitudeFixedLimitsAlarm alarm) : base(alarm) {
		}
	}
}
