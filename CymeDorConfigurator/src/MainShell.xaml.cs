using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Client;

public partial class MainShell : Window
{
    public MainShell()
    {
        InitializeComponent();
    }
}
