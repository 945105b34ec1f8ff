/*
 * Relays two bindable dependency properties, an input channel and a sequence of physical values,
 * into the view model held as DataContext of the RootContainer element. Each change callback casts
 * that DataContext to AnalogHighPassFilterEditorViewModel and copies the new value across, so that
 * DataContext must already be of that type whenever either property changes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Controls.AnalogHighPassFilterEditor;

/// <summary>
/// Interaction logic for AnalogHighPassFilterEditor.xaml
/// </summary>
public partial class AnalogHighPassFilterEditor : UserControl
{
    #region Public properties

    // Using a DependencyProperty as the backing store for InputChannel.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty InputChannelProperty =
        DependencyProperty.Register(nameof(InputChannel), typeof(IDynamicInputChannel), typeof(AnalogHighPassFilterEditor),
        new PropertyMetadata(null, OnInputChannelChanged));

    public IDynamicInputChannel InputChannel
    {
        get => (IDynamicInputChannel)GetValue(InputChannelProperty);
        set => SetValue(InputChannelProperty, value);
    }

    /// <summary>
    /// Fires only when the value really changes; a null new value reaches the view model as null.
    /// </summary>
    private static void OnInputChannelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((AnalogHighPassFilterEditorViewModel)((AnalogHighPassFilterEditor)d).RootContainer.DataContext).Model = (IDynamicInputChannel)e.NewValue;
    }

    public static readonly DependencyProperty PossibleValuesProperty =
        DependencyProperty.Register(nameof(PossibleValues), typeof(IEnumerable<PhysicalValue>),
            typeof(AnalogHighPassFilterEditor), new PropertyMetadata(null, OnPossibleValuesChanged));

    public IEnumerable<PhysicalValue> PossibleValues
    {
        get => (IEnumerable<PhysicalValue>)GetValue(PossibleValuesProperty);
        set => SetValue(PossibleValuesProperty, value);
    }

    /// <summary>
    /// Assigning a different sequence triggers this, but changing the contents of the same
    /// collection does not, since the property keeps the same reference.
    /// </summary>
    private static void OnPossibleValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((AnalogHighPassFilterEditorViewModel)((AnalogHighPassFilterEditor)d).RootContainer.DataContext).PossibleValues = (IEnumerable<PhysicalValue>)e.NewValue;
    }

    #endregion Public properties

    #region Constructors

    public AnalogHighPassFilterEditor()
    {
        // Loads the XAML content, which the callbacks reach through RootContainer.
        InitializeComponent();
    }

    #endregion Constructors
}
