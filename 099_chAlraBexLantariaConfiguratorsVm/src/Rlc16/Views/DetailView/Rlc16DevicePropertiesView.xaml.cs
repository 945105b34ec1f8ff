using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;
using DevExpress.Diagram.Core;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.Views.DetailView
{
    /// <summary>
    /// Interaction logic for Rlc16DevicePropertiesView.xaml.
    /// </summary>
    public partial class Rlc16DevicePropertiesView
    {
        #region Properties

        /// <summary>
        /// Device data context DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register(nameof(Device), typeof(Rlc16Device), typeof(Rlc16DevicePropertiesView), new PropertyMetadata(null, OnSelectedDeviceChangedCallbackChanged));

        /// <summary>
        /// The selected RLC-16 (that comes from VM-600 view and passed as dependency through XAML).
        /// </summary>
        public Rlc16Device Device
        {
            // Changes to this property are forwarded by the callback to the view model in
            // RootContainer.
            get => (Rlc16Device)GetValue(DeviceProperty);
            set => SetValue(DeviceProperty, value);
        }

        /// <summary>
        /// Event called when the selected RLC-16 has been changed.
        /// </summary>
        /// <param name="dependencyObject">The <see cref="DependencyObject" /> on which the <see cref="DependencyProperty" /> is defined.</param>
        /// <param name="args">Value of the property before and after the change.</param>
        private static void OnSelectedDeviceChangedCallbackChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            ((Rlc16DevicePropertiesViewModel)((Rlc16DevicePropertiesView)dependencyObject).RootContainer.DataContext).Device = (Rlc16Device)args.NewValue;
        }
      
        /// <summary>
        /// Hardware can be edited or not DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty IsNonEditableProperty = DependencyProperty.Register(nameof(IsNonEditable), typeof(bool), typeof(Rlc16DevicePropertiesView), new PropertyMetadata(false, OnIsNonEditableChanged));

        /// <summary>
        /// Hardware can be edited or not.
        /// </summary>
        public bool IsNonEditable
        {
            // The default is false, so the hardware is editable unless this is set. The view
            // model's bool also starts false, so the two agree before any change.
            get => (bool)GetValue(IsNonEditableProperty);
            set => SetValue(IsNonEditableProperty, value);
        }

        /// <summary>
        /// Event called when Hardware can be edited or not.
        /// </summary>
        /// <param name="dependencyObject">The <see cref="DependencyObject" /> on which the <see cref="DependencyProperty" /> is defined.</param>
        /// <param name="args">Value of the property before and after the change.</param>
        private static void OnIsNonEditableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            ((Rlc16DevicePropertiesViewModel)((Rlc16DevicePropertiesView)dependencyObject).RootContainer.DataContext).IsNonEditable = (bool)args.NewValue;
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public Rlc16DevicePropertiesView()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// View model of the RLC-16 device properties view.
    /// </summary>
    public class Rlc16DevicePropertiesViewModel : LantariaViewModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the Device.
        /// </summary>
        public Rlc16Device Device
        {
            get => GetValue<Rlc16Device>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets IsNonEditable.
        /// </summary>
        public bool IsNonEditable
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }
        #endregion
    }
}
