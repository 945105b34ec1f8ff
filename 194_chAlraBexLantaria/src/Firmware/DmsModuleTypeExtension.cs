using System;

namespace ch.AlraBex.Lantaria.Firmware
{
	public static class DmsModuleTypeExtension
	{
		public static string ToLocalizedString(this DmsModuleType moduleType)
		{
			switch (moduleType)
			{
			case DmsModuleType.Unknown:
				return Properties.Resources.DmsModuleType_Unknown;
			case DmsModuleType.Xtran:
				return Properties.Resources.DmsModuleType_Xtran;
			case DmsModuleType.Xmsi:
				return Properties.Resources.DmsModuleType_Xmsi;
			case DmsModuleType.Redbox:
				return Properties.Resources.DmsModuleType_Redbox;
			case DmsModuleType.Xstat:
				return Properties.Resources.DmsModuleType_Xstat;
			default:
				throw new NotSupportedException();
			}
		}
	}
}
