namespace ch.AlraBex.Lantaria.Dms.Driver
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string DataItemsWrittenPerSecondPerfCounterName
        {
            get { return ResourceManager.GetString(nameof(DataItemsWrittenPerSecondPerfCounterName), Culture); }
        }

        internal static string WaveformDataReaderName
        {
            get { return ResourceManager.GetString(nameof(WaveformDataReaderName), Culture); }
        }
    }
}
