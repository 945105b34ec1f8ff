using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Client.Views;

public partial class NoProjectOpenedView : UserControl
{
    public NoProjectOpenedView()
    {
        InitializeComponent();
    }
}
