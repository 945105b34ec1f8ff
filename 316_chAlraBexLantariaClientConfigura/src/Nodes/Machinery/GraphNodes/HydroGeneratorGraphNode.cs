/*
 * Graph node wrapping a HydroGenerator; its RegisterProperties override only calls the base and
 * adds no properties.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Machinery.GraphNodes;

public class HydroGeneratorGraphNode(HydroGenerator hydroGenerator) : ConfigurationNodeGraphNode<HydroGenerator>(hydroGenerator)
{
    protected override void RegisterProperties()
    {
        base.RegisterProperties();
    }
}
