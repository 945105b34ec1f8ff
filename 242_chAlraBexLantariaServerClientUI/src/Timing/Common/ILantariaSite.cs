using System;

namespace ch.AlraBex.Lantaria.Timing.Common
{
	public interface ILantariaSite
	{
		event EventHandler<ILantariaSite, EventArgs> SettingsChanged;

		bool IsTimeSynchroMasterMode { get; set; }

		bool IsTimeZoneDefinedByUser { get; set; }

		bool OverrideTimeZone { get; }

		TimeZoneDescriptor TimeZoneDescriptor { get; }

		void SetTimeZoneDescriptor(TimeZoneDescriptor timeZoneDescriptor);
	}
}
