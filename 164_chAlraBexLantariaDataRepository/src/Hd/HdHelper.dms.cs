namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public static partial class HdHelper
    {
        public const string DmConfigurationFileMeasurementDataNodeName = "MeasurementData";

        public const string DmXmlConfigurationFileVirtualChannelNodeName = "VirtualChannel";

        public const string HdDmXmlConfigurationFileYAxisNodeName = "YAxis";

        public const string HdDmXmlConfigurationFileNumberOfPointsAttributeName = "NumberOfPoints";

        public const string HdDmXmlConfigurationFileDataEntityIdNodeName = "DataEntityId";

        public const string HdDmXmlConfigurationFileValueAttributeName = "Value";
    }
}
