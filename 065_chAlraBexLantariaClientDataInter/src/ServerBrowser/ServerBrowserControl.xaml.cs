/*
 * A user control that wraps a ServerBrowserViewModel, which it takes from RootContainer's
 * DataContext. It copies that view model's SelectedDiscoveredServer into a dependency property of
 * the same name, so the control's user can bind to the choice. The subscription is weak, so the
 * view model holds no strong reference to the control. Dispose passes on to the data context, and
 * that stops the browsing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Server.Controls.ServerBrowser;


public partial class ServerBrowserControl : UserControl, IDisposable
{
    public static readonly DependencyProperty SelectedDiscoveredServerProperty = DependencyProperty.Register(nameof(SelectedDiscoveredServer), typeof(Lantaria.Client.DataInterfaces.Server.IServerDataInterface), typeof(ServerBrowserControl), new PropertyMetadata(null));

    public Lantaria.Client.DataInterfaces.Server.IServerDataInterface? SelectedDiscoveredServer
    {
        get => (Lantaria.Client.DataInterfaces.Server.IServerDataInterface?)GetValue(SelectedDiscoveredServerProperty);
        set => SetValue(SelectedDiscoveredServerProperty, value);
    }

    public ServerBrowserControl()
    {
        InitializeComponent();
        // The cast fails unless the XAML has set a ServerBrowserViewModel as DataContext.
        // WeakEventManager keeps the view model's event from keeping this control alive.
        WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler((ServerBrowserViewModel)RootContainer.DataContext, nameof(INotifyPropertyChanged.PropertyChanged), OnViewModelPropertyChanged);
    }

    public void Dispose()
    {
        (RootContainer?.DataContext as IDisposable)?.Dispose();
    }

    private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Only changes to the selection are mirrored. Every other property change of the view
        // model is ignored here.
        if (sender is ServerBrowserViewModel viewModel && e.PropertyName == nameof(ServerBrowserViewModel.SelectedDiscoveredServer))
        {
            SelectedDiscoveredServer = viewModel.SelectedDiscoveredServer;
        }
    }
}
