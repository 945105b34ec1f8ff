/*
 * Pairs a WPF user control, which loads its markup, with a view model that hands a fixed width and
 * a stacked height to the shared machine component base.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.ElectricMotors;

public partial class ElectricMotorCompact : UserControl
{
    public ElectricMotorCompact()
    {
        this.InitializeComponent();
    }
}

public class ElectricMotorCompactViewModel : MachineComponentViewModel
{
    public const double WIDTH = 127;
    public const double SENSOR_UP_HEIGHT = 120;
    public const double SENSOR_DOWN_HEIGHT = 20;
    public const double WHITE_SPACE = 4;
    public const double COMPONENT_HEIGHT = 82;
    /// <summary>
    /// The height stacks the upper sensor area, a gap, the motor body, a second gap and the lower
    /// sensor area: 120 + 4 + 82 + 4 + 20 = 230.
    /// </summary>
    public const double HEIGHT = SENSOR_UP_HEIGHT + WHITE_SPACE + COMPONENT_HEIGHT + WHITE_SPACE + SENSOR_DOWN_HEIGHT;
    public const double CONNECTION_HEIGHT = 166;
    
    public ElectricMotorCompactViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
}
