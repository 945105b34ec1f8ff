using System.Globalization;
using System.Resources;

namespace _Sources.Networks.Xmc
{
	internal static class RES_XMC
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(RES_XMC).FullName, typeof(RES_XMC).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string DFSOLMORVRTFBONHDRXSTDH => ResourceManager.GetString(nameof(DFSOLMORVRTFBONHDRXSTDH), Culture);

		public static string EFDLMRHHWTHYSERJVIXITETRY => ResourceManager.GetString(nameof(EFDLMRHHWTHYSERJVIXITETRY), Culture);

		public static string EFDLMRHHWTJQIEKMFTCGEALZKPZFY => ResourceManager.GetString(nameof(EFDLMRHHWTJQIEKMFTCGEALZKPZFY), Culture);

		public static string EFDLMRHHWTLKOUXMHGENDLRMJXIE => ResourceManager.GetString(nameof(EFDLMRHHWTLKOUXMHGENDLRMJXIE), Culture);

		public static string EFDLMRHHWTNWGARWUZTGSMZHVDYPOW => ResourceManager.GetString(nameof(EFDLMRHHWTNWGARWUZTGSMZHVDYPOW), Culture);
	}
}
