using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Resources
{
	public static class LantariaExceptionValidationMessages
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(LantariaExceptionValidationMessages).FullName, typeof(LantariaExceptionValidationMessages).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string MGCIWVGBGV => ResourceManager.GetString(nameof(MGCIWVGBGV), Culture);

		public static string EWBBPOXIDU => ResourceManager.GetString(nameof(EWBBPOXIDU), Culture);
	}
}
