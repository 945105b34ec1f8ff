/*
 * Holds the descriptive data of one configuration revision, together with devices added after
 * construction. The constructor stores its arguments, gives each instance a fresh random Id and
 * starts an empty device list. AddDevice appends to that list, and DevicesNames builds a
 * comma-separated summary from it each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration
{
    public class ConfigurationMetadata
    {
        public Guid Id { get;}
        public List<IDevice> Devices { get; }
        public int Revision { get; }
        public DateTime ConfigurationActivateDateTime { get; }
        public string CymeDorConfiguration { get; }
        public Guid SystemId { get; }
        public string SystemName { get; }

        /// <summary>
        /// Each device contributes its Name, and a connectable device adds a bracketed suffix: its
        /// serial number in serial mode, otherwise its host name or address. For example, a serial
        /// device "A" with number 42 and a network device "B" at host h give "A (42), B (h)". An
        /// empty device list yields an empty string.
        /// </summary>
        public string DevicesNames
        {
            get
            {
                return string.Join(", ",
                                   Devices.Select(
                                                  d =>
                                                  {
                                                      if (d is IConnectableDevice device)
                                                      {
                                                          if (device.ConnectionMode == ConnectionMode.Serial)
                                                          {
                                                              return d.Name + " (" + device.SerialNumber + ")";
                                                          }

                                                          return d.Name + " (" + device.HostNameOrAddress + ")";
                                                      }

                                                      return d.Name;
                                                  }));
            }
        }

        public IEnumerable<ISensorChain> SensorChains { get; }

        public ConfigurationMetadata(int revision, Guid systemId, string systemName, DateTime configurationActivateDateTime, string cymeDorConfiguration, IEnumerable<ISensorChain> sensorChains)
        {
            Revision = revision;
            SystemId = systemId;
            SystemName = systemName;
            ConfigurationActivateDateTime = configurationActivateDateTime;
            CymeDorConfiguration = cymeDorConfiguration;
            SensorChains = sensorChains;

            // Id does not come from the arguments, so two instances built from identical values
            // still get different Ids.
            Id= Guid.NewGuid();
            Devices=new List<IDevice>();
        }

        /// <summary>
        /// Duplicates are not filtered, so a device added twice appears twice in DevicesNames.
        /// </summary>
        public void AddDevice(IDevice device)
        {
            Devices.Add(device);
        }
    }
}
