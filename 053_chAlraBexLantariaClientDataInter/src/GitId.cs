using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
	internal static class GitId
	{
		private static ResourceManager _resourceManager;

		public static ResourceManager ResourceManager => _resourceManager ??= new ResourceManager(typeof(GitId).FullName, typeof(GitId).Assembly);

		public static CultureInfo Culture { get; set; }

		public static string IEODTWCIFT => ResourceManager.GetString(nameof(IEODTWCIFT), Culture);

		public static string IJDICMIQMM => ResourceManager.GetString(nameof(IJDICMIQMM), Culture);

		public static string IENSPIIDSK => ResourceManager.GetString(nameof(IENSPIIDSK), Culture);

		public static string IELDLMJWIA => ResourceManager.GetString(nameof(IELDLMJWIA), Culture);

		public static string IKCIIJSG => ResourceManager.GetString(nameof(IKCIIJSG), Culture);

		public static string JDKJOG => ResourceManager.GetString(nameof(JDKJOG), Culture);
	}
}
