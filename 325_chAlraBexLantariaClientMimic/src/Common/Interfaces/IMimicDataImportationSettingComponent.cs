/*
 * Lets a component take an update rate and a timeout, each as an integer plus MimicTimeUnit, and
 * raise an event when either changes.
 */
using System;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicDataImportationSettingComponent
	{
		event EventHandler<MimicDurationChangedEventArgs> UpdateRateChanged;

		event EventHandler<MimicDurationChangedEventArgs> TimeoutChanged;

		void SetUpdateRate(int value, MimicTimeUnit unit);

		void SetTimeout(int value, MimicTimeUnit unit);
	}
}
