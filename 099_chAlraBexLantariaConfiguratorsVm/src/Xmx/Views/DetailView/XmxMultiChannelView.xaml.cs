using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views.DetailView;

/// <summary>
/// Interaction logic for XmxMultiChannelView.xaml
/// </summary>
public partial class XmxMultiChannelView : UserControl
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="XmxMultiChannelView"/> class.
    /// </summary>
    public XmxMultiChannelView()
    {
        // Loads the XAML markup; this view has no code-behind logic beyond that.
        InitializeComponent();
    }
}
