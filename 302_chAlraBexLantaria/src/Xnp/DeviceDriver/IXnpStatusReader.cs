/*
 * A disposable status reader whose GetCurrentStatus returns, through two out parameters, the
 * current state values keyed by entity identifier and the status items for a given timestamp.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpStatusReader : IXnpReader<IEntityController>, IDisposable
    {
        void GetCurrentStatus(DateTime timestamp, out IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> stateValues,
            out IEnumerable<ILantariaStatusItem> statusItems);
    }
}
