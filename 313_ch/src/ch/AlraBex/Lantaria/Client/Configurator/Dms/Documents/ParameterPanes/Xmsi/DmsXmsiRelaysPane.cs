/*
 * Provides the relays of the base relay pane from the current XMSI module, and returns an empty
 * sequence when there is no module, so the grid then shows no rows.
 */
using ch.AlraBex.Lantaria.Configuration.Dms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xmsi;

/// <summary>
/// Description of <see cref="DmsXmsiRelaysPane"/>.
/// </summary>
public class DmsXmsiRelaysPane : DmsRelaysPane
{
	#region Methods

	protected override IEnumerable<DmsRelay> GetRelays()
	{
		DmsXmsiModule module = GetObject<DmsXmsiModule>();
		return module != null ? module.Relays.Cast<DmsRelay>() : Enumerable.Empty<DmsRelay>();
	}

	#endregion
}
