using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	internal static class RPCVersion
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(RPCVersion).FullName, typeof(RPCVersion).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string ProcessingBlockNameSuggestion => ResourceManager.GetString(nameof(ProcessingBlockNameSuggestion), Culture);

		public static string PrincipalSpectrumNameSuggestion => ResourceManager.GetString(nameof(PrincipalSpectrumNameSuggestion), Culture);
	}
}
