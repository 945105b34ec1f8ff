/*
 * A data parser that builds data items from one section collection and stamps them with a server
 * timestamp supplied by the caller.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpVoltagesTemperaturesDataParser : IXnpDataParser
    {
        IEnumerable<IDataEntityController> DataEntityControllers { get; }

        IEnumerable<ILantariaDataItem> CreateItems(XnpSectionCollection sectionCollection, DateTime serverTimeStamp);
    }
}
