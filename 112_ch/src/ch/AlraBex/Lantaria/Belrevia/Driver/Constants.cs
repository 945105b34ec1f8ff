using ch.AlraBex.Lantaria.Configuration.Belrevia;

namespace ch.AlraBex.Lantaria.Belrevia.Driver;

internal static class Constants
{
    public const string PathCymeDorXml = Telvodex2DeviceConfiguration.CYMEDOR_FILENAME;

    public const string PathCardAcquisitionServerXml = Telvodex2DeviceConfiguration.CARD_ACQUISITION_SERVER_FILENAME;

    public const string ManagedCardsFolder = "xmc";

    public const string GenericCardConfigurationFile = "config.xml";

    public const string DriverLogNamespace = "ch.AlraBex.Lantaria.Belrevia.Driver";
}
