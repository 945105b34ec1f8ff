/*
 * Reads and writes the NTP server addresses of a group of devices. The first read of
 * NtpIPAddresses asks every device through the subclass's per-device GetNtpConfiguration and keeps
 * the list only if all devices agree. A caller such as a dialog may replace the list with
 * SetNtpIpAddresses. Execute then pushes the current list to each device in turn through the
 * subclass's per-device SetNtpConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
    public abstract class NtpConfigurationAction
    {
        private readonly ISystemManagerNode[] _devices;
        /// <summary>
        /// Starts as three null slots, so the first read of NtpIPAddresses treats it as unset and
        /// queries the devices.
        /// </summary>
        private IEnumerable<IPAddress> _ntpIPAddresses;
        /// <summary>
        /// Makes the device query run at most once, even when it yields null because the devices
        /// disagree.
        /// </summary>
        private bool _isInitialized;

        public IEnumerable<IPAddress> NtpIPAddresses
        {
            get
            {
                // A list that holds at least one non-null address, such as one set by
                // SetNtpIpAddresses before the first read, is returned without asking the devices.
                if (_ntpIPAddresses == null || _ntpIPAddresses.All(x => x == null))
                {
                    if (!_isInitialized)
                    {
                        _ntpIPAddresses = GetNtpConfiguration();
                        _isInitialized = true;
                    }
                }
                return _ntpIPAddresses;
            }
        }

        public string NtpIpAddressesString
        {
            get { return string.Join(", ", NtpIPAddresses.Where(x => x != null).Select(x => x.ToString())); }
        }

        protected NtpConfigurationAction(ISystemManagerNode[] devices)
        {
            _devices = devices;
            _ntpIPAddresses = new IPAddress[3];
        }

        public void Execute()
        {
            SetNtpConfiguration(NtpIPAddresses);
        }

        public static bool IsNtpConfigurationValid(IEnumerable<IPAddress> ipAddresses, out string errorMessage)
        {

            // An empty sequence also fails here, because All returns true when there are no items.
            if (ipAddresses.All(x => x == null))
            {
                errorMessage = NtpConfigurationResources.ErrorMsg_EmptyServerName;
                return false;
            }

            errorMessage = string.Empty;
            return true;
        }

        public void SetNtpIpAddresses(IEnumerable<IPAddress> ntpIpAddresses)
        {
            _ntpIPAddresses = ntpIpAddresses;
        }

        protected abstract Xnp.NtpConfiguration GetNtpConfiguration(ISystemManagerNode device);
        protected abstract void SetNtpConfiguration(ISystemManagerNode device, IEnumerable<IPAddress> ntpIpAddresses);

        private IEnumerable<IPAddress> GetNtpConfiguration()
        {
            IEnumerable<IPAddress> previousNtpIpAddresses = null;
            // Each device's list is compared with the first device's list, item by item and in
            // order; with no devices the result is null.
            foreach (var device in _devices)
            {
                var ntpIpAddress = GetNtpConfiguration(device).NtpIpAddresses;

                // Order matters: [a, b] on one device and [b, a] on another count as different and
                // give null.
                if (previousNtpIpAddresses != null && !previousNtpIpAddresses.SequenceEqual(ntpIpAddress))
                {
                    return null;
                }

                if (previousNtpIpAddresses == null)
                {
                    previousNtpIpAddresses = ntpIpAddress;
                }
            }
            return previousNtpIpAddresses;
        }

        private void SetNtpConfiguration(IEnumerable<IPAddress> ipAddresses)
        {
            // Devices are written one after another, and an exception from one stops the rest.
            foreach (var device in _devices)
            {
                SetNtpConfiguration(device, ipAddresses);
            }
        }
    }
}
