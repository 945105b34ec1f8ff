using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.NodeView
{
    public class SingleChannelControl : UserControl
    {
    }
}
