using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.ElectricMotors;

/// <summary>
/// Interaction logic for ElectricMotorLarge.xaml
/// </summary>
public partial class ElectricMotorLarge : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ElectricMotorLarge"/> class.
    /// </summary>
    public ElectricMotorLarge()
    {
        // Builds the drawing from the XAML markup; without this call the control stays empty.
        this.InitializeComponent();
    }
}
