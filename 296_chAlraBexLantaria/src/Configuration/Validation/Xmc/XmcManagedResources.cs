using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc
{
	internal static class XmcManagedResources
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(XmcManagedResources).FullName, typeof(XmcManagedResources).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string AlarmDataEntityFrequencyMaxFullDisplayValueNull => ResourceManager.GetString(nameof(AlarmDataEntityFrequencyMaxFullDisplayValueNull), Culture);

		public static string AlarmDataEntityFrequencyMinFullDisplayValueNull => ResourceManager.GetString(nameof(AlarmDataEntityFrequencyMinFullDisplayValueNull), Culture);

		public static string AlarmDataEntityMaxFullDisplayValueNull => ResourceManager.GetString(nameof(AlarmDataEntityMaxFullDisplayValueNull), Culture);

		public static string AlarmDataEntityMinFullDisplayValueNull => ResourceManager.GetString(nameof(AlarmDataEntityMinFullDisplayValueNull), Culture);
	}
}
