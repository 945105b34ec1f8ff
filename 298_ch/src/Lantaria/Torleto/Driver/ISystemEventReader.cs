/*
 * Declares a disposable reader of event entity controllers that can also return the latest
 * system-generated event items.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace Lantaria.Torleto.Driver
{
	internal interface ISystemEventReader : IXnpReader<IEventEntityController>, IDisposable
	{
		IEnumerable<ILantariaSystemGeneratedEventItem> GetLastEvents();
	}
}
