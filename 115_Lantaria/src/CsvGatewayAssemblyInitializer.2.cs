using ch.AlraBex.Lantaria.CsvGateway;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ch.AlraBex.Lantaria.Initialization;

/// <summary>
/// Entry point the monitoring system calls when this component loads; registers the gateway's
/// packages, node types, serializers and CSV reader factories.
/// </summary>
internal class CsvGatewayAssemblyInitializer : IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        CsvGatewayPackageGlobalProvider.Register();
        CsvGatewayConfigurationNodeTypeProvider.Register();
        SerializationRegister.RegisterDefinitions();
        // Protocol-buffer subtypes are registered after the serialization definitions, keeping
        // that order.
        ProtoSerializationRegister.RegisterSubTypes();
        CsvGatewayDataItemCsvReaderFactoriesRegister.RegisterFactories();
    }
}
