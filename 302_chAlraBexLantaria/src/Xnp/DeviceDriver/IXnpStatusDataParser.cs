/*
 * Parses status packets once it has been initialized with a packet description. From a section
 * collection it reads state values keyed by state entity identifier and, separately, status items
 * stamped with a caller-supplied time. It also exposes the state and status entity controllers it
 * serves.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpStatusDataParser
    {
        IEnumerable<IDataProviderStateEntityController> StateEntityControllers { get; }

        IEnumerable<IDataProviderStatusEntityController> StatusEntityControllers { get; }

        void Initialize(string packetDescription);

        IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> ReadStates(XnpSectionCollection sectionCollection);

        IEnumerable<ILantariaStatusItem> ReadStatus(XnpSectionCollection sectionCollection,
            System.DateTime timestamp);
    }
}
