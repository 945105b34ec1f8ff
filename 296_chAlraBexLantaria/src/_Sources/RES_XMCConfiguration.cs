using System.Globalization;
using System.Resources;

namespace _Sources.Networks.XmcConfiguration
{
	internal static class RES_XMCConfiguration
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(RES_XMCConfiguration).FullName, typeof(RES_XMCConfiguration).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string DFSOLMORVRTFBNBOONMLMIRJ => ResourceManager.GetString(nameof(DFSOLMORVRTFBNBOONMLMIRJ), Culture);

		public static string DFSOLMORVRTFDSONOWEONSTSFXT => ResourceManager.GetString(nameof(DFSOLMORVRTFDSONOWEONSTSFXT), Culture);

		public static string DFSOLMORVRTFFVKKBUHFEAQAFAXWYF => ResourceManager.GetString(nameof(DFSOLMORVRTFFVKKBUHFEAQAFAXWYF), Culture);

		public static string EFDLMRHHWTGGKGEFWVUMIOXJAGFT => ResourceManager.GetString(nameof(EFDLMRHHWTGGKGEFWVUMIOXJAGFT), Culture);

		public static string EFDLMRHHWTNBJNAUMWXITPXLPLBLX => ResourceManager.GetString(nameof(EFDLMRHHWTNBJNAUMWXITPXLPLBLX), Culture);
	}
}
