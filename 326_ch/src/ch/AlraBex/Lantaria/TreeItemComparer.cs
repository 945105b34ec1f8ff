/*
 * Sorts Nevron tree nodes. Two captions from CommonConstants are pinned first (ascending) or last
 * (descending), matched case-insensitively. Otherwise nodes tagged with configuration nodes or
 * groups go to the ISortComparer, groups precede configuration nodes in ascending order, and
 * anything else falls back to the Nevron base comparison.
 */
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria
{
	public class TreeItemComparer : NLightUIItemComparer
	{
		private readonly ISortComparer m_sortComparer;

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeItemComparer"/> class.
		/// </summary>
		/// <param name="sortComparer">The sort comparer.</param>
		public TreeItemComparer(ISortComparer sortComparer)
		{
			// Leaves the sort direction to the base class's parameterless constructor.
			m_sortComparer = sortComparer;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeItemComparer"/> class.
		/// </summary>
		/// <param name="sortComparer">The sort comparer.</param>
		/// <param name="ascending">if set to <c>true</c> [ascending].</param>
		public TreeItemComparer(ISortComparer sortComparer, bool ascending)
			: base(ascending)
		{
			m_sortComparer = sortComparer;
		}

		public override int Compare(object o1, object o2)
		{
			//Check Special groups 
			NTreeNode nNode1 = o1 as NTreeNode;
			NTreeNode nNode2 = o2 as NTreeNode;
			// Caption checks run before tag checks and in a fixed order: a node captioned "Spectra
			// and Waveforms" precedes one captioned "Spectra" when ascending.
			if (nNode1 != null && nNode2 != null)
			{
				int retVal;
				//Check for specail group 1
				if (CheckSpecialGroup(nNode1, nNode2, CommonConstants.SPECTRA_AND_WAVEFORMS_TEXT, out retVal)) return retVal;
				//Check for specail group 2
				if (CheckSpecialGroup(nNode1, nNode2, CommonConstants.SPECTRA_TEXT, out retVal)) return retVal;
				
				var configNode1 = nNode1.Tag as ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode;
				var configNode2 = nNode2.Tag as ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode;

				if (configNode1 != null && configNode2 != null)
				{
					return m_sortComparer.CompareNodes(configNode1, configNode2, Ascending);
				}
				var node1 = nNode1.Tag as ch.AlraBex.Lantaria.Configuration.Utils.Interfaces.IGroupNode;
				var node2 = nNode2.Tag as ch.AlraBex.Lantaria.Configuration.Utils.Interfaces.IGroupNode;

				if (node1 != null && node2 != null)
				{
					return m_sortComparer.CompareGroups(node1, node2, Ascending);
				}
				// Mixed tags: groups come before configuration nodes when ascending, after them
				// when descending.
				if (nNode1.Tag is ch.AlraBex.Lantaria.Configuration.Utils.Interfaces.IGroupNode && nNode2.Tag is ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode)
				{
					return Ascending ? -1 : 1;
				}
				if (nNode2.Tag is ch.AlraBex.Lantaria.Configuration.Utils.Interfaces.IGroupNode && nNode1.Tag is ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode)
				{
					return Ascending ? 1 : -1;
				}
			}

			// Non-tree items, or tree nodes whose tags match none of the cases, use the base
			// comparer.
			return base.Compare(o1, o2);
		}

		private bool CheckSpecialGroup(NLightUIItem item1, NLightUIItem item2, string groupName, out int returnValue)
		{
			// Example, ascending: "SPECTRA" against "Alpha" lowers to match "spectra", so it
			// returns -1 and sorts first; two matching nodes compare equal.
			string s1 = item1.Text.ToLower();
			string s2 = item2.Text.ToLower();
			string n = groupName.ToLower();
			if (s1 == n && s2 == n)
			{ returnValue = 0; return true; }
			else if (s1 == n)
			{ returnValue = Ascending ? -1 : 1; return true; }
			else if (s2 == n)
			{ returnValue = Ascending ? 1 : -1; return true; }

			returnValue = 0;
			return false;
		}
	}
}
