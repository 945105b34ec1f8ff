/*
 * Event arguments that pass DMS modules awaiting activation and carry back whether activation
 * should be aborted.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms;

public class ConfigurationActivationConfirmationEventArgs : EventArgs<IEnumerable<DmsModule>>
{
	public bool DoAbort { get; set; }

	public ConfigurationActivationConfirmationEventArgs(IEnumerable<DmsModule> data)
		: base(data)
	{
	}
}
