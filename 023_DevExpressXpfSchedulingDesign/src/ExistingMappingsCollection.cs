/*
 * Holds the mapping-name-to-field pairs already set on a target, keyed by mapping name. Add throws
 * on a duplicate name, while Remove ignores unknown names and FindFieldByMappingName returns null
 * for them.
 */
using System.Collections.Generic;

namespace DevExpress.Xpf.Scheduling.Design {
    class ExistingMappingsCollection {
        Dictionary<string, FieldInfo> items = new Dictionary<string, FieldInfo>();
        public void Add(string mappingName, FieldInfo fieldInfo){
            items.Add(mappingName, fieldInfo);
        }
        public void Remove(string mappingName) {
            if(items.ContainsKey(mappingName))
                items.Remove(mappingName);
        }
        public IEnumerable<string> GetMappingNames() {
            return items.Keys;
        }
        public FieldInfo FindFieldByMappingName(string mappingName) {
            FieldInfo fieldInfo;
            if (items.TryGetValue(mappingName, out fieldInfo))
                return fieldInfo;
            return null;
        }
    }
}
