/*
 * Sorts modification records chronologically, using a Guid drawn at construction to break ties so
 * entries with equal dates still order consistently.
 */
using System;

namespace Lantaria.Discovery.Bonjour
{
    internal class ModificationEntry : IComparable<ModificationEntry>, IComparable
    {
        public DateTime ModificationDate { get; set; }
        public Guid Guid { get; set; }
        public ModificationEntry(DateTime modificationDate)
        {
            ModificationDate = modificationDate;
            Guid = Guid.NewGuid();
        }

        public int CompareTo(ModificationEntry other)
        {
            var result = ModificationDate.CompareTo(other.ModificationDate);
            if(result == 0)
            {
                // Same timestamp: fall back to Guid order, so two distinct entries made at the
                // same moment still compare non-zero.
                result = Guid.CompareTo(other.Guid);
            }
            return result;
        }

        public int CompareTo(object obj)
        {
            if(obj is ModificationEntry)
            {
                return CompareTo((ModificationEntry) obj);
            }

            // Null or any other type yields -1, placing this entry before it.
            return -1;
        }
    }
}
