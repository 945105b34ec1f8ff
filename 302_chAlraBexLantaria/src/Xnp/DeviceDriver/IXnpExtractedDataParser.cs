/*
 * A parser for extracted data. From one section collection it reads the item timestamp or builds
 * timestamped items, given an allData flag and a device-to-server offset.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpExtractedDataParser : IXnpDataParser
    {
        IEnumerable<IDataEntityController> DataEntityControllers { get; }

        IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> CreateItems(bool allData, XnpSectionCollection sectionCollection,
            TimeSpan deviceToServerConversionOffset);

        XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection);
    }
}
