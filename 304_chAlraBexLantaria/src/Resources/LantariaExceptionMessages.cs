using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Resources
{
	public static class LantariaExceptionMessages
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(LantariaExceptionMessages).FullName, typeof(LantariaExceptionMessages).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string ADLLYCVHPX => ResourceManager.GetString(nameof(ADLLYCVHPX), Culture);
	}
}
