using System.Windows;
using System.Windows.Controls;


using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Couplings;

public partial class GearboxSingleStage : UserControl
{
    public GearboxSingleStage()
    {
        InitializeComponent();
    }
}

public class GearboxSingleStageViewModel : MachineComponentViewModel
{
    public const double WIDTH = 38.0;
    public const double SENSOR_DOWN_HEIGHT = 20.0;
    public const double WHITE_SPACE = 4.0;
    public const double COMPONENT_HEIGHT = 220.0 ;
    /// <summary>
    /// 244 = 220 component + 20 sensor-down + 4 white space. HEIGHT is a literal, so change it
    /// together with those parts.
    /// </summary>
    public const double HEIGHT = 244.0;
    /// <summary>
    /// Both shaft connections, at 40 and 150 from the top, fall within the 220 component height.
    /// </summary>
    public const double DRIVING_SHAFT_CONNECTION_HEIGHT = 40.0;
    public const double NON_DRIVING_SHAFT_CONNECTION_HEIGHT = 150.0;

    public GearboxSingleStageViewModel(DescribedMachineComponent machineComponent,
        ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }

    // Gearboxes are three dimensional objects. As we can only represent a two dimensional machine and we want also
    // to place the bearings on the machine, the drawing of the gearboxes is simplified to a 2D shape.
}
