/*
 * Marks a configuration node that holds a collection of data storage groups.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

[SuppressMessage("ReSharper", "CheckNamespace")]
public interface IDataStorageGroupParent : IConfigurationNode
{
    ItemCollection<DataStorageGroup> DataGroups { get; }
}
