namespace ch.AlraBex.Lantaria.FileVersionManagement
{
    public partial class ZipFileVersionManager
    {
        public const string FileVersionManagerName = "ZipFileVersionManager";
    }
}
