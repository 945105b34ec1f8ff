using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
	public partial class ServerFixedLimitsAlarm
	{
		public IFixedLimitsAlarmLimit this[SeverityLevel severity] => AlarmLimits.FirstOrDefault(limit => limit.SeverityLevel == severity);
	}
}
