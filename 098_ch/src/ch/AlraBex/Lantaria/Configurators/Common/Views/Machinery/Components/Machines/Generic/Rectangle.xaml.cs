using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Generic;

/// <summary>
/// Interaction logic for Rectangle.xaml
/// </summary>
public partial class Rectangle : UserControl
{
    public Rectangle()
    {
        // Builds the elements from the XAML; without it the control is empty.
        this.InitializeComponent();
    }
}
