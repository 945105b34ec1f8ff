namespace ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings
{
    internal static class kXmlElementNames
    {
        public const string StandardSamplingSettings = "StandardSamplingSettings";

        public const string SamplingMode = "SamplingMode";

        public const string SamplingRate = "SamplingRate";

        public const string BandWidth = "BandWidth";
    }
}
