using System.Windows;
using System.Windows.Controls;


using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Couplings;

public partial class CouplingClutch : UserControl
{
    public CouplingClutch()
    {
        InitializeComponent();
    }
}

/// <summary>
/// Clutch drawn as a fixed 29 by 52 block. Only the size is set here; connection offsets arrive in
/// the mappings passed by the caller, so changing the size does not move them.
/// </summary>
public class CouplingClutchViewModel : MachineComponentViewModel
{
    private const double WIDTH = 29.0;
    private const double HEIGHT = 52.0;

    public CouplingClutchViewModel(DescribedMachineComponent machineComponent,
        ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }

    // Couplings are three dimensional objects. As we can only represent a two dimensional machine and we want also
    // to place the bearings on the machine, the drawing of the couplings is simplified to a 2D shape.
}
