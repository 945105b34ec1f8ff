namespace ch.AlraBex.Lantaria.Utilities
{
    public static class EnvironmentUtility
    {
        public static string MachineName => Environment.MachineName;
    }
}
