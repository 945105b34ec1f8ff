/*
 * Declares the contract for turning Xnp section collections into timestamped system-generated
 * event items and exposing the event entity controllers involved. Initialize has two overloads,
 * one with a timestamp setter and one without.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Driver
{
    public interface IXnpEventsDataParser
    {
        IEnumerable<IEventEntityController> EventEntityControllers { get; }

        void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter);

        IEnumerable<Tuple<XnpDateTime, ILantariaSystemGeneratedEventItem>> Read(XnpSectionCollection sectionCollection);

        void Initialize(string packetDescription);
    }
}
