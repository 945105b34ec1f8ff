namespace ch.AlraBex.Lantaria;

public partial class LantariaEnvironment
{
    public static string TemporaryFilesDirectoryPath
    {
        get
        {
            var folder = Instance.GetFolder(SpecialFolder.CommonTemporary);
            if (folder == null)
            {
                return System.IO.Path.GetTempPath();
            }
            if (!folder.Exists)
            {
                folder.Create();
            }
            return folder.FullName;
        }
    }
}
