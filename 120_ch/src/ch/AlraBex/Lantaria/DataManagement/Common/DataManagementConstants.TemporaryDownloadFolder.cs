namespace ch.AlraBex.Lantaria.DataManagement.Common
{
	public static partial class DataManagementConstants
	{
		public static string TemporaryDownloadFolderName = "TemporaryDownload";
	}
}
