using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client;

/// <summary>
/// Interaction logic for ServerView.xaml
/// </summary>
public partial class ServerView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ServerView"/> class.
    /// </summary>
    public ServerView() => InitializeComponent();
}
