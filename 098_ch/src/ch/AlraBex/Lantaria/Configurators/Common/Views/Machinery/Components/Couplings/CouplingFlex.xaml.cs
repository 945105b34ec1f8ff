using System.Windows;
using System.Windows.Controls;


using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Couplings;

public partial class CouplingFlex : UserControl
{
    public CouplingFlex()
    {
        InitializeComponent();
    }
}

/// <summary>
/// Same role as the clutch but four units taller at 56. The size is fixed per type and is not taken
/// from the described component.
/// </summary>
public class CouplingFlexViewModel : MachineComponentViewModel
{
    private const double WIDTH = 29.0;
    private const double HEIGHT = 56.0;

    public CouplingFlexViewModel(DescribedMachineComponent machineComponent,
        ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }

    // Couplings are three dimensional objects. As we can only represent a two dimensional machine and we want also
    // to place the bearings on the machine, the drawing of the couplings is simplified to a 2D shape.
}
