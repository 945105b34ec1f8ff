using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public static class DsiExtension
	{
		public static string ToLocalizedString(this Dsi dsi)
		{
			switch (dsi)
			{
			case Dsi.TripMultiply:
				return Properties.Resources.Dsi_TripMultiply;
			case Dsi.AlarmBypass:
				return Properties.Resources.Dsi_AlarmBypass;
			case Dsi.AlarmReset:
				return Properties.Resources.Dsi_AlarmReset;
			case Dsi.MultiPurpose:
				return Properties.Resources.Dsi_MultiPurpose;
			default:
				throw new NotSupportedException();
			}
		}
	}
}
