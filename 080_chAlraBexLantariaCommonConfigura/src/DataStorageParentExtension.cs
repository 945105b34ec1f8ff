/*
 * Collects the data groups under a data storage parent by walking its folders depth first.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    internal static class DataStorageParentExtension
    {
        /// <summary>
        /// The result contains the parent's visible groups, then its hidden groups, then the groups
        /// of each folder, in that order. A parent with nothing in it gives an empty list.
        /// </summary>
        public static IEnumerable<DataStorageGroupBase> GetAllRootDataGroups(this IDataStorageParent parent)
        {
            var groups = new List<DataStorageGroupBase>();
            GetAllGroups(parent, groups);
            return groups;
        }

        /// <summary>
        /// Each folder is passed back in as a parent, so groups at any depth are added to the same
        /// list.
        /// </summary>
        private static void GetAllGroups(IDataStorageParent parent, List<DataStorageGroupBase> groups)
        {
            groups.AddRange(parent.DataGroups);
            groups.AddRange(parent.HiddenDataGroups);
            foreach (var f in parent.Folders)
            {
                GetAllGroups(f, groups);
            }
        }
    }
}
