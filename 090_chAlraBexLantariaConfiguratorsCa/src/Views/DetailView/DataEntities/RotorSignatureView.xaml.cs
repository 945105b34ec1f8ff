/*
 * Passes the bound RotorSignatureDataEntity into the RotorSignatureViewModel. Each change of the
 * dependency property is written to the view model that RootContainer holds as its DataContext.
 */
using System.Windows;
using System.Windows.Controls;

using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView.DataEntities;

/// <summary>
/// Interaction logic for RotorSignatureView.xaml
/// </summary>
public partial class RotorSignatureView : UserControl
{

    /// <summary>
    /// The default is null, and its change callback is the only route by which a bound value
    /// reaches the view model.
    /// </summary>
    public static readonly DependencyProperty RotorSignatureDataEntityProperty =
        DependencyProperty.Register("RotorSignatureDataEntity", typeof(HydroDataEntity), typeof(RotorSignatureView), new PropertyMetadata(null, OnRotorSignatureDataEntityChanged));

    private static void OnRotorSignatureDataEntityChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        // The casts expect RootContainer's DataContext to already be a RotorSignatureViewModel
        // when the property changes.
        var viewModel = (RotorSignatureViewModel)((RotorSignatureView)dependencyObject).RootContainer.DataContext;
        viewModel.RotorSignatureDataEntity = (HydroDataEntity)dependencyPropertyChangedEventArgs.NewValue;
    }

    public HydroDataEntity RotorSignatureDataEntity
    {
        get => (HydroDataEntity)GetValue(RotorSignatureDataEntityProperty);
        set => SetValue(RotorSignatureDataEntityProperty, value);
    }

    public RotorSignatureView()
    {
        InitializeComponent();
    }
}
