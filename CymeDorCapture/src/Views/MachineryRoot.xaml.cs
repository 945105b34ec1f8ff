using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Client.Views;

public partial class MachineryRoot : UserControl
{
    public MachineryRoot()
    {
        InitializeComponent();
    }
}
