namespace ch.AlraBex.Lantaria.Configuration.Xmc.V1
{
    public static class Namespace
    {
        public static class Xsd
        {
            public const string XmlNamespace = "urn:ch.AlraBex.Lantaria:XmcFirmwareConfiguration";

            public static class Values
            {
                public static class RectifierUtils
                {
                    public static class Name
                    {
                        public const string Peak = "Peak";
                        public const string Rms = "Rms";
                        public const string Minimum = "Minimum";
                        public const string Maximum = "Maximum";
                        public const string Mean = "Mean";
                        public const string CommonModeVoltage = "CommonModeVoltage";
                        public const string BandRms = "BandRms";
                        public const string LineBandPeak = "LineBandPeak";
                    }
                }
            }
        }
    }
}
