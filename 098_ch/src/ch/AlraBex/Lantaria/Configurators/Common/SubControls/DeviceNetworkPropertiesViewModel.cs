/*
 * Edits how a device is reached on the network, either through a manual host or IP address or
 * through discovery that resolves an address from the device serial number, and offers a command
 * that locates the device. Model property changes drive the state: a ConnectionMode change swaps
 * modes and recreates or disposes the discovery resolver, a SerialNumber change restarts
 * discovery, and address changes re-check whether the locate command can run. The resolver writes
 * found addresses into DiscoveryAddress through a callback, and ShowLoading blocks the command
 * while a locate is running.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Xnp;
using System.Threading;
using ch.AlraBex.Lantaria.Threading;
using LocalizedCommon = ch.AlraBex.Lantaria.Localization.Clients.Common.Common;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
	public class DeviceNetworkPropertiesViewModel : LantariaViewModelWithDependencies<IConnectableDevice>
	{
		private readonly IDialogService _dialogService;
		/// <summary>
		/// Exists only in discovery mode; it is disposed and replaced whenever Model or the
		/// connection mode changes.
		/// </summary>
		private DiscoveryIpAddressResolverManager _discoveryIpAddressResolverManager;
		/// <summary>
		/// Used both as the locate time limit and as the lifetime of its cancellation token source.
		/// </summary>
		private const int TIMEOUT_DELAY_IN_MILLISECONDS = 15000;

		public override IConnectableDevice Model
		{
			get => GetValue<IConnectableDevice>();
			set => SetValue(value);
		}

		public string DiscoveryAddress
		{
			get => GetValue<string>();
			set => SetValue(value);
		}

		[DependsOnModelProperty(nameof(IConnectableDevice.HostNameOrAddress))]
		[DependsOnProperty(nameof(Model))]
		public string  ManualAddress
		{
			// Avoid getting null values
			// in case of DependsOnModelProperty 
			// the getter is called before the setter.
			get => Model?.HostNameOrAddress;
			set
			{
				// Only text that parses as an IP address reaches the model, stored in its
				// normalized form, so empty text or a host name leaves HostNameOrAddress as it
				// was.
				if (IPAddress.TryParse(value, out var parsedAddress))
				{
					Model.HostNameOrAddress = parsedAddress.ToString();
				}
			}
		}

		[DependsOnModelProperty(nameof(IConnectableDevice.ConnectionMode))]
		[DependsOnProperty(nameof(Model))]
		public bool IsUsingDiscovery
		{
			get => Model?.ConnectionMode == ConnectionMode.BonjourDiscovery;
			set => Model.ConnectionMode = value ? ConnectionMode.BonjourDiscovery : ConnectionMode.HostNameOrIpAddress;
		}

		public AsyncDelegateCommand LocateCardCommand
		{
			get => GetValue<AsyncDelegateCommand>();
			set => SetValue(value);
		}

		public bool ShowLoading
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}

		[DependsOnModelProperty(nameof(IConnectableDevice.ConnectionMode))]
		[DependsOnModelProperty(nameof(IConnectableDevice.SerialNumber))]
		[DependsOnModelProperty(nameof(IConnectableDevice.HostNameOrAddress))]
		public bool IsLocateSupported => Model != null && XnpDeviceLocateServiceManager.TryGetFactory(Model, out _);
		
		public bool IsNonEditable
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}

		public DeviceNetworkPropertiesViewModel()
		{
			// Tied to ShowLoading so that CanLocateCard is checked again whenever loading starts
			// or stops.
			LocateCardCommand = new AsyncDelegateCommand(LocateDevice, CanLocateCard).ObservesProperty(() => ShowLoading);
			_dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
		}

		protected override void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnModelPropertyChanged(sender, e);

			switch (e.PropertyName)
			{
				case nameof(IConnectableDevice.ConnectionMode):
					HandleModeSwitch();
					LocateCardCommand.RaiseCanExecuteChanged();
					break;
				case nameof(IConnectableDevice.HostNameOrAddress):
					LocateCardCommand.RaiseCanExecuteChanged();
					break;
				case nameof(IConnectableDevice.SerialNumber):
					HandleSerialNumberChanged();
					break;
			}
		}

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			switch (propertyName)
			{
				// A new device first drops the old resolver. A new resolver is created only for a
				// discovery-mode device, and discovery starts at once with that device's serial
				// number.
				case nameof(Model):
					_discoveryIpAddressResolverManager?.Dispose();
					_discoveryIpAddressResolverManager = null;
					if (Model != null)
					{
						if (Model.ConnectionMode == ConnectionMode.BonjourDiscovery)
						{
							_discoveryIpAddressResolverManager = new DiscoveryIpAddressResolverManager(Model.Type, address => DiscoveryAddress = address);
							HandleSerialNumberChanged();
						}
					}

					break;
				case nameof(ShowLoading):
					if (Model != null)
					{
						LocateCardCommand.RaiseCanExecuteChanged();
					}
					break;
			}

			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
		}
		
		private async Task LocateDevice()
		{
			var title = string.Empty;
			var message = string.Empty;
			// The title and message are filled inside the lambda or by the timeout handler, and
			// they are shown only after ShowLoading has been reset.
			using var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMilliseconds(TIMEOUT_DELAY_IN_MILLISECONDS));
			try
			{
				ShowLoading = true;
				await MonitoredTask.ExecuteTaskWithTimeout(() =>
				{
					if (!XnpDeviceLocateServiceManager.TryGetFactory(Model, out var locateServiceFactory))
					{
						title = LocalizedCommon.Error;
						message = NetworkSettings.LocateNotSupported;
						return;
					}
					title = locateServiceFactory.GetLocateService().TryLocateDevice(Model, out message)
						        ? LocalizedCommon.Success
						        : LocalizedCommon.Error;

				}, TIMEOUT_DELAY_IN_MILLISECONDS, cancellationTokenSource,
					nameof(XnpDeviceLocateServiceManager),throwExceptionOnTimeout: true).ConfigureAwait(true);
			}
			catch (TimeoutException)
			{
				title = LocalizedCommon.Error;
				message = NetworkSettings.DidntRespond;
			}
			finally
			{
				ShowLoading = false;
			}

			// Only the localized success title gets the information icon; any other outcome, a
			// timeout included, is shown as an error.
			_dialogService.ShowMessageBox(message, title, MessageBoxButton.OK,
				title == LocalizedCommon.Success ? MessageBoxImage.Information : MessageBoxImage.Error);
		}

		private bool CanLocateCard()
		{
			if (ShowLoading)
			{
				return false;
			}

			// The address tested follows the mode, so in discovery mode the command stays disabled
			// until the resolver has supplied an address that TcpUtil.TryParseIPAddress accepts.
			var ipToTest = IsUsingDiscovery ? DiscoveryAddress : ManualAddress;

			return TcpUtil.TryParseIPAddress(ipToTest,  out _);
		}

		private void HandleModeSwitch()
		{
			if (IsUsingDiscovery)
			{
				ManualAddress = string.Empty;
				DiscoveryAddress = string.Empty; // brings back discovery value in the element when switching modes
											 //in a switchBack from Discovery into Manual IP address mode.
				_discoveryIpAddressResolverManager?.Dispose();
				_discoveryIpAddressResolverManager = new DiscoveryIpAddressResolverManager(Model.Type, address => DiscoveryAddress = address);
				HandleSerialNumberChanged();
			}
			else
			{
				_discoveryIpAddressResolverManager?.Dispose();
				_discoveryIpAddressResolverManager = null;
				// Switching back to manual mode keeps the last discovered address as the manual
				// one, as long as it parses as an IP address.
				ManualAddress = DiscoveryAddress;
				DiscoveryAddress = string.Empty;
			}
		}

		private void HandleSerialNumberChanged()
		{
			// Does nothing in manual mode, where no resolver exists.
			if (Model != null)
			{
				_discoveryIpAddressResolverManager?.StartIpDiscovery(Model.SerialNumber);
			}
		}
	}
}
