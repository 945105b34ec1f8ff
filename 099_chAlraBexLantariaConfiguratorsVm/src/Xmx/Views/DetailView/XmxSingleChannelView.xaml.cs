using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views.DetailView;

/// <summary>
/// Interaction logic for XmxSingleChannelView.xaml
/// </summary>
public partial class XmxSingleChannelView : UserControl
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="XmxSingleChannelView"/> class.
    /// </summary>
    public XmxSingleChannelView()
    {
        // Loads the XAML markup; this view has no code-behind logic beyond that.
        InitializeComponent();
    }
}
