/*
 * Registers this assembly's package globals, configuration node types, serialization definitions,
 * protobuf subtypes and CSV reader factories when the host initializes it.
 */
#nullable enable

using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ch.AlraBex.Lantaria.CsvGateway;
using ch.AlraBex.Lantaria.Initialization;

internal partial class CsvGatewayAssemblyInitializer : IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        // Calling the empty Register method runs the static constructor, which registers the
        // resource manager under two names.
        CsvGatewayPackageGlobalProvider.Register();
        CsvGatewayConfigurationNodeTypeProvider.Register();
        SerializationRegister.RegisterDefinitions();
        ProtoSerializationRegister.RegisterSubTypes();
        CsvGatewayDataItemCsvReaderFactoriesRegister.RegisterFactories();
    }
}
