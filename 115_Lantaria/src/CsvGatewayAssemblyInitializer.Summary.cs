using ch.AlraBex.Lantaria.CsvGateway;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ch.AlraBex.Lantaria.Initialization;

/// <summary>
/// Entry point the monitoring system calls when this component loads; registers the gateway's
/// packages, node types, serializers and CSV reader factories.
/// </summary>
internal partial class CsvGatewayAssemblyInitializer
{
}
