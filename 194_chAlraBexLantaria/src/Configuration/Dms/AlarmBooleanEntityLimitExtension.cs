using System;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public static class AlarmBooleanEntityLimitExtension
	{
		public static string ToLocalizedString(this AlarmBooleanEntityLimit limit)
		{
			switch (limit)
			{
			case AlarmBooleanEntityLimit.DangerMinusLimit:
				return Properties.Resources.AlarmBooleanEntityLimit_DangerMinusLimit;
			case AlarmBooleanEntityLimit.AlertMinusLimit:
				return Properties.Resources.AlarmBooleanEntityLimit_AlertMinusLimit;
			case AlarmBooleanEntityLimit.AlertPlusLimit:
				return Properties.Resources.AlarmBooleanEntityLimit_AlertPlusLimit;
			case AlarmBooleanEntityLimit.DangerPlusLimit:
				return Properties.Resources.AlarmBooleanEntityLimit_DangerPlusLimit;
			case AlarmBooleanEntityLimit.NormalLimit:
				return Properties.Resources.AlarmBooleanEntityLimit_NormalLimit;
			case AlarmBooleanEntityLimit.OutOfRangeMinusLimit:
				return Properties.Resources.AlarmBooleanEntityLimit_OutOfRangeMinusLimit;
			case AlarmBooleanEntityLimit.OutOfRangePlusLimit:
				return Properties.Resources.AlarmBooleanEntityLimit_OutOfRangePlusLimit;
			case AlarmBooleanEntityLimit.InformationMinusLimit:
				return Properties.Resources.AlarmBooleanEntityLimit_InformationMinusLimit;
			case AlarmBooleanEntityLimit.InformationPlusLimit:
				return Properties.Resources.AlarmBooleanEntityLimit_InformationPlusLimit;
			default:
				throw new NotSupportedException();
			}
		}
	}
}
