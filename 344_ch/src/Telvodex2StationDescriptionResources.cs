using System.Drawing;
using System.Globalization;
using System.Resources;

internal class Telvodex2StationDescriptionResources
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal static ResourceManager ResourceManager
	{
		get
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager("Telvodex2StationDescriptionResources", typeof(Telvodex2StationDescriptionResources).Assembly);
			}
			return resourceMan;
		}
	}

	internal static CultureInfo Culture
	{
		get
		{
			return resourceCulture;
		}
		set
		{
			resourceCulture = value;
		}
	}

	internal static Bitmap DescriptorIcon => (Bitmap)ResourceManager.GetObject("DescriptorIcon", resourceCulture);

	internal static string DescriptorText => ResourceManager.GetString("DescriptorText", resourceCulture);

	internal static string ErrorMsg_CardInaccessible => ResourceManager.GetString("ErrorMsg_CardInaccessible", resourceCulture);

	internal static string ErrorMsg_CardRefuseConnection => ResourceManager.GetString("ErrorMsg_CardRefuseConnection", resourceCulture);

	internal static string ErrorMsg_RequestTimeout => ResourceManager.GetString("ErrorMsg_RequestTimeout", resourceCulture);

	internal static string FileExtension => ResourceManager.GetString("FileExtension", resourceCulture);

	internal static string FileFilter => ResourceManager.GetString("FileFilter", resourceCulture);

	internal static string FileName => ResourceManager.GetString("FileName", resourceCulture);

	internal static string SuccessMessage => ResourceManager.GetString("SuccessMessage", resourceCulture);

	internal static string SuccessMessageBoxTitle => ResourceManager.GetString("SuccessMessageBoxTitle", resourceCulture);

	internal Telvodex2StationDescriptionResources()
	{
	}
}
