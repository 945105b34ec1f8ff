namespace ch.AlraBex.Lantaria.Server.Common
{
    public static class KnownProductCode
    {
        public const int Lantaria2SuiteEngBase = 101;
    }

    public static class LantariaLantariaLicenseElement
    {
        public const int Entity = 102;
    }
}
