namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal static class RtmIdentifier
    {
        public const string XmcFullSpectrumX400IssueWhileReadingBinDataFile = "Device {0}: the spectrum data of a full spectrum could not be read.";
        public const string XmcFullSpectrumIncoherencyConfigurationVsData = "Device {0}: the data of full spectrum {1} does not match the configuration of its spectra {2} and {3}.";
        public const string XmcFullSpectrumIssueWhileProcessingBinDataFile = "Device {0}: the spectrum data of a full spectrum could not be processed.";
    }
}
