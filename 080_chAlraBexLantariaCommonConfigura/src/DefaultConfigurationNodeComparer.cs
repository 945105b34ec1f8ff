using System.Collections;

namespace ch.AlraBex.Lantaria.Common.Configuration;

public class DefaultConfigurationNodeComparer : IComparer<IConfigurationNode>, IComparer
{
	public int Compare(IConfigurationNode x, IConfigurationNode y)
	{
		return StringComparer.CurrentCulture.Compare(x?.Name, y?.Name);
	}

	int IComparer.Compare(object x, object y)
	{
		return Compare(x as IConfigurationNode, y as IConfigurationNode);
	}
}
