namespace ch.AlraBex.Lantaria.Xmc
{
    internal static class Guids
    {
        internal static class Providers
        {
            internal static class Data
            {
                public const string States = "88EB42F1-2CFD-40C6-96B7-CC3A5B12D974";
            }

            internal static class Configuration
            {
                public const string States = "CAE080FF-53AD-49A3-A690-47E264F2ED68";
            }
        }
    }
}
