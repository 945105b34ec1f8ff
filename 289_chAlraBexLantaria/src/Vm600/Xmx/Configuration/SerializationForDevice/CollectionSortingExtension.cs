using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice
{
	/// <summary>
	/// Collection sorting tools
	/// </summary>
	static class CollectionSortingExtension
	{
		#region Public Methods

		/// <summary>
		/// Sorts specified collection and returns it as a new collection.
		/// Sorting criterium is the user id.
		/// </summary>
		public static System.Collections.ObjectModel.ReadOnlyCollection<T> SortOnDeviceOrder<T>(this IEnumerable<T> collection) where T : IConfigurationNode
		{
			// Inactive nodes are dropped before sorting. The result is a fresh list, so the
			// caller's collection is never reordered.
			var newCollection = new List<T>(collection).Where(e => e.IsActive).ToList();
			// List.Sort is not stable, so nodes with equal hardware user ids may come out in any
			// order.
			newCollection.Sort(CompareConfigurationNodes);

			return newCollection.AsReadOnly();
		}

		#endregion
		
		#region Private Methods

		/// <summary>
		/// Compares the two configuration nodes given in parameter.
		/// </summary>
		/// <param name="configurationNode1">The configuration node to compare 1.</param>
		/// <param name="configurationNode2">The configuration node to compare 2.</param>
		/// <returns>
		/// Standard comparer result from <see cref="System.String.CompareTo(string)"/>
		/// </returns>
		private static int CompareConfigurationNodes<T>(T configurationNode1, T configurationNode2) where T : IConfigurationNode
		{
			// Invariant-culture comparison is linguistic, not ordinal, so results do not depend on
			// the machine's culture. A null id sorts before any string.
			return System.StringComparer.InvariantCulture.Compare(
				configurationNode1.GetUserId(ConfigurationView.Hardware),
				configurationNode2.GetUserId(ConfigurationView.Hardware));
		}

		#endregion
	}
}
