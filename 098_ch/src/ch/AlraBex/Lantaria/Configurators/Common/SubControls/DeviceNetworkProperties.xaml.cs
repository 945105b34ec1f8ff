/*
 * Hosts the network settings view for one connectable device and passes its Device and
 * IsNonEditable dependency properties on to the DeviceNetworkPropertiesViewModel held in
 * RootContainer's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
	
	public partial class DeviceNetworkProperties : UserControl
	{
		public static readonly DependencyProperty DeviceProperty =
			DependencyProperty.Register(nameof(Device)
				, typeof(IConnectableDevice)
				, typeof(DeviceNetworkProperties)
				, new PropertyMetadata(default(IConnectableDevice), OnSelectedDeviceChangedCallbackChanged));


		public IConnectableDevice Device
		{
			get => (IConnectableDevice)GetValue(DeviceProperty);
			set => SetValue(DeviceProperty, value);
		}

		/// <summary>
		/// Runs when the bound device changes and assumes RootContainer's DataContext already holds
		/// a DeviceNetworkPropertiesViewModel, since any other object there makes the cast throw.
		/// Setting the view model's Model makes it drop its old discovery resolver and, for a
		/// discovery-mode device, start a new one.
		/// </summary>
		private static void OnSelectedDeviceChangedCallbackChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
		{
			var viewModel = (DeviceNetworkPropertiesViewModel)((DeviceNetworkProperties)dependencyObject)
                .RootContainer.DataContext; 
			viewModel.Model = (IConnectableDevice)dependencyPropertyChangedEventArgs.NewValue; 
		}

		public DeviceNetworkProperties()
		{
			InitializeComponent();
		}

		public static readonly DependencyProperty IsNonEditableProperty = DependencyProperty.Register(
		                                                                                nameof(IsNonEditable), typeof(bool), typeof(DeviceNetworkProperties),
		                                                                                new PropertyMetadata(default(bool), OnIsNonEditableChanged));

		public bool IsNonEditable
		{
			get => (bool)GetValue(IsNonEditableProperty);
			set => SetValue(IsNonEditableProperty, value);
		}

		/// <summary>
		/// Forwards the flag in the same way as the device callback. WPF raises it only on a
		/// change, so an IsNonEditable left at its default false never reaches the view model.
		/// </summary>
		private static void OnIsNonEditableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
		{
			var propertiesComponent = (DeviceNetworkPropertiesViewModel)((DeviceNetworkProperties)dependencyObject).RootContainer.DataContext;
			propertiesComponent.IsNonEditable = (bool)args.NewValue;
		}
	}
}
