using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView
{
    public abstract class Mpc4g2LiveViewModel : LantariaViewModel
    {
        private readonly object _statusWatcherLock = new object();

        private Guid _liveStatusGroupId;

        private bool _statusWatcherRunning;

        public IDevicesDataInterface DevicesDataInterface
        {
            get { return GetValue<IDevicesDataInterface>(nameof(DevicesDataInterface)); }
            set { SetValue(value, nameof(DevicesDataInterface)); }
        }

        public abstract Mpc4g2Device Device { get; }

        protected Mpc4g2LiveViewModel(IDevicesDataInterface devicesDataInterface)
        {
            DevicesDataInterface = devicesDataInterface;
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(DevicesDataInterface) && Device != null)
            {
                HandleDeviceChange(previousValue as IDevicesDataInterface, newValue as IDevicesDataInterface, Device);
            }
        }

        protected void HandleDeviceChange(IDevicesDataInterface previousDataInterface, IDevicesDataInterface newDataInterface, IDevice device)
        {
            lock (_statusWatcherLock)
            {
                StopStatusWatcher(previousDataInterface);
                ResetStatus();
                StartStatusWatcher(newDataInterface, device);
            }
        }

        protected abstract IEnumerable<ILantariaStatusEntityIdentifier> GetStatusEntityIdentifiers(IDevice device);

        protected abstract void HandleLiveStatusReceived(IEnumerable<StatusItemNotification> statusItemNotifications);

        protected abstract void ResetStatus();

        private void StartStatusWatcher(IDevicesDataInterface devicesDataInterface, IDevice device)
        {
            if (devicesDataInterface?.StatusProvider == null || device == null)
            {
                return;
            }
            _liveStatusGroupId = devicesDataInterface.StatusProvider.AddLiveGroup();
            devicesDataInterface.StatusProvider.AddLiveIdentifiers(_liveStatusGroupId, GetStatusEntityIdentifiers(device));
            devicesDataInterface.StatusProvider.LiveStatusReceived += OnLiveStatusReceived;
            devicesDataInterface.StatusProvider.TryStartLiveGroup(_liveStatusGroupId);
            _statusWatcherRunning = true;
        }

        private void StopStatusWatcher(IDevicesDataInterface devicesDataInterface)
        {
            if (devicesDataInterface?.StatusProvider == null || !_statusWatcherRunning)
            {
                return;
            }
            devicesDataInterface.StatusProvider.LiveStatusReceived -= OnLiveStatusReceived;
            devicesDataInterface.StatusProvider.TryStopLiveGroup(_liveStatusGroupId);
            devicesDataInterface.StatusProvider.RemoveLiveGroup(_liveStatusGroupId);
            _statusWatcherRunning = false;
        }

        private void OnLiveStatusReceived(object sender, LiveStatusReceivedEventArgs e)
        {
            if (!e.GroupId.Equals(_liveStatusGroupId))
            {
                return;
            }
            HandleLiveStatusReceived(e.StatusItemNotifications);
        }
    }
}
