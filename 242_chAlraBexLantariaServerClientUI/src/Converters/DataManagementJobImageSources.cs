using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Client.UI.Converters
{
	internal static class DataManagementJobImageSources
	{
		private const string IMAGES_PATH = "pack://application:,,,/ch.AlraBex.Lantaria.Server.Client.UI;component/Resources/Images/";

		public static bool IsFinished(DataManagementJobStatusDefinition status)
		{
			return status != null && (status.Equals(DataManagementJobStatusDefinition.Finished) || status.Equals(DataManagementJobStatusDefinition.Cancelled) || status.Equals(DataManagementJobStatusDefinition.Error) || status.Equals(DataManagementJobStatusDefinition.Trashed));
		}

		public static ImageSource GetStatusImage(DataManagementJobStatusDefinition status)
		{
			return status == null ? null : GetImage("Status" + status.DefinitionName + "_16x16.png");
		}

		public static ImageSource GetTypeImage(DataManagementJobTypeDefinition type)
		{
			if (type == null)
			{
				return null;
			}
			if (type.Equals(DataManagementJobTypeDefinition.CopyDataManagementJobTypeDefinition))
			{
				return GetImage("JobCopy_16x16.png");
			}
			if (type.Equals(DataManagementJobTypeDefinition.PurgeDataManagementJobTypeDefinition))
			{
				return GetImage("JobPurge_16x16.png");
			}
			if (type.Equals(DataManagementJobTypeDefinition.BackupDataManagementJobTypeDefinition))
			{
				return GetImage("JobBackup_16x16.png");
			}
			return null;
		}

		private static ImageSource GetImage(string fileName)
		{
			try
			{
				BitmapImage image = new BitmapImage();
				image.BeginInit();
				image.UriSource = new Uri(IMAGES_PATH + fileName, UriKind.Absolute);
				image.CacheOption = BitmapCacheOption.OnLoad;
				image.EndInit();
				image.Freeze();
				return image;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
