namespace ch.AlraBex.Lantaria.DataManagement
{
    internal static class SolutionNameInfo
    {
        public const string DataManagement = "ch.AlraBex.Lantaria.DataManagement";
    }
}
