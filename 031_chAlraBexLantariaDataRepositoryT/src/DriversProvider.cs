/*
 * Keeps a process-wide list of driver factories and asks them in turn to create a driver for a
 * device.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
    public static class DriversProvider
    {
        public static void RegisterDriverFactory(IDriverFactory driverFactory)
        {
            m_driverFactories.Add(driverFactory);
        }

        public static bool TryGetDriver(IDevice device, out IDeviceDriver driver, Guid pairingIdentifier, string applicationInformation, Action<DateTime, IEnumerable<ILantariaDataItem>, IEnumerable<EventItemNotification>, IEnumerable<StateItemNotification>> dataCallback)
        {
            // Factories are tried in registration order, and the first TryCreateDriver that
            // succeeds supplies the driver through its out parameter and ends the search. With no
            // factories or no success, driver is set to null and false is returned.
            foreach (var driverFactory in m_driverFactories)
            {
                if (driverFactory.TryCreateDriver(device, out driver, pairingIdentifier, applicationInformation))
                {
                    return true;
                }
            }
            driver = null;
            return false;
        }

        private static readonly List<IDriverFactory> m_driverFactories = new List<IDriverFactory>();
    }
}
