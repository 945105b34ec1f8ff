/*
 * Pairs a WPF compact generator user control with a view model that hands its width and stacked
 * height to the machine component base.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Generator;

public partial class GeneratorCompact : UserControl
{
    public GeneratorCompact()
    {
        this.InitializeComponent();
    }
}

public class GeneratorCompactViewModel : MachineComponentViewModel
{
    public const double WIDTH = 134;
    public const double ORIENTED_SENSOR_HEIGHT = 122;
    public const double SENSOR_HEIGHT = 24;
    public const double COMPONENT_HEIGHT = 99;
    /// <summary>
    /// Adds the two sensor areas and the body without any gap term: 122 + 24 + 99 = 245.
    /// </summary>
    public const double HEIGHT = ORIENTED_SENSOR_HEIGHT + SENSOR_HEIGHT + COMPONENT_HEIGHT;
    /// <summary>
    /// A fixed value, not derived from the other constants.
    /// </summary>
    public const double CONNECTION_POINT_HEIGHT = 181;
    
    public GeneratorCompactViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
}
