/*
 * Manages two sensor chain catalogs: a user catalog loaded from and saved to a file under the user
 * application data folder, and a fixed system catalog built from
 * SystemChains.AllSystemSensorChains. Adding or deleting a chain rejects system chains, then
 * changes the user catalog and saves it at once; change notifications from the user catalog save
 * it too. GetAllSensorChains merges both, with user chains first.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Catalog;

namespace ch.AlraBex.Lantaria.Configuration.Utils.SensorChain
{
    public class SensorChainManager
    {
        public static SensorChainManager Instance { get; } = new SensorChainManager();
        private const string USER_SENSOR_CHAIN = "userSensors.catalog";
        private readonly SensorChainCatalog _systemSensorChains;
        private readonly SensorChainCatalog _userSensorChains;
        private readonly string _userCatalogPath;

        public ReadOnlyObservableCollection<ISensorChain> SystemSensorChains => _systemSensorChains.SensorChains;
        public ReadOnlyObservableCollection<ISensorChain> UserSensorChains => _userSensorChains.SensorChains;

        private SensorChainManager()
        {
            _userCatalogPath = Path.Combine(LantariaEnvironment.Instance.GetFolderPath(LantariaEnvironment.SpecialFolder.UserApplicationData), USER_SENSOR_CHAIN);

            // When TryLoad fails, the user catalog starts empty and the next save writes to the
            // same path.
            if (!SensorChainCatalog.TryLoad(_userCatalogPath, out _userSensorChains))
                _userSensorChains = new SensorChainCatalog();

            // Subscribed after the load or fallback, so the handler is attached to whichever
            // catalog is kept; each change it reports is saved through HandleSensorChainUpdated.
            _userSensorChains.SensorChainChanged += OnUserSensorChainChainChanged;

            _systemSensorChains = new SensorChainCatalog(SystemChains.AllSystemSensorChains);
        }

        public void AddSensorChain(ISensorChain sensorChain)
        {
            if (sensorChain.IsSystem)
                throw new ArgumentOutOfRangeException(nameof(sensorChain.IsSystem), "Couldn't add system sensorChains to userCatalog.");

            _userSensorChains.Add(sensorChain);
            _userSensorChains.Save(_userCatalogPath);
        }

        public void DeleteSensorChain(ISensorChain sensorChain)
        {
            if (sensorChain.IsSystem)
                throw new ArgumentOutOfRangeException(nameof(sensorChain.IsSystem), "Couldn't delete system sensorChains.");

            _userSensorChains.Remove(sensorChain);
            _userSensorChains.Save(_userCatalogPath);
        }

        public void HandleSensorChainUpdated()
        {
            _userSensorChains.Save(_userCatalogPath);
        }

        public IList<ISensorChain> GetAllSensorChains()
        {
            // Builds a new list on each call, so later catalog changes do not appear in a list
            // already returned.
            return _userSensorChains.SensorChains.Concat(_systemSensorChains.SensorChains).ToList();
        }

        private void OnUserSensorChainChainChanged(object sender, EventArgs e)
        {
            HandleSensorChainUpdated();
        }
    }
}
