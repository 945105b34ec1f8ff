/*
 * Stores MetaDataInfo entries in a dictionary keyed by each entry's SystemName. The descriptor
 * overloads of the indexer and of Contains forward the descriptor's SystemName to the string
 * overloads, so both paths see the same entries.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.MetaData
{
    using System.Collections;
    using System.Collections.Generic;

    public class MetaDataCollection : IMetaDataCollection
    {
        private readonly Dictionary<string, MetaDataInfo> m_collection = new Dictionary<string, MetaDataInfo>();

        public int Count => this.m_collection.Count;

        public MetaDataInfo this[MetaDataDescriptor descriptor]
        {
            get { return this[descriptor.SystemName]; }
        }

        public MetaDataInfo this[string systemName]
        {
            // An unknown name throws KeyNotFoundException rather than returning null, so check
            // Contains first when the name may be absent.
            get { return this.m_collection[systemName]; }
        }

        public void Add(MetaDataInfo metaDataInfo)
        {
            // A second entry with a SystemName already present throws ArgumentException, which
            // keeps one entry per name.
            this.m_collection.Add(metaDataInfo.SystemName, metaDataInfo);
        }

        public bool Contains(MetaDataDescriptor descriptor)
        {
            return this.Contains(descriptor.SystemName);
        }

        public bool Contains(string systemName)
        {
            return this.m_collection.ContainsKey(systemName);
        }

        public IEnumerator<MetaDataInfo> GetEnumerator()
        {
            return this.m_collection.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
