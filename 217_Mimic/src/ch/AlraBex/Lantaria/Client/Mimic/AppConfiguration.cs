namespace ch.AlraBex.Lantaria.Client.Mimic
{
    internal static class AppConfiguration
    {
        public const string ViewHardware = "{8973F4F1-4287-4221-9DD4-D90F069B723E}";

        public const string ViewMachinery = "{1DE62445-B424-4755-8469-9E64F9F62F76}";

        public const string EnumFormat = "D";
    }
}
