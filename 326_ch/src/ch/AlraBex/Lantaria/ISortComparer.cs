using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils.Interfaces;

namespace ch.AlraBex.Lantaria
{
	public interface ISortComparer
	{
		int CompareNodes(IConfigurationNode obj1, IConfigurationNode obj2, bool ascending);

		int CompareGroups(IGroupNode group1, IGroupNode group2, bool ascending);
	}
}
