/*
 * Runtime lifecycle contract: Start with a MimicRuntimeContext, Stop, query IsRunning, and receive
 * live data items with their sending time, returning a bool.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicRuntimeComponent
	{
		bool IsRunning { get; }

		void Start(MimicRuntimeContext context);

		void Stop();

		bool ReceiveLiveData(IEnumerable<ILantariaDataItem> data, DateTime sendingTime);
	}
}
