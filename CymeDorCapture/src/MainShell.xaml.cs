using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Client;

public partial class MainShell : Window
{
    public MainShell()
    {
        InitializeComponent();
    }
}
