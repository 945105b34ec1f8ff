/*
 * Decodes an XMC device's status info packet into device state values and cached readings. The
 * constructor keeps each child state entity whose definition id is in a fixed list, paired with
 * its data provider controller. Initialize must run before Read: it maps each field name to a
 * value element through the base parser, and adds the four time fields only when the description
 * text names both LinuxTimeS and FpgaTimeS. Read pulls booleans and 32-bit unsigned values from
 * section data at the mapped offsets. It returns acquisition, pairing, configuration and NTP state
 * pairs and stores the remaining readings, whose getters throw until a Read has set the read flag.
 */
namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
    using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
    using ch.AlraBex.Lantaria.Xmc;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

    using Common.Configuration;
    using Common.Configuration.Hardware;

    /// <summary>
    /// Validator for a XMC status info packet description.
    /// </summary>
    [SuppressMessage("LANTARIAStyleCsprojRules", "File is overridden identically within a driver proxy")]
    [ExcludeFromCodeCoverage]
    internal class XmcStatusInfoPacketDescriptionValidator : PacketDescriptionValidator
    {
        /// <summary>
        /// Field names used both as keys of m_configurationMapping and as the names looked up
        /// through the parser in Initialize.
        /// </summary>
        private const string CONFIG_ID = "ConfigId";
        private const string XIO_PRESENCE = "XioPresence";
        private const string PAIRED = "Paired";
        private const string NTP_SYNC = "NtpSync";
        private const string ACQUISITION_STARTED = "AcquisitionStarted";
        private const string NB_CONNECTIONS = "NbConnections";
        private const string LINUX_TIME_S = "LinuxTimeS";
        private const string LINUX_TIME_NS = "LinuxTimeNs";
        private const string FPGA_TIME_S = "FpgaTimeS";
        private const string FPGA_TIME_NS = "FpgaTimeNs";

        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Xmc.Driver.XmcStatusInfoPacketDescriptionValidator");

        /// <summary>
        /// Definition ids of the child state entities collected by the constructor. Read emits
        /// values for four of them; the device-connection entry only makes its controller reachable
        /// through StateEntityControllers.
        /// </summary>
        private static readonly Guid[] m_statusDefinitions =
        [
            StatesDefinitionProvider.DeviceConnection.Definition.Id,
            XmcStatesDefinitionProvider.AcquisitionState.Definition.Id,
            XmcStatesDefinitionProvider.ConfigurationState.Definition.Id,
            XmcStatesDefinitionProvider.NtpState.Definition.Id,
            XmcStatesDefinitionProvider.PairingState.Definition.Id,
        ];

        /// <summary>
        /// Set only as the last step of Initialize, so a failed Initialize leaves it false and Read
        /// then throws ApplicationException.
        /// </summary>
        private bool m_initialized;
        /// <summary>
        /// Set partway through Read, after the state pairs and the XIO and connection values are
        /// stored but before the time fields are read.
        /// </summary>
        private bool m_statusAlreadyRead;

        private bool m_xioPresent;
        /// <summary>
        /// Null until the first Read. Each later Read compares the new id against it, so the id
        /// reported by the device must stay constant once seen.
        /// </summary>
        private uint? m_configId;
        private uint m_nbConnections;
        private uint m_linuxTimeS;
        private uint m_linuxTimeNs;
        private uint m_fpgaTimeS;
        private uint m_fpgaTimeNs;
        /// <summary>
        /// FPGA time minus host time at the moment of the last Read that had time information;
        /// positive when the device clock is ahead.
        /// </summary>
        private TimeSpan m_differenceBetweenDeviceAndHost;

        /// <summary>
        /// Built in Initialize. The time keys exist only when HasTimeInformation is true, which is
        /// why Read reads them only under that flag.
        /// </summary>
        private Dictionary<string, ValueElement> m_configurationMapping;
        /// <summary>
        /// Read indexes this with the entity GetStateEntity returns for the acquisition definition,
        /// so that lookup fails unless the constructor registered a controller for that entity.
        /// </summary>
        private readonly Dictionary<ILantariaStateEntity, IStateEntityController> m_stateEntityReference = [];
        private readonly IDevice m_device;

        /// <summary>
        /// Constructor of the <see cref="XmcStatusInfoPacketDescriptionValidator"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="dataProviderEntityControllersProvider">The data provider entity controllers provider.</param>
        public XmcStatusInfoPacketDescriptionValidator(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            m_device = device;
            // Only children implementing ILantariaStateEntity are considered, and only those whose
            // definition id is in m_statusDefinitions are kept.
            foreach (ILantariaStateEntity child in device.GetChildren().OfType<ILantariaStateEntity>())
            {
                if (m_statusDefinitions.Contains(child.DefinitionId))
                {
                    // An entity without a controller is logged and left out, so it gets no entry
                    // in m_stateEntityReference; the same child seen twice would make Add throw.
                    if (dataProviderEntityControllersProvider.TryGetEntityController(child.Identifier, out IDataProviderStateEntityController controller))
                    {
                        m_stateEntityReference.Add(child, controller);
                    }
                    else
                    {
                        _logger.Error(Name + ": Found data provider with an invalid entity controller: " + child.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the name of the validator.
        /// </summary>
        public override sealed string Name => "XmcStatusInfoValidator";

        /// <summary>
        /// Gets the state entity controllers.
        /// </summary>
        public IEnumerable<IStateEntityController> StateEntityControllers => m_stateEntityReference.Values;

        /// <summary>
        /// Gets a value indicating whether xio is present or not.
        /// </summary>
        public bool XioPresence
        {
            get
            {
                // Throws until a Read has set m_statusAlreadyRead; the value then reflects the
                // most recent Read.
                if (!m_statusAlreadyRead)
                {
                    throw new InvalidOperationException("Status info package has not been read yet");
                }

                return m_xioPresent;
            }
        }

        /// <summary>
        /// Gets the number of connections received in the status info packet.
        /// </summary>
        /// <value>The number of connections received in the status info packet.</value>
        public uint NbConnections
        {
            get
            {
                if (!m_statusAlreadyRead)
                {
                    throw new InvalidOperationException("Status info package has not been read yet");
                }

                return m_nbConnections;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the validator has time information or not.
        /// </summary>
        public bool HasTimeInformation { get; set; }

        /// <summary>
        /// Gets the Linux time.
        /// </summary>
        /// <value>The Linux time.</value>
        /// <exception cref="InvalidOperationException">
        /// There is no time information in the status info packet.
        /// or
        /// Status info package has not been read yet.
        /// </exception>
        public DateTime LinuxTime
        {
            get
            {
                // The time-information check comes first, so a validator initialized without time
                // fields reports that reason even before any Read.
                if (!HasTimeInformation)
                {
                    throw new InvalidOperationException("There is no time information in the status info packet.");
                }

                if (m_statusAlreadyRead)
                {
                    // Both parts come from the last Read; see ConvertTimeFromEpoch for how seconds
                    // and nanoseconds combine.
                    return ConvertTimeFromEpoch(m_linuxTimeS, m_linuxTimeNs);
                }

                throw new InvalidOperationException("Status info package has not been read yet.");
            }
        }

        /// <summary>
        /// Gets the FPGA time.
        /// </summary>
        /// <value>The FPGA time.</value>
        /// <exception cref="InvalidOperationException">
        /// There is no time information in the status info packet.
        /// or
        /// Status info package has not been read yet.
        /// </exception>
        public DateTime FpgaTime
        {
            get
            {
                if (!HasTimeInformation)
                {
                    throw new InvalidOperationException("There is no time information in the status info packet.");
                }

                if (!m_statusAlreadyRead)
                {
                    throw new InvalidOperationException("Status info package has not been read yet.");
                }

                return ConvertTimeFromEpoch(m_fpgaTimeS, m_fpgaTimeNs);
            }
        }

        /// <summary>
        /// Gets the configuration ID.
        /// </summary>
        /// <value>The configuration ID.</value>
        /// <exception cref="InvalidOperationException">
        /// Status info package has not been read yet.
        /// </exception>
        public uint ConfigId
        {
            get
            {
                // Also throws when no config id has been stored, even if the read flag is already
                // set.
                if (!m_statusAlreadyRead || !m_configId.HasValue)
                {
                    throw new InvalidOperationException("Status info package has not been read yet");
                }

                return m_configId.Value;
            }
        }

        /// <summary>
        /// Gets the "delta time" between device and the host machine.
        /// </summary>
        /// <value>The "delta time" between device and the host machine.</value>
        /// <exception cref="InvalidOperationException">
        /// There is no time information in the status info packet.
        /// or
        /// Status info package has not been read yet.
        /// </exception>
        public TimeSpan DifferenceBetweenDeviceAndHost
        {
            get
            {
                if (!HasTimeInformation)
                {
                    throw new InvalidOperationException("There is no time information in the status info packet.");
                }

                if (!m_statusAlreadyRead)
                {
                    throw new InvalidOperationException("Status info package has not been read yet");
                }

                return m_differenceBetweenDeviceAndHost;
            }
        }

        /// <summary>
        /// Reads the status info packet and returns the resulting state values.
        /// </summary>
        /// <param name="sectionCollection">The xnp section collection received.</param>
        /// <returns>A tuple with the matching entities and the corresponding value.</returns>
        public IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> Read(XnpSectionCollection sectionCollection)
        {
            // The config id is read and checked before any state is built, so a mismatch throws
            // with the result, the cached fields and m_configId left unchanged.
            this.CheckInitialization();

            uint configId = GetUintValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.CONFIG_ID);

            // Example: the first Read sees 5 and stores it; a later Read that sees 7 throws
            // InvalidVersionException and m_configId stays 5.
            if (m_configId.HasValue && configId != m_configId)
            {
                throw new InvalidVersionException($"The xmc version {m_configId} is inconsistent with the processor configuration {configId}");
            }

            List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> result = [];

            // Update acquisition state.
            if (m_stateEntityReference[m_device.GetStateEntity(XmcStatesDefinitionProvider.AcquisitionState.Definition.Id)].IsUsed)
            {
                // The acquisition flag is read and its pair returned only when that entity's
                // controller reports IsUsed; otherwise the result has no acquisition entry.
                bool acquisitionStarted = GetBoolValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.ACQUISITION_STARTED);
                result.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(m_device.GetStateEntity(XmcStatesDefinitionProvider.AcquisitionState.Definition.Id).Identifier,
                    acquisitionStarted ? XmcStatesDefinitionProvider.AcquisitionState.Started : XmcStatesDefinitionProvider.AcquisitionState.NotStarted));
            }

            // Update pairing state.
            bool paired = GetBoolValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.PAIRED);
            // Unlike acquisition, the pairing, configuration and NTP pairs are added on every Read
            // without an IsUsed check.
            result.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(m_device.GetStateEntity(XmcStatesDefinitionProvider.PairingState.Definition.Id).Identifier,
                paired ? XmcStatesDefinitionProvider.PairingState.Paired : XmcStatesDefinitionProvider.PairingState.NotPaired));

            // Update configuration state.
            m_configId = configId;
            // A config id of 0 maps to NotConfigured and any other value to Configured; 0 is still
            // stored and returned by ConfigId.
            result.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(m_device.GetStateEntity(XmcStatesDefinitionProvider.ConfigurationState.Definition.Id).Identifier,
                m_configId != 0 ? XmcStatesDefinitionProvider.ConfigurationState.Configured : XmcStatesDefinitionProvider.ConfigurationState.NotConfigured));

            // Update NTP state.
            bool ntpSync = GetBoolValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.NTP_SYNC);
            result.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(m_device.GetStateEntity(XmcStatesDefinitionProvider.NtpState.Definition.Id).Identifier,
                ntpSync ? XmcStatesDefinitionProvider.NtpState.Synchronized : XmcStatesDefinitionProvider.NtpState.NotSynchronized));

            // Update other values.
            m_xioPresent = GetBoolValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.XIO_PRESENCE);
            m_nbConnections = GetUintValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.NB_CONNECTIONS);
            // The flag is set here, before the time block, because the FpgaTime getter used below
            // throws while it is false.
            m_statusAlreadyRead = true;

            // Update time information.
            if (this.HasTimeInformation)
            {
                m_linuxTimeS = GetUintValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.LINUX_TIME_S);
                m_linuxTimeNs = GetUintValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.LINUX_TIME_NS);
                m_fpgaTimeS = GetUintValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.FPGA_TIME_S);
                m_fpgaTimeNs = GetUintValue(sectionCollection, XmcStatusInfoPacketDescriptionValidator.FPGA_TIME_NS);

                // Uses FPGA time, not Linux time, against LantariaEnvironment.Instance.Now.
                // Example: FPGA time 12:00:02 and host time 12:00:00 give +2 seconds.
                m_differenceBetweenDeviceAndHost = this.FpgaTime.Subtract(LantariaEnvironment.Instance.Now);
            }

            return result;
        }

        /// <summary>
        /// Initialize the <see cref="XmcStatusInfoPacketDescriptionValidator"/> object with information necessary for reading a data set.
        /// </summary>
        /// <param name="packetDescription">The packet description.</param>
        public override void Initialize(string packetDescription)
        {
            // Runs before the mapping is built, since the value elements below are obtained
            // through Parser.
            base.Initialize(packetDescription);

            // Check time definition.
            try
            {
                // Fill configuration dictionary
                m_configurationMapping = new Dictionary<string, ValueElement>
                {
                    { XmcStatusInfoPacketDescriptionValidator.CONFIG_ID, Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.CONFIG_ID) },
                    { XmcStatusInfoPacketDescriptionValidator.XIO_PRESENCE, Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.XIO_PRESENCE) },
                    { XmcStatusInfoPacketDescriptionValidator.PAIRED, Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.PAIRED) },
                    { XmcStatusInfoPacketDescriptionValidator.NTP_SYNC, Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.NTP_SYNC) },
                    { XmcStatusInfoPacketDescriptionValidator.ACQUISITION_STARTED, Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.ACQUISITION_STARTED) },
                    { XmcStatusInfoPacketDescriptionValidator.NB_CONNECTIONS, Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.NB_CONNECTIONS) },
                };

                // Time support is detected by a substring search on the raw description text; only
                // the two seconds fields are checked, and the two nanosecond fields are then
                // looked up as well.
                if (packetDescription.Contains(XmcStatusInfoPacketDescriptionValidator.LINUX_TIME_S) &&
                    packetDescription.Contains(XmcStatusInfoPacketDescriptionValidator.FPGA_TIME_S))
                {
                    m_configurationMapping[XmcStatusInfoPacketDescriptionValidator.LINUX_TIME_S] = Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.LINUX_TIME_S);
                    m_configurationMapping[XmcStatusInfoPacketDescriptionValidator.LINUX_TIME_NS] = Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.LINUX_TIME_NS);
                    m_configurationMapping[XmcStatusInfoPacketDescriptionValidator.FPGA_TIME_S] = Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.FPGA_TIME_S);
                    m_configurationMapping[XmcStatusInfoPacketDescriptionValidator.FPGA_TIME_NS] = Parser.GetDataBlockValueElement(XmcStatusInfoPacketDescriptionValidator.FPGA_TIME_NS);

                    // Read consults this flag to decide whether to read the time fields, and the
                    // time getters consult it before anything else.
                    this.HasTimeInformation = true;
                }
                else
                {
                    this.HasTimeInformation = false;
                }
            }
            catch (Exception ex) when (!ex.IsUnwrappable())
            {
                // Any exception that IsUnwrappable rejects is wrapped as FormatException;
                // m_initialized is not set, so later Reads still fail the initialization check.
                throw new FormatException("Xmc status info packet does not have a conform format definition file", ex);
            }

            // Reached only when the base call and every value element lookup succeeded.
            m_initialized = true;
        }

        private void CheckInitialization()
        {
            if (!m_initialized)
            {
                throw new ApplicationException("Uninitialized validator was used");
            }
        }

        /// <summary>
        /// Treats the values as seconds and nanoseconds since the Unix epoch in UTC. Example: 90
        /// and 250,000,000 give 90.25 seconds past the epoch, since the nanoseconds are divided by
        /// 1,000,000 to get milliseconds.
        /// </summary>
        private static DateTime ConvertTimeFromEpoch(uint linuxTimeS, uint linuxTimeNs)
        {
            DateTime res = new(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            res = res.AddSeconds(linuxTimeS);
            res = res.AddMilliseconds((linuxTimeNs) / 1000000.0);
            return res;
        }

        /// <summary>
        /// BitConverter.ToBoolean reads the single byte at the element's offset within its
        /// section's data and returns true for any nonzero byte.
        /// </summary>
        private bool GetBoolValue(XnpSectionCollection sectionCollection, string identifier)
        {
            ValueElement valueElement = m_configurationMapping[identifier];
            return BitConverter.ToBoolean(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        }

        /// <summary>
        /// Reads four bytes at the element's offset in the machine's byte order, as BitConverter
        /// does. An unknown identifier throws from the dictionary indexer.
        /// </summary>
        private uint GetUintValue(XnpSectionCollection sectionCollection, string identifier)
        {
            ValueElement valueElement = m_configurationMapping[identifier];
            return BitConverter.ToUInt32(sectionCollection[valueElement.Section].Data, valueElement.DataSizeOffset);
        }
    }
}
