/*
 * Back-panel rack view whose two bindable dependency properties, DeviceViewModels and Rack1U, feed
 * a Vm600Rack1USystemLayoutBackViewModel. Outer bindings set the properties on the control, and
 * each change callback copies the new value into the view model held as the DataContext of the
 * element named RootContainer. The forwarding only works once InitializeComponent has created
 * RootContainer and that DataContext is a Vm600Rack1USystemLayoutBackViewModel. Otherwise the cast
 * or member access in the callbacks throws.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    /// <summary>
    /// Exposes the back layout of a <see cref="Lantaria.Vm600.Configuration.Vm600Rack1U"/>
    /// </summary>
    public partial class Vm600Rack1USystemLayoutBackView : UserControl
    {
        #region Properties

        public ObservableCollection<DeviceViewModel> DeviceViewModels
        {
            set => SetValue(DeviceViewModelsProperty, value);
            get => (ObservableCollection<DeviceViewModel>) GetValue(DeviceViewModelsProperty);
        }

        public static readonly DependencyProperty DeviceViewModelsProperty = DependencyProperty.Register(
            "DeviceViewModels",
            typeof(ObservableCollection<DeviceViewModel>),
            typeof(Vm600Rack1USystemLayoutBackView),
            new PropertyMetadata(null, OnDeviceViewModelsPropertyChanged));

        /// <summary>
        /// WPF calls this only when the effective value changes, so the view model never receives
        /// the initial null default. Each later assignment, including back to null, is pushed
        /// through unchanged.
        /// </summary>
        private static void OnDeviceViewModelsPropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((Vm600Rack1USystemLayoutBackViewModel) ((Vm600Rack1USystemLayoutBackView) dependencyObject).RootContainer.DataContext).DeviceViewModels =
                (ObservableCollection<DeviceViewModel>) dependencyPropertyChangedEventArgs.NewValue;
        }

        public Vm600Rack1U Rack1U
        {
            set => SetValue(Rack1UProperty, value);
            get=>(Vm600Rack1U)GetValue(Rack1UProperty);
        }

        public static readonly DependencyProperty Rack1UProperty = DependencyProperty.Register(
            "Rack1U",
            typeof(Vm600Rack1U),
            typeof(Vm600Rack1USystemLayoutBackView),
            new PropertyMetadata(null, OnRack1UPropertyChanged));

        /// <summary>
        /// Same forwarding as for DeviceViewModels, with no checks. Setting Rack1U to a different
        /// rack instance replaces the view model's Rack1U with that instance.
        /// </summary>
        private static void OnRack1UPropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ((Vm600Rack1USystemLayoutBackViewModel) ((Vm600Rack1USystemLayoutBackView) dependencyObject).RootContainer.DataContext).Rack1U =
                (Vm600Rack1U) dependencyPropertyChangedEventArgs.NewValue;
        }

        #endregion
        #region Ctor

        public Vm600Rack1USystemLayoutBackView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
