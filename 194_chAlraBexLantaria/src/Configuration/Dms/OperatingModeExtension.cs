using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public static class OperatingModeExtension
	{
		public static string ToLocalizedString(this OperatingMode operatingMode)
		{
			switch (operatingMode)
			{
			case OperatingMode.PowerOnSelfTest:
				return Properties.Resources.OperatingMode_PowerOnSelfTest;
			case OperatingMode.Initialization:
				return Properties.Resources.OperatingMode_Initialization;
			case OperatingMode.Operational:
				return Properties.Resources.OperatingMode_Operational;
			case OperatingMode.Test:
				return Properties.Resources.OperatingMode_Test;
			case OperatingMode.Record:
				return Properties.Resources.OperatingMode_Record;
			case OperatingMode.SlowRoll:
				return Properties.Resources.OperatingMode_SlowRoll;
			case OperatingMode.FailSafe:
				return Properties.Resources.OperatingMode_FailSafe;
			case OperatingMode.Fail:
				return Properties.Resources.OperatingMode_Fail;
			case OperatingMode.Programming:
				return Properties.Resources.OperatingMode_Programming;
			case OperatingMode.Stabilization:
				return Properties.Resources.OperatingMode_Stabilization;
			case OperatingMode.Incompatibility:
				return Properties.Resources.OperatingMode_Incompatibility;
			case OperatingMode.Unknown:
				return Properties.Resources.OperatingMode_Unknown;
			default:
				throw new NotSupportedException();
			}
		}
	}
}
