using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Client.Views;

public partial class HomeView : UserControl
{
    public HomeView()
    {
        InitializeComponent();
    }
}
