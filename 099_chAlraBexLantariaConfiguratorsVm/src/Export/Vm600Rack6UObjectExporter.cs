using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Export
{
    public class Vm600Rack6UObjectExporter : Vm600RackObjectExporter<Vm600Rack6U>
    {
    }
}
