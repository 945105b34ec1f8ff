/*
 * Pairs a WPF trapezoid user control with a view model that hands its width and stacked height to
 * the machine component base, using the square's layout with a taller body.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Generic;

public partial class Trapezoid : UserControl
{
    public Trapezoid()
    {
        this.InitializeComponent();
    }
}

public class TrapezoidViewModel : MachineComponentViewModel
{
    public const double WIDTH = 101;
    public const double SENSOR_DOWN_HEIGHT = 20;
    public const double WHITE_SPACE = 4;
    public const double COMPONENT_HEIGHT = 116;
    /// <summary>
    /// Lower sensor area, gap and body: 20 + 4 + 116 = 140.
    /// </summary>
    public const double HEIGHT = SENSOR_DOWN_HEIGHT + WHITE_SPACE + COMPONENT_HEIGHT;
    /// <summary>
    /// This is half the body height only, 58.
    /// </summary>
    public const double CONNECTION_HEIGHT = COMPONENT_HEIGHT / 2;

    public TrapezoidViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
    }
}
