using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Client.Views;

public partial class MainSections : UserControl
{
    public MainSections()
    {
        InitializeComponent();
    }
}
