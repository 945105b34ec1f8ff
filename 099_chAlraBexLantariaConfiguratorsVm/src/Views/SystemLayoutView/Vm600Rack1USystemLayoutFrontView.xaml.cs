/*
 * Front-panel rack view, built like the back view, except it forwards a single DeviceViewModel
 * instead of a collection. The DeviceViewModel and Rack1U dependency properties push every changed
 * value into the Vm600Rack1USystemLayoutFrontViewModel found as RootContainer's DataContext. That
 * DataContext must be in place before a bound value changes, or the casts in the callbacks fail.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    /// <summary>
    /// Exposes the front layout of a <see cref="Vm600Rack1U"/>
    /// </summary>
    public partial class Vm600Rack1USystemLayoutFrontView : UserControl
    {
        #region Properties

        public DeviceViewModel DeviceViewModel
        {
            set => SetValue(DeviceViewModelProperty, value);
            get =>(DeviceViewModel) GetValue(DeviceViewModelProperty);
        }

        public static readonly DependencyProperty DeviceViewModelProperty = DependencyProperty.Register(
            "DeviceViewModel",
            typeof(DeviceViewModel),
            typeof(Vm600Rack1USystemLayoutFrontView),
            new PropertyMetadata(null, OnDeviceViewModelPropertyChanged));

        /// <summary>
        /// Called by WPF only on an actual value change. Because the default is null, a first
        /// binding to null leaves the view model untouched.
        /// </summary>
        private static void OnDeviceViewModelPropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((Vm600Rack1USystemLayoutFrontViewModel) ((Vm600Rack1USystemLayoutFrontView) dependencyObject).RootContainer.DataContext).DeviceViewModel =
                (DeviceViewModel) dependencyPropertyChangedEventArgs.NewValue;

        }

        public Vm600Rack1U Rack1U
        {
            set => SetValue(Rack1UProperty, value);
            get => (Vm600Rack1U)GetValue(Rack1UProperty);
        }

        public static readonly DependencyProperty Rack1UProperty = DependencyProperty.Register(
            "Rack1U",
            typeof(Vm600Rack1U),
            typeof(Vm600Rack1USystemLayoutFrontView),
            new PropertyMetadata(null, OnRack1UPropertyChanged));

        /// <summary>
        /// Forwards the rack instance itself, so the view model and the control refer to the same
        /// Vm600Rack1U object.
        /// </summary>
        private static void OnRack1UPropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((Vm600Rack1USystemLayoutFrontViewModel)((Vm600Rack1USystemLayoutFrontView)dependencyObject).RootContainer.DataContext).Rack1U =
                (Vm600Rack1U)dependencyPropertyChangedEventArgs.NewValue;
        }
        #endregion

        #region Ctor

        public Vm600Rack1USystemLayoutFrontView()
        {
            InitializeComponent();
        }

        #endregion
        
    }
}
