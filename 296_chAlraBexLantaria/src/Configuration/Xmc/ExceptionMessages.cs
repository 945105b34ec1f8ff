using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	internal static class ExceptionMessages
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(ExceptionMessages).FullName, typeof(ExceptionMessages).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string ArgReferenceId => ResourceManager.GetString(nameof(ArgReferenceId), Culture);

		public static string ReferenceIdTooFarAway => ResourceManager.GetString(nameof(ReferenceIdTooFarAway), Culture);

		public static string TooBig4BigEndingBitsErrorMessage => ResourceManager.GetString(nameof(TooBig4BigEndingBitsErrorMessage), Culture);
	}
}
