using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Client
{
	public static class ClientResources
	{
		private static ResourceManager resourceMan;

		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Client.ClientResources", typeof(ClientResources).Assembly);
				}
				return resourceMan;
			}
		}

		public static CultureInfo Culture { get; set; }

		public static string MSG_DATAINTERFACE_NOT_FOUND => ResourceManager.GetString("MSG_DATAINTERFACE_NOT_FOUND", Culture);

		public static string EXEPTION_MESSAGE_ObjectCannotBeNull => ResourceManager.GetString("EXEPTION_MESSAGE_ObjectCannotBeNull", Culture);

		public static string ErrorMessage_InvalidFileVersion => ResourceManager.GetString("ErrorMessage_InvalidFileVersion", Culture);

		public static string ErrorMessage_Open => ResourceManager.GetString("ErrorMessage_Open", Culture);

		public static string InvalidProjectFile => ResourceManager.GetString("InvalidProjectFile", Culture);
	}
}
