using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Protect.Core.SharedCommand;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Client.Views;

public partial class LayoutRoot : UserControl
{
    public LayoutRoot(ProjectSharedCommand projectSharedCommand)
    {
        InitializeComponent();
        DataContext = projectSharedCommand;
    }
}
