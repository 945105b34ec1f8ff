using System.Windows;
using System.Windows.Controls;


using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Couplings;

public partial class CouplingPulley : UserControl
{
    public CouplingPulley()
    {
        InitializeComponent();
    }
}

/// <summary>
/// Pulley block is 44 by 192, far taller than the other couplings. As with them, the size is fixed
/// per type and the connection offsets come from the caller.
/// </summary>
public class CouplingPulleyViewModel : MachineComponentViewModel
{
    private const double WIDTH = 44.0;
    private const double HEIGHT = 192.0;

    public CouplingPulleyViewModel(DescribedMachineComponent machineComponent,
        ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }

    // Couplings are three dimensional objects. As we can only represent a two dimensional machine and we want also
    // to place the bearings on the machine, the drawing of the couplings is simplified to a 2D shape.
}
