/*
 * Groups mappings by category and keeps insertion order within each category. Add creates a
 * category's list on first use. GetMappingEnumerable goes category by category in the order the
 * dictionary lists its keys, then through each list in order. GetMappingsByCategory throws
 * KeyNotFoundException for a category that was never added.
 */
using System.Collections.Generic;

namespace DevExpress.Xpf.Scheduling.Design {
    class MappingInfoCollection {
        readonly Dictionary<MappingCategory, List<MappingInfo>> mappings = new Dictionary<MappingCategory, List<MappingInfo>>();

        public IEnumerable<MappingInfo> GetMappingEnumerable() {
            foreach(var category in mappings.Keys) {
                var mappingCollection = GetMappingsByCategory(category);
                // The count is read once per category, so a mapping added to that list during
                // enumeration is not yielded in the same pass.
                int count = mappingCollection.Count;
                for(int i = 0; i < count; i++)
                    yield return mappingCollection[i];
            }
        }
        public List<MappingInfo> GetMappingsByCategory(MappingCategory category) {
            return mappings[category];
        }

        public void Add(MappingInfo info) {
            MappingCategory category = info.Category;
            List<MappingInfo> mappingCollection = GetOrCreateMappingsByCategory(category);
            mappingCollection.Add(info);
        }
        List<MappingInfo> GetOrCreateMappingsByCategory(MappingCategory category) {
            List<MappingInfo> items;
            if (mappings.TryGetValue(category, out items))
                return items;

            items = new List<MappingInfo>();
            mappings.Add(category, items);
            return items;
        }
    }
}
