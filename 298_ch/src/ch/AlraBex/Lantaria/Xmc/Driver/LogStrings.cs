namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal static class LogStrings
    {
        public const string XMC_DRIVER = "XmcDriver";
        public const string DRVR_BEFORE_AFTER_TS_CONV = "{0}: device timestamp {1} converted to {2}";
        public const string DRVR_OUTPUT_BLOCKS_NOT_CONTAINED = "{0}: the packet of device {1} does not contain the output block {2}";
        public const string DRVR_DATA_ENTTITY_CONTROLLER_CREATION_FAILED = "The data entity controller could not be found for ";
    }
}
