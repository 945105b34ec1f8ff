/*
 * Passes the bound RotorShapeDataEntity into the RotorShapeViewModel. Each change of the
 * dependency property is written to the view model held as RootContainer's DataContext.
 */
using System.Windows;
using System.Windows.Controls;

using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro.Views.DetailView.DataEntities;

/// <summary>
/// Interaction logic for RotorShapeView.xaml
/// </summary>
public partial class RotorShapeView : UserControl
{

    /// <summary>
    /// The default is null, and the change callback is the only path by which a bound value reaches
    /// the view model.
    /// </summary>
    public static readonly DependencyProperty RotorShapeDataEntityProperty =
        DependencyProperty.Register("RotorShapeDataEntity", typeof(HydroDataEntity), typeof(RotorShapeView), new PropertyMetadata(null, OnRotorShapeDataEntityChanged));

    private static void OnRotorShapeDataEntityChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        // The casts expect RootContainer's DataContext to be a RotorShapeViewModel whenever this
        // property changes.
        var viewModel = (RotorShapeViewModel)((RotorShapeView)dependencyObject).RootContainer.DataContext;
        viewModel.RotorShapeDataEntity = (HydroDataEntity)dependencyPropertyChangedEventArgs.NewValue;
    }


    public HydroDataEntity RotorShapeDataEntity
    {
        get => (HydroDataEntity)GetValue(RotorShapeDataEntityProperty);
        set => SetValue(RotorShapeDataEntityProperty, value);
    }

    public RotorShapeView()
    {
        InitializeComponent();
    }
}
