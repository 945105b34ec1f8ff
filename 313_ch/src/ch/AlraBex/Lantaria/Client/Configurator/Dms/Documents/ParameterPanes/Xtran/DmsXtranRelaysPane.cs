/*
 * Feeds the base relay pane the relays of the Xtran module it gets, or no relays when there is no
 * such module.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    public class DmsXtranRelaysPane : DmsRelaysPane
    {
        protected override IEnumerable<DmsRelay> GetRelays()
        {
            DmsXtranModule xtranModule = GetObject<DmsXtranModule>();

            // Cast presents each Xtran relay as a DmsRelay, and a missing module gives an empty
            // sequence instead of null.
            return xtranModule != null ? xtranModule.Relays.Cast<DmsRelay>() : new DmsRelay[0];
        }
    }
}
