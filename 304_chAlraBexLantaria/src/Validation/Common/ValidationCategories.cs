namespace ch.AlraBex.Lantaria.Validation.Common
{
    public static class ValidationCategories
    {
        public const string DataIntegrity = "DataIntegrity";

        public const string Metrology = "Metrology";

        public const string ChannelReferences = "ChannelReferences";
    }
}
