/*
 * WPF control whose Number dependency property is pushed into the BearingNumberViewModel held as
 * the DataContext of RootContainer.
 */
using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Bearings.BearingNumber;

public partial class BearingNumber : UserControl
{
    public static readonly DependencyProperty NumberProperty =
        DependencyProperty.Register(nameof(Number),
            typeof(int),
            typeof(BearingNumber),
            new PropertyMetadata(defaultValue: 0, OnNumberPropertyChanged));

    /// <summary>
    /// Runs only when the value changes, so the default 0 is not pushed; the DataContext of
    /// RootContainer must be a BearingNumberViewModel, because any other type fails the cast.
    /// </summary>
    private static void OnNumberPropertyChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs args)
    {
        var bearingNumber = (BearingNumber)dependencyObject;
        var viewModel = (BearingNumberViewModel)bearingNumber.RootContainer.DataContext;

        viewModel.Number = (int)args.NewValue;
    }

    public int Number
    {
        get { return (int)GetValue(NumberProperty); }
        set { SetValue(NumberProperty, value); }
    }

    public BearingNumber()
    {
        InitializeComponent();
    }
}
