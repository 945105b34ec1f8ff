/*
 * Adds buffered lookup to a data reader. Items of type T are fetched per data entity, either at
 * one timestamp through a try-pattern or from a given timestamp onward.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpBufferedDataReader<T> : IXnpDataReader
        where T : class, ILantariaDataItem
    {
        bool TryGetDataItem(ILantariaDataEntityIdentifier dataEntityIdentifier, XnpDateTime timestamp,
            out Tuple<XnpDateTime, T> dataItem);

        IEnumerable<Tuple<XnpDateTime, T>> GetDataItems(ILantariaDataEntityIdentifier dataEntityIdentifier, XnpDateTime from);
    }
}
