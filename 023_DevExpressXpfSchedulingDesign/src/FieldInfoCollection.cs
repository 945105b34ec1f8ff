/*
 * Ordered list of fields that can be added to, trimmed, merged with another collection and
 * searched by name. FindByName returns the first field whose name equals the given one and is not
 * the Empty placeholder, or null when none matches; an out-of-range index throws.
 */
using System.Collections.Generic;

namespace DevExpress.Xpf.Scheduling.Design {
    class FieldInfoCollection {
        readonly List<FieldInfo> items = new List<FieldInfo>();

        public FieldInfo this[int index] { get { return items[index]; } }

        public int Count { get { return items.Count; } }

        public void Add(FieldInfo info) {
            items.Add(info);
        }
        public void Remove(FieldInfo info) {
            items.Remove(info);
        }
        public void AddRange(FieldInfoCollection other) {
            items.AddRange(other.items);
        }
        public IEnumerable<FieldInfo> GetEnumerable() {
            return items;
        }
        public FieldInfo FindByName(string name){
            return items.Find(f => f.IsEqualsName(name));
        }
    }
}
