/*
 * Defines the WPF control for the SIL live view and the view model behind it, which extends the
 * general Mpc4g2 live view model for an Mpc4g2 SIL device. Assigning SilDevice drives the work:
 * HandleAfterNewValueSet rebuilds the lists of active channels, relays and analog outputs and then
 * hands the new device to HandleDeviceChange. The remaining overrides deal with six device status
 * entities. GetStatusEntityIdentifiers names them, HandleLiveStatusReceived copies incoming values
 * into the shared Status object, and ResetStatus clears them. Status is created once in the
 * constructor and is then only mutated.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Status;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView
{
    public partial class Mpc4g2SilLiveView : System.Windows.Controls.UserControl
    {
        public Mpc4g2SilLiveView()
        {
            this.InitializeComponent();
        }
    }

    public class Mpc4g2SilLiveViewModel : Mpc4g2LiveViewModel
    {
        /// <summary>
        /// Gets or sets sil device
        /// </summary>
        public Mpc4g2SilDevice SilDevice
        {
            get { return GetValue<Mpc4g2SilDevice>(nameof(SilDevice)); }
            set { SetValue(value, nameof(SilDevice)); }
        }

        /// <summary>
        /// Exposes the SIL device through the general Mpc4g2Device type so the base view model can
        /// work with it without knowing about SilDevice.
        /// </summary>
        public override Mpc4g2Device Device
        {
            get
            {
                return SilDevice;
            }
        }

        /// <summary>
        /// Gets or sets sorted active channels
        /// </summary>
        public IEnumerable<Mpc4g2Channel> SortedChannels
        {
            get { return GetValue<IEnumerable<Mpc4g2Channel>>(nameof(SortedChannels)); }
            set { SetValue(value, nameof(SortedChannels)); }
        }

        /// <summary>
        /// Gets or sets active relays
        /// </summary>
        public IEnumerable<IMpc4g2SilRelay> ActiveRelays
        {
            get { return GetValue<IEnumerable<IMpc4g2SilRelay>>(nameof(ActiveRelays)); }
            set { SetValue(value, nameof(ActiveRelays)); }
        }

        /// <summary>
        /// Gets or sets active AnalogOutputs
        /// </summary>
        public IEnumerable<IAnalogOutput> ActiveAnalogOutputs
        {
            get { return GetValue<IEnumerable<IAnalogOutput>>(nameof(ActiveAnalogOutputs)); }
            set { SetValue(value, nameof(ActiveAnalogOutputs)); }
        }

        /// <summary>
        /// Gets or sets relays status
        /// </summary>
        public Mpc4g2SilLiveViewStatus Status
        {
            get { return GetValue<Mpc4g2SilLiveViewStatus>(nameof(Status)); }
            set { SetValue(value, nameof(Status)); }
        }


        /// <summary>
        /// Status is created before SilDevice is assigned because the SilDevice setter runs
        /// HandleAfterNewValueSet, which starts device-change handling; Status must already exist
        /// by then.
        /// </summary>
        public Mpc4g2SilLiveViewModel(Mpc4g2SilDevice device, IDevicesDataInterface devicesDataInterface) : base(devicesDataInterface)
        {
            Status = new Mpc4g2SilLiveViewStatus();
            SilDevice = device;
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // The base handling runs first; the SIL-specific refresh below only reacts to the
            // SilDevice property.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(SilDevice))
            {
                // SilDevice must not be null here, because all three lists dereference it. The
                // queries are deferred LINQ, not snapshots, so IsActive and the ordering from
                // DefaultConfigurationNodeComparer are evaluated again each time a binding
                // enumerates them.
                SortedChannels = SilDevice.Channels.ActiveElements.Where(e => e.IsActive)
                    .OrderBy(obj => obj, new DefaultConfigurationNodeComparer());

                // OfType silently drops any relay that does not implement IMpc4g2SilRelay before
                // the IsActive filter applies.
                ActiveRelays = SilDevice.Relays.ActiveElements.OfType<IMpc4g2SilRelay>().Where(e => e.IsActive);

                ActiveAnalogOutputs = SilDevice.AnalogOutputs.ActiveElements.Where(e => e.IsActive);

                // newValue is the SilDevice just set, cast to IDevice; the same data interface is
                // passed as both the old and the new one, so only the device changes.
                HandleDeviceChange(DevicesDataInterface, DevicesDataInterface, (IDevice)newValue);
            }
        }

        /// <summary>
        /// Returns the six status entities this view displays, each looked up on the device by
        /// definition id; HandleLiveStatusReceived matches exactly these definition ids.
        /// </summary>
        protected override IEnumerable<ILantariaStatusEntityIdentifier> GetStatusEntityIdentifiers(IDevice device)
        {
            var identifiers = new List<ILantariaStatusEntityIdentifier>()
            {
                device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ProtectionConfigurationStatus.Id).Identifier,
                device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureValidity.Id).Identifier,
                device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureCrc.Id).Identifier,
                device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureTime.Id).Identifier,
                device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureOperatorName.Id).Identifier,
                device.GetStatusEntity(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureOperatorPcId.Id).Identifier
            };

            return identifiers;
        }

        protected override void HandleLiveStatusReceived(IEnumerable<StatusItemNotification> statusItemNotifications)
        {
            // Any other notification type, such as a removal, is ignored, so the previously shown
            // value stays in Status.
            foreach (var notification in statusItemNotifications)
            {
                var notificationType = notification.NotificationInformation.NotificationType;
                if (notificationType == LantariaItemNotificationType.Addition || notificationType == LantariaItemNotificationType.Update)
                {
                    // Each branch casts the item to the type expected for that definition, so an
                    // item of a different type throws InvalidCastException. Items whose definition
                    // matches none of the six are skipped.
                    if (notification.Item.EntityIdentifier.DefinitionId.Equals(Mpc4g2StatusDefinitionProvider.DeviceStatus.ProtectionConfigurationStatus.Id))
                    {
                        Status.IsProtectionConfigured = ((BooleanStatusItem)notification.Item).Value;
                    }
                    else if (notification.Item.EntityIdentifier.DefinitionId.Equals(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureValidity.Id))
                    {
                        Status.IsConfigurationSigned = ((BooleanStatusItem)notification.Item).Value;
                    }
                    else if (notification.Item.EntityIdentifier.DefinitionId.Equals(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureCrc.Id))
                    {
                        Status.ConfigurationSignatureCrc = ((UintStatusItem)notification.Item).Value;
                    }
                    else if (notification.Item.EntityIdentifier.DefinitionId.Equals(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureTime.Id))
                    {
                        // DateTime.ToLocalTime converts UTC or unspecified values to the machine's
                        // zone, so 12:00 UTC displays as 14:00 at UTC+2. Values already of Local
                        // kind are left unchanged.
                        Status.ConfigurationSignatureTime = ((DateTimeStatusItem)notification.Item).Value.ToLocalTime();
                    }
                    else if (notification.Item.EntityIdentifier.DefinitionId.Equals(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureOperatorName.Id))
                    {
                        Status.ConfigurationSignatureOperatorName = ((TextStatusItem)notification.Item).Value;
                    }
                    else if (notification.Item.EntityIdentifier.DefinitionId.Equals(Mpc4g2StatusDefinitionProvider.DeviceStatus.ConfigurationSignatureOperatorPcId.Id))
                    {
                        Status.ConfigurationSignatureOperatorPcId = ((TextStatusItem)notification.Item).Value;
                    }
                }
            }
        }

        /// <summary>
        /// Sets every value that HandleLiveStatusReceived fills back to null, so none of them keeps
        /// an earlier value.
        /// </summary>
        protected override void ResetStatus()
        {
            Status.IsProtectionConfigured = null;
            Status.IsConfigurationSigned = null;
            Status.ConfigurationSignatureCrc = null;
            Status.ConfigurationSignatureTime = null;
            Status.ConfigurationSignatureOperatorName = null;
            Status.ConfigurationSignatureOperatorPcId = null;
        }
    }
}
