namespace ch.AlraBex.Lantaria.DataManagement.Hdf
{
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.DataManagement.Hdf.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string BackupSubTask_BackupData
		{
			get { return ResourceManager.GetString("BackupSubTask_BackupData", resourceCulture); }
		}

		internal static string Backup_ChunkCopied
		{
			get { return ResourceManager.GetString("Backup_ChunkCopied", resourceCulture); }
		}

		internal static string Backup_NumberOfFilesToBackup
		{
			get { return ResourceManager.GetString("Backup_NumberOfFilesToBackup", resourceCulture); }
		}

		internal static string Backup_NumberOfFilesToDeleteFromBackup
		{
			get { return ResourceManager.GetString("Backup_NumberOfFilesToDeleteFromBackup", resourceCulture); }
		}

		internal static string Backup_ScanForFilesMessage
		{
			get { return ResourceManager.GetString("Backup_ScanForFilesMessage", resourceCulture); }
		}

		internal static string Backup_TotalNumberOfFilesSaved
		{
			get { return ResourceManager.GetString("Backup_TotalNumberOfFilesSaved", resourceCulture); }
		}
	}
}
