using System.Windows;
using System.Windows.Controls;


using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Couplings;

public partial class GearboxMultiStage : UserControl
{
    public GearboxMultiStage()
    {
        InitializeComponent();
    }
}

public class GearboxMultiStageViewModel : MachineComponentViewModel
{
    public const double WIDTH = 124.0;
    public const double HEIGHT = 428.0;
    public const double COMPONENT_HEIGHT = 148.0 ;
    public const double SENSOR_HEIGHT = 20.0;
    public const double ORIENTED_SENSOR_HEIGHT = 120.0;
    /// <summary>
    /// The driving and non-driving shaft connections lie 170 and 258 from the top, 88 apart, both
    /// inside the 428 height. Only WIDTH and HEIGHT are passed to the base class.
    /// </summary>
    public const double DRIVING_SHAFT_CONNECTION_HEIGHT = 170.0;
    public const double NON_DRIVING_SHAFT_CONNECTION_HEIGHT = 258.0;

    public GearboxMultiStageViewModel(DescribedMachineComponent machineComponent,
        ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }

    // Gearboxes are three dimensional objects. As we can only represent a two dimensional machine and we want also
    // to place the bearings on the machine, the drawing of the gearboxes is simplified to a 2D shape.
}
