/*
 * When the view unloads, it disposes its ServerBrowser element.
 */
using System.Windows;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Server.Controls.ConnectToServer;


public partial class ConnectToServerView
{
    public ConnectToServerView()
    {
        InitializeComponent();
    }


    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        ServerBrowser.Dispose();
    }
}
