/*
 * Read-only, enumerable collection of metadata entries with a count, lookup by descriptor or by
 * system name, and matching Contains checks.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.MetaData
{
    public interface IMetaDataCollection : IEnumerable<MetaDataInfo>
    {
        int Count { get; }

        MetaDataInfo this[MetaDataDescriptor descriptor] { get; }

        MetaDataInfo this[string systemName] { get; }

        bool Contains(MetaDataDescriptor descriptor);

        bool Contains(string systemName);
    }
}
