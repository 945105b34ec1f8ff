/*
 * Adds folders, hidden groups and an enumeration of all root groups to a node that already holds
 * data groups.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

[SuppressMessage("ReSharper", "CheckNamespace")]
public interface IDataStorageParent : IDataStorageGroupParent
{
    ItemCollection<DataStorageFolder> Folders { get; }

    IEnumerable<DataStorageGroupBase> AllRootDataGroups { get; }

    ItemCollection<HiddenDataStorageGroup> HiddenDataGroups { get; }
}
