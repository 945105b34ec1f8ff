/*
 * Orders configuration nodes and groups for display. Nodes of the same type sort by name; nodes of
 * different types sort by the type's SortIndex, then by type name. Groups sort by SortIndex, then
 * by name. Descending order swaps the operands rather than negating the result.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Interfaces;

namespace ch.AlraBex.Lantaria
{
	public class StandardSortComparer : ISortComparer 
	{
        public int CompareNodes(IConfigurationNode obj1, IConfigurationNode obj2, bool ascending)
		{
			if (obj1 == null) throw new ArgumentNullException("obj1");
			if (obj2 == null) throw new ArgumentNullException("obj2");

			// Type equality decides the branch, so two types with equal SortIndex but different
			// identity compare by type name, not node name.
			if (obj1.Type.Equals(obj2.Type)) return CompareNames(obj1.Name, obj2.Name, ascending);
			else return CompareTypes(obj1.Type, obj2.Type, ascending);
		}

        public int CompareGroups(IGroupNode group1, IGroupNode group2, bool ascending)
		{
			if (group1 == null) throw new ArgumentNullException("group1");
			if (group2 == null) throw new ArgumentNullException("group2");

			if (group1.SortIndex == group2.SortIndex)
			{
				if (ascending) return group1.Name.CompareTo(group2.Name);
				else return group2.Name.CompareTo(group1.Name);	
			}

			if (ascending) return group1.SortIndex.CompareTo(group2.SortIndex);
			else return group2.SortIndex.CompareTo(group1.SortIndex);			
		}

        private static int CompareTypes(ConfigurationNodeType nodeType1, ConfigurationNodeType nodeType2, bool ascending)
		{
			if (nodeType1.Equals(nodeType2)) return 0;

			if (nodeType1.SortIndex == nodeType2.SortIndex)
			{
				if (ascending) return nodeType1.Name.CompareTo(nodeType2.Name);
				else return nodeType2.Name.CompareTo(nodeType1.Name);
			}
			if (ascending) return nodeType1.SortIndex.CompareTo(nodeType2.SortIndex);
			else return nodeType2.SortIndex.CompareTo(nodeType1.SortIndex);
		}

		private static int CompareNames(string name1, string name2, bool ascending)
		{
			// The equality check returns 0 first, so two null names compare equal; CompareTo is
			// culture-sensitive.
			if (name1 == name2) return 0;
            if (ascending) return name1.CompareTo(name2);
            else return name2.CompareTo(name1);
		}
	}
}
