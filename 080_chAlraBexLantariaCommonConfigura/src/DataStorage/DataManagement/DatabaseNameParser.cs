namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

public static class DatabaseNameParser
{
    public static class Roots
    {
        public static string CommonApplicationData => LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.CommonApplicationData);
    }
}
