using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Common.Windows.Properties
{
	public static class Resources
	{
		private static ResourceManager resourceMan;

		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Common.Windows.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		public static CultureInfo Culture { get; set; }

		public static string AlertDuplicateNames => ResourceManager.GetString("AlertDuplicateNames", Culture);

		public static string AlertEmptyName => ResourceManager.GetString("AlertEmptyName", Culture);

		public static string AlertInvalidDatabaseId => ResourceManager.GetString("AlertInvalidDatabaseId", Culture);

		public static string AlertReservedNames => ResourceManager.GetString("AlertReservedNames", Culture);
	}
}
