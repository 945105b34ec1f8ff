/*
 * A WPF user control whose constructor only loads its XAML content; it has no logic of its own.
 */
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.LiveView;

/// <summary>
///     Interaction logic for Rlc16StandardLiveView.xaml
/// </summary>
public partial class Rlc16StandardLiveView : UserControl
{
    #region Constructors and Destructors

    public Rlc16StandardLiveView()
    {
        InitializeComponent();
    }

    #endregion
}
