/*
 * A parser for dynamic data that keeps dynamic entities keyed by uint, each paired with a float
 * factor. From one section collection it reads the item timestamp or builds a dynamic item using a
 * device-to-server offset.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpDynamicDataParser : IXnpDataParser
    {
        Dictionary<uint, (IDynamicDataEntity, float factor)> EntityReferences { get; }

        ILantariaDynamicDataItem CreateItem(XnpSectionCollection sectionCollection,
            TimeSpan deviceToServerConversionOffset);

        XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection);
    }
}
