using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Generic;

/// <summary>
/// Interaction logic for Circle.xaml
/// </summary>
public partial class Circle : UserControl
{
    public Circle()
    {
        // Loads the XAML layout; without this call the control stays blank.
        this.InitializeComponent();
    }
}
