/*
 * Base for bearing views: it passes size and connection mappings to MachineComponentViewModel and
 * exposes the component as a Bearing, which is null when the component is not a Bearing.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Bearings;

public class BearingViewModel : MachineComponentViewModel
{
    public Bearing Bearing => this.MachineComponent as Bearing;


    public BearingViewModel(DescribedMachineComponent machineComponent, double width, double height,
        ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, width, height, connectionDescriptorMappings)
    {
    }
}
