using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public static class HdPackageHelper
	{
		public static IEnumerable<int> GetConfigurationsRevision(IHdDataRepository dataRepository)
		{
			return dataRepository.ConfigurationAccess.GetReader().GetRevisions();
		}
	}
}
