/*
 * Produces principal-mode orbit items for an Mpc4g2 device from x and y waveforms supplied by a
 * buffered waveform reader. The constructor fills tables held by the base class: a
 * received-timestamp list per channel, a waveform per channel, each active orbit entity's
 * controller with its x/y channel pair, and a starting timestamp per entity. Only after these are
 * filled does it hook the controller events. CreateDataItem then wraps a pair of waveform items
 * into an Mpc4g2OrbitDataItem.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Xnp.V2;

#endregion Using Directives

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    #region Class OrbitDataReader

    internal class OrbitDataReader : XnpOrbitDataReader
    {
        #region Fields

        /// <summary>
        /// Number of channels, 0 to 3, for which the constructor creates an empty
        /// received-timestamp list.
        /// </summary>
        public const int MAX_CHANNELS_ALLOWED = 4;

        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.alrabex.lantaria.xnp.devicedriver.OrbitDataReader");

        #endregion Fields

        #region Properties

        public override string Name => "ch.alrabex.lantaria.xnp.devicedriver.OrbitDataReader:OrbitDataReader";

        public override DataClassId DataClassId => DataClassId.PrincipalModeOrbit;

        #endregion Properties

        #region Constructor

        public OrbitDataReader(
            Mpc4g2Device device,
            IXnpBufferedDataReader<ILantariaWaveformDataItem> waveformDataReader,
            TimeSpan dataRate,
            IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, waveformDataReader, dataRate)
        {
            for (byte channel = 0; channel < MAX_CHANNELS_ALLOWED; channel++)
            {
                ReceivedTimestampsByChannel.Add(channel, new List<XnpDateTime>());
            }

            // Only entities whose IsActive is set are wired up; inactive ones get no controller,
            // channel mapping or timestamp entry.
            foreach (var orbitEntity in from p in device.GetMonitoringEntities<Mpc4g2OrbitDataEntity>() where p.Value.IsActive select p.Value)
            {
                // An entity without a controller is logged and skipped, so it adds nothing to any
                // of the tables below.
                if (!dataProviderEntityControllersProvider.TryGetEntityController(orbitEntity.Identifier, out IDataProviderDataEntityController ctl))
                {
                    _logger.Error("Unable to find data provider data entity controller for entity '" + orbitEntity.Name);
                    continue;
                }

                // Only the first device reference of each waveform is used to derive its channel.
                uint xWaveformRef = Mpc4g2DeviceReference.GetReferenceOnDevice(orbitEntity.XWaveform)[0];
                uint yWaveformRef = Mpc4g2DeviceReference.GetReferenceOnDevice(orbitEntity.YWaveform)[0];

                byte xChannelId = Mpc4g2DeviceReference.ExtractDynamicChannelId(xWaveformRef);
                // When several orbit entities share a channel, the waveform of the first one seen
                // stays mapped, and later ones neither replace nor duplicate it.
                if (!EntitiesByChannel.ContainsKey(xChannelId))
                {
                    EntitiesByChannel.Add(xChannelId, orbitEntity.XWaveform);
                }

                byte yChannelId = Mpc4g2DeviceReference.ExtractDynamicChannelId(yWaveformRef);
                if (!EntitiesByChannel.ContainsKey(yChannelId))
                {
                    EntitiesByChannel.Add(yChannelId, orbitEntity.YWaveform);
                }

                // Each controller is stored with its (x, y) channel pair; an x waveform on channel
                // 0 and a y waveform on channel 1 give (0, 1).
                DataProviderDataEntityControllers.Add(new Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>(ctl, new Tuple<byte, byte>(xChannelId, yChannelId)));
                // The entity's last timestamp starts at XnpDateTime.MinValue.
                LastTimestampByEntity.Add(orbitEntity, XnpDateTime.MinValue);
            }

            // Runs after the loop, so every controller added above is already in
            // DataProviderDataEntityControllers when events are hooked.
            InitializeEntityControllerEvents();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Uses direct casts: a non-null entity that is not an Mpc4g2OrbitDataEntity, or an item
        /// that is not an Mpc4g2WaveformDataItem, raises InvalidCastException.
        /// </summary>
        protected override ILantariaOrbitDataItem CreateDataItem(
            IUnfilteredOrbitDataEntity dataEntity,
            ILantariaDataItem xDataItem,
            ILantariaDataItem yDataItem,
            DateTime timestamp)
        {
            return new Mpc4g2OrbitDataItem((Mpc4g2OrbitDataEntity)dataEntity,
                timestamp,
                (Mpc4g2WaveformDataItem)xDataItem,
                (Mpc4g2WaveformDataItem)yDataItem);
        }

        #endregion Methods
    }

    #endregion Class OrbitDataReader
}
