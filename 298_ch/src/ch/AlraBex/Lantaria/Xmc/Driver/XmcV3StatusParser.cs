/*
 * Turns one status packet, split into sections, into state values for a device's child state
 * entities, and keeps a few extra status fields and the device clock. The constructor pairs each
 * child state entity whose definition is one of five known IDs with its controller. Initialize
 * must run before Read: it finds where each named field sits in the packet and decides whether
 * time fields exist. Read rejects a packet whose configuration ID differs from the previous one,
 * returns the state tuples, and caches Xio presence, connection count and times. The getters
 * expose these cached values only after a successful read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
  /// <summary>
  /// Uses the inherited Parser to find each named field of the packet description.
  /// </summary>
  class XmcV3StatusParser : PacketDescriptionValidator
  {
    /// <summary>
    /// These names are looked up in the packet description and also serve as keys of
    /// m_configurationMapping.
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

    private bool m_initialized;
    /// <summary>
    /// Set by Read; the getters below throw until it is true.
    /// </summary>
    private bool m_statusAlreadyRead;

    private bool m_xioPresent;
    /// <summary>
    /// Null until the first Read; afterwards it holds the last ID, so later reads can detect a
    /// configuration change.
    /// </summary>
    private uint? m_configId;
    private uint m_nbConnections;
    private uint m_linuxTimeS;
    private uint m_linuxTimeNs;
    private uint m_fpgaTimeS;
    private uint m_fpgaTimeNs;
    /// <summary>
    /// FPGA time minus host time at the last read, so a positive value means the device clock is
    /// ahead.
    /// </summary>
    private TimeSpan m_differenceBetweenDeviceAndHost;
    /// <summary>
    /// Built by Initialize; maps a field name to its section and byte offset for GetBoolValue and
    /// GetUintValue.
    /// </summary>
    private Dictionary<string, ValueElement> m_configurationMapping;

    private readonly IDevice m_device;

    /// <summary>
    /// Only child state entities with one of these five definition IDs are given a controller
    /// mapping.
    /// </summary>
    private static readonly Guid[] m_statusDefinitions =
    {
      StatesDefinitionProvider.DeviceConnection.Definition.Id,
      XmcStatesDefinitionProvider.AcquisitionState.Definition.Id,
      XmcStatesDefinitionProvider.ConfigurationState.Definition.Id,
      XmcStatesDefinitionProvider.NtpState.Definition.Id,
      XmcStatesDefinitionProvider.PairingState.Definition.Id
    };

    /// <summary>
    /// Read indexes this dictionary with the acquisition entity, so an entity skipped by the
    /// constructor makes that lookup throw KeyNotFoundException.
    /// </summary>
    private readonly Dictionary<ILantariaStateEntity, IStateEntityController> m_stateEntityReference =
      new Dictionary<ILantariaStateEntity, IStateEntityController>();

    public sealed override string Name => "XmcV3StatusParser";

    public IEnumerable<IStateEntityController> StateEntityControllers => m_stateEntityReference.Values;

    public bool XioPresence
    {
      get
      {
        if (!m_statusAlreadyRead)
        {
          throw new InvalidOperationException("The status has to be read before accessing this property.");
        }
        return m_xioPresent;
      }
    }

    public uint NbConnections
    {
      get
      {
        if (!m_statusAlreadyRead)
        {
          throw new InvalidOperationException("The status has to be read before accessing this property.");
        }
        return m_nbConnections;
      }
    }

    /// <summary>
    /// Initialize sets this to true only when the description names both LinuxTimeS and FpgaTimeS.
    /// </summary>
    public bool HasTimeInformation { get; set; }

    public DateTime LinuxTime
    {
      get
      {
        if (!HasTimeInformation)
        {
          throw new InvalidOperationException("TxPort is present, no time information is available.");
        }
        if (m_statusAlreadyRead)
        {
          return ConvertTimeFromEpoch(m_linuxTimeS, m_linuxTimeNs);
        }

        throw new InvalidOperationException("Xmc Status has to be read before trying to access to the bits status register.");
      }
    }

    public DateTime FpgaTime
    {
      get
      {
        if (!HasTimeInformation)
        {
          throw new InvalidOperationException("TxPort is present, no time information is available.");
        }

        if (!m_statusAlreadyRead)
        {
          throw new InvalidOperationException("Xmc Status has to be read before trying to access to the bits status register.");
        }
        return ConvertTimeFromEpoch(m_fpgaTimeS, m_fpgaTimeNs);
      }
    }

    /// <summary>
    /// Throws both before the first read and while no ID has been stored.
    /// </summary>
    public uint ConfigId
    {
      get
      {
        if (!m_statusAlreadyRead || !m_configId.HasValue)
        {
          throw new InvalidOperationException("Xmc Status has to be read before trying to access to the bits status register.");
        }
        return m_configId.Value;
      }
    }

    public TimeSpan DifferenceBetweenDeviceAndHost
    {
      get
      {
        if (!HasTimeInformation)
        {
          throw new InvalidOperationException("TxPort is present, no time information is available.");
        }
        if (!m_statusAlreadyRead)
        {
          throw new InvalidOperationException("Xmc Status has to be read before trying to access to the information.");
        }
        return m_differenceBetweenDeviceAndHost;
      }
    }

    /// <summary>
    /// An entity whose controller cannot be found is logged and left out of the mapping rather than
    /// failing construction.
    /// </summary>
    public XmcV3StatusParser(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
      m_device = device;

      foreach (ILantariaStateEntity stateEntity in m_device.GetChildren().OfType<ILantariaStateEntity>())
      {
        if (m_statusDefinitions.Contains(stateEntity.DefinitionId))
        {
          if (dataProviderEntityControllersProvider.TryGetEntityController(stateEntity.Identifier,
              out IDataProviderStateEntityController controller))
          {
            m_stateEntityReference.Add(stateEntity, controller);
          }
          else
          {
            _logger.Error($"{Name} Entity Controller for {stateEntity.Name} was not found !");
          }
        }
      }
    }

    /// <summary>
    /// Emits the acquisition state only when its controller reports IsUsed, and always emits the
    /// pairing, configuration and NTP states, so the list holds three or four tuples. Each Single
    /// call throws if zero or several children carry that definition.
    /// </summary>
    public IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> Read(XnpSectionCollection sectionCollection)
    {
      CheckInitialization();

      var configurationId = GetUintValue(sectionCollection, CONFIG_ID);

      // For example, a first read with ID 0x00000005 stores it, and a later read with 0x00000007
      // throws before any value is emitted or cached.
      if (m_configId != null && configurationId != m_configId)
      {
        throw new InvalidVersionException(string.Format("Device configuration changed, read data configuration ID 0x{0:X8} and old one was 0x{1:X8}.", m_configId, configurationId));
      }

      var valuesRead = new List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>>();

      if (m_stateEntityReference[m_device.GetChildren().OfType<ILantariaStateEntity>().Single(s => s.DefinitionId.Equals(XmcStatesDefinitionProvider.AcquisitionState.Definition.Id))].IsUsed)
      {
        //Acquisition state
        var acquisitionStarted = GetBoolValue(sectionCollection, ACQUISITION_STARTED);
        valuesRead.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(m_device.GetChildren().OfType<ILantariaStateEntity>().Single(s => s.DefinitionId.Equals(XmcStatesDefinitionProvider.AcquisitionState.Definition.Id)).Identifier,
          acquisitionStarted ? XmcStatesDefinitionProvider.AcquisitionState.Started : XmcStatesDefinitionProvider.AcquisitionState.NotStarted));
      }

      //Pairing state
      var paired = GetBoolValue(sectionCollection, PAIRED);
      valuesRead.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(m_device.GetChildren().OfType<ILantariaStateEntity>().Single(s => s.DefinitionId.Equals(XmcStatesDefinitionProvider.PairingState.Definition.Id)).Identifier,
        paired ? XmcStatesDefinitionProvider.PairingState.Paired : XmcStatesDefinitionProvider.PairingState.NotPaired));

      //Configuration state
      m_configId = configurationId;
      // The ID is stored before this point, so a zero ID yields NotConfigured and any other value
      // yields Configured.
      valuesRead.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(m_device.GetChildren().OfType<ILantariaStateEntity>().Single(s => s.DefinitionId.Equals(XmcStatesDefinitionProvider.ConfigurationState.Definition.Id)).Identifier,
        m_configId == 0 ? XmcStatesDefinitionProvider.ConfigurationState.NotConfigured : XmcStatesDefinitionProvider.ConfigurationState.Configured));


      //NTP state
      var ntpSync = GetBoolValue(sectionCollection, NTP_SYNC);
      valuesRead.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(m_device.GetChildren().OfType<ILantariaStateEntity>().Single(s => s.DefinitionId.Equals(XmcStatesDefinitionProvider.NtpState.Definition.Id)).Identifier,
        ntpSync ? XmcStatesDefinitionProvider.NtpState.Synchronized : XmcStatesDefinitionProvider.NtpState.NotSynchronized));

      // These values are kept only for the XioPresence and NbConnections getters; they produce no
      // state tuple.
      m_xioPresent = GetBoolValue(sectionCollection, XIO_PRESENCE);
      m_nbConnections = GetUintValue(sectionCollection, NB_CONNECTIONS);

      // This must be set before the time block, because the FpgaTime getter used there throws
      // while it is false.
      m_statusAlreadyRead = true;

      if (HasTimeInformation)
      {
        m_linuxTimeS = GetUintValue(sectionCollection, LINUX_TIME_S);
        m_linuxTimeNs = GetUintValue(sectionCollection, LINUX_TIME_NS);
        m_fpgaTimeS = GetUintValue(sectionCollection, FPGA_TIME_S);
        m_fpgaTimeNs = GetUintValue(sectionCollection, FPGA_TIME_NS);
        // Compares the freshly read FPGA time with the host clock from LantariaEnvironment at the
        // moment of the read.
        m_differenceBetweenDeviceAndHost = FpgaTime.Subtract(LantariaEnvironment.Instance.Now);
      }

      return valuesRead;
    }

    /// <summary>
    /// Resolves each field's location through the base parser and must succeed before Read is
    /// allowed. The time fields are mapped only when the description contains them.
    /// </summary>
    public override void Initialize(string packetDescription)
    {
      base.Initialize(packetDescription);
      try
      {
        m_configurationMapping = new Dictionary<string, ValueElement>
        {
          { CONFIG_ID, Parser.GetDataBlockValueElement(CONFIG_ID) },
          { XIO_PRESENCE, Parser.GetDataBlockValueElement(XIO_PRESENCE) },
          { PAIRED, Parser.GetDataBlockValueElement(PAIRED) },
          { NTP_SYNC, Parser.GetDataBlockValueElement(NTP_SYNC) },
          { ACQUISITION_STARTED, Parser.GetDataBlockValueElement(ACQUISITION_STARTED) },
          { NB_CONNECTIONS, Parser.GetDataBlockValueElement(NB_CONNECTIONS) }
        };

        // This is a plain substring test on the description text, and only the seconds fields are
        // checked; the nanosecond fields are then looked up as well.
        if (packetDescription.Contains(LINUX_TIME_S) && packetDescription.Contains(FPGA_TIME_S))
        {
          m_configurationMapping[LINUX_TIME_S] = Parser.GetDataBlockValueElement(LINUX_TIME_S);
          m_configurationMapping[LINUX_TIME_NS] = Parser.GetDataBlockValueElement(LINUX_TIME_NS);
          m_configurationMapping[FPGA_TIME_S] = Parser.GetDataBlockValueElement(FPGA_TIME_S);
          m_configurationMapping[FPGA_TIME_NS] = Parser.GetDataBlockValueElement(FPGA_TIME_NS);
          HasTimeInformation = true;
        }
        else
        {
          HasTimeInformation = false;
        }
      }
      catch (Exception e)
      {
        // Exceptions that ExceptionHelper marks as unwrappable propagate unchanged, and any other
        // exception is wrapped in a FormatException.
        if (ExceptionHelper.IsUnwrappable(e))
        {
          throw;
        }
        throw new System.FormatException("Cannot initialize eXMC status parser.", e);
      }

      // Reached only when every lookup succeeded, so a failed Initialize leaves
      // CheckInitialization throwing.
      m_initialized = true;
    }

    private void CheckInitialization()
    {
      if (!m_initialized)
      {
        throw new ApplicationException("The content configuration parser cannot be used as it is not initialized.");
      }
    }

    /// <summary>
    /// The nanoseconds are divided by 1e6 into fractional milliseconds. For example, seconds 1 and
    /// nanoseconds 500000000 give 500 ms, which is 1970-01-01 00:00:01.5 UTC.
    /// </summary>
    private static DateTime ConvertTimeFromEpoch(uint linuxTimeS, uint linuxTimeNs)
    {
      var time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

      time = time.AddSeconds(linuxTimeS);
      time = time.AddMilliseconds(linuxTimeNs / 1e6);
      return time;
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger("GEVDev");

    private bool GetBoolValue(XnpSectionCollection sectionCollection, string identifier)
    {
      var value = m_configurationMapping[identifier];
      // BitConverter.ToBoolean reads the single byte at the offset and returns true for any
      // nonzero value.
      return BitConverter.ToBoolean(sectionCollection[value.Section].Data, value.DataSizeOffset);
    }

    private uint GetUintValue(XnpSectionCollection sectionCollection, string identifier)
    {
      var value = m_configurationMapping[identifier];
      // BitConverter reads four bytes at the offset in the host machine's byte order.
      return BitConverter.ToUInt32(sectionCollection[value.Section].Data, value.DataSizeOffset);
    }
  }
}
