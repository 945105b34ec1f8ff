using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Server.Client.View;

/// <summary>
/// Interaction logic for LoadingView.xaml
/// </summary>
public partial class LoadingView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LoadingView"/> class.
    /// </summary>
    public LoadingView()
    {
        // Shown in RootRegion while the server boots; replaced by ServerView on success.
        InitializeComponent();
    }
}
