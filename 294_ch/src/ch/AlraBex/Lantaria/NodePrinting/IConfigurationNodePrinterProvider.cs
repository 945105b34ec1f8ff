using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.NodePrinting
{
    public interface IConfigurationNodePrinterProvider
    {
        bool IsSupported(IConfigurationNode node);

        ConfigurationNodePrinter GetPrinter(IConfigurationNode node);
    }
}
