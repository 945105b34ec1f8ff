using System.Collections.Generic;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public static class HdPackageAccessLoader
	{
		public static List<IHdPackageAccess> GetPackageAccessComponents()
		{
			return ComponentLoader.LoadComponents<IHdPackageAccess>(SearchOption.TopDirectoryOnly);
		}
	}
}
