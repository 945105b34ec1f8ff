/*
 * Declares a parser contract that takes a packet description, with or without a timestamp setter,
 * and turns an XNP section collection into timestamped system-generated event items, while also
 * exposing event entity controllers.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
    public interface IXnpEventsDataParser
    {
        IEnumerable<IEventEntityController> EventEntityControllers { get; }
        void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter);
        IEnumerable<System.Tuple<XnpDateTime, ILantariaSystemGeneratedEventItem>> Read(XnpSectionCollection sectionCollection);

        void Initialize(string packetDescription);
    }
}
