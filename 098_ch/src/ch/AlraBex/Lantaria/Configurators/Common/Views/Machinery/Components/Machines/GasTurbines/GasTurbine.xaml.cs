/*
 * Pairs a WPF gas turbine user control with an internal view model that hands its width and
 * stacked height to the machine component base.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.GasTurbines;

public partial class GasTurbine : UserControl
{
    public GasTurbine()
    {
        this.InitializeComponent();
    }
}

internal class GasTurbineViewModel : MachineComponentViewModel
{
    public const double WIDTH = 160;
    public const double SENSOR_DOWN_HEIGHT = 20;
    public const double WHITE_SPACE = 4;
    public const double COMPONENT_HEIGHT = 116.019;
    /// <summary>
    /// Lower sensor area, gap and body: 20 + 4 + 116.019 = 140.019.
    /// </summary>
    public const double HEIGHT = SENSOR_DOWN_HEIGHT + WHITE_SPACE + COMPONENT_HEIGHT;
    /// <summary>
    /// This is half of the body height only, 58.0095, not half of HEIGHT.
    /// </summary>
    public const double CONNECTION_HEIGHT = COMPONENT_HEIGHT/2;

    public GasTurbineViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
}
