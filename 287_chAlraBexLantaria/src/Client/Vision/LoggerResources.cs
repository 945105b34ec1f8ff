using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	internal static class LoggerResources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Client.Vision.LoggerResources", typeof(LoggerResources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static string TreeNodeIdParsedFailed => ResourceManager.GetString("TreeNodeIdParsedFailed", Culture);

		internal static string XmlAttributeParsedFailed => ResourceManager.GetString("XmlAttributeParsedFailed", Culture);
	}
}
