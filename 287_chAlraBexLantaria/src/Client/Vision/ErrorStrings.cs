using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	internal static class ErrorStrings
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Client.Vision.ErrorStrings", typeof(ErrorStrings).Assembly);
				}
				return resourceMan;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static string ErrorMessage_PrintFailed => ResourceManager.GetString("ErrorMessage_PrintFailed", Culture);
	}
}
