/*
 * Holds the configuration of one Modbus port: serial settings (port, baud rate, parity, stop bits,
 * slave id, RTS), Ethernet settings (address, mask, gateway), timeouts, default units, a default
 * phase rectifier and the port's Modbus fieldbus registers. The static persistence definition maps
 * every property to a key and builds loaded instances through the Guid constructor, which only
 * creates empty collections for the loaded values to fill. The public constructor also applies
 * default settings, fills the default units from the selected physical-quantity preference set and
 * adds a link-status state entity. CopyFrom duplicates settings and clones registers, and
 * ValidateNode checks interface settings, register address overlaps, duplicate mappings and
 * per-type register limits.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Properties;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.States;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Extends DmsXmsiPort; the persistence definition below passes the base definition on, so
    /// inherited properties are stored together with the Modbus-specific ones.
    /// </summary>
    public class DmsXmsiModbusPort : DmsXmsiPort
    {
        #region Fields

        /// <summary>
        /// Backing field for SerialInterfaceParity, whose getter rewrites any value other than
        /// None, Odd or Even to Even before returning it.
        /// </summary>
        private Parity _serialInterfaceParity;
        /// <summary>
        /// Backing field for SerialInterfaceStopBits, whose getter rewrites any value other than
        /// One or Two to One.
        /// </summary>
        private StopBits _serialInterfaceStopBits;
        /// <summary>
        /// Uniqueness in this set is decided by DefaultUnitPreferenceComparer, not by reference,
        /// wherever the set is created in this class.
        /// </summary>
        private HashSet<UnitPreference> _defaultUnits;

        #endregion

        #region Constants

        /// <summary>
        /// Each entry pairs a persisted key with a getter and setter. The collection entries add to
        /// and remove from the live DefaultUnits and Registers collections, so a loaded port must
        /// already own those collections; the factory's Guid constructor creates them through
        /// Initialize.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXmsiModbusPort> PersistanceDefinition = new PersistedElementDefinition<DmsXmsiModbusPort>("DMSXMSIMODBUS", new IPropertyDefinition<DmsXmsiModbusPort>[]
        {
            new ObjectDefinition<DmsXmsiModbusPort, XmsiPortType>("SELECTEDINTERFACE", m => m.SelectedInterface, (m, selectedInterface) => m.SelectedInterface = selectedInterface),
            new ObjectDefinition<DmsXmsiModbusPort, int>("SERIALINTERFACEPORTID", m => m.SerialInterfacePortId, (m, serialInterfacePortId) => m.SerialInterfacePortId = serialInterfacePortId),
            new ObjectDefinition<DmsXmsiModbusPort, DmsXmsiModbusPortBaudRate>("SERIALINTERFACEBAUDRATE", m => m.SerialInterfaceBaudRate, (m, serialInterfaceBaudRate) => m.SerialInterfaceBaudRate = serialInterfaceBaudRate),
            new ObjectDefinition<DmsXmsiModbusPort, Parity>("SERIALINTERFACEPARITY", m => m.SerialInterfaceParity, (m, serialInterfaceParity) => m.SerialInterfaceParity = serialInterfaceParity),
            new ObjectDefinition<DmsXmsiModbusPort, StopBits>("SERIALINTERFACESTOPBITS", m => m.SerialInterfaceStopBits, (m, serialInterfaceStopBits) => m.SerialInterfaceStopBits = serialInterfaceStopBits),
            new ObjectDefinition<DmsXmsiModbusPort, int>("SERIALINTERFACESLAVEADDRESS", m => m.SerialInterfaceSlaveId, (m, serialInterfaceSlaveId) => m.SerialInterfaceSlaveId = serialInterfaceSlaveId),
            new ObjectDefinition<DmsXmsiModbusPort, bool>("SERIALINTERFACERTSENABLED", m => m.SerialInterfaceRtsEnabled, (m, serialInterfaceRtsEnabled) => m.SerialInterfaceRtsEnabled = serialInterfaceRtsEnabled),
            new ObjectDefinition<DmsXmsiModbusPort, IPAddress>("NETWORKIPADDRESS", m => m.NetworkIpAddress, (m, networkIpAddress) => m.NetworkIpAddress = networkIpAddress),
            new ObjectDefinition<DmsXmsiModbusPort, IPAddress>("NETWORKNETMASK", m => m.NetworkNetMask, (m, networkNetMask) => m.NetworkNetMask = networkNetMask),
            new ObjectDefinition<DmsXmsiModbusPort, IPAddress>("NETWORKGATEWAY", m => m.NetworkGateway, (m, networkGateway) => m.NetworkGateway = networkGateway),
            new ObjectDefinition<DmsXmsiModbusPort, Duration>("TELEGRAMTIMEOUT", m => m.TelegramTimeout, (m, telegramTimeout) => m.TelegramTimeout = telegramTimeout),
            new ObjectDefinition<DmsXmsiModbusPort, Duration>("SENDTIMEOUT", m => m.SendTimeout, (m, sendTimeout) => m.SendTimeout = sendTimeout),
            new ObjectDefinition<DmsXmsiModbusPort, Duration>("CLOSETIMEOUT", m => m.CloseTimeout, (m, closeTimeout) => m.CloseTimeout = closeTimeout),
            new ObjectDefinition<DmsXmsiModbusPort, Duration>("CONNECTIONTIMEOUT", m => m.ConnectionTimeout, (m, connectionTimeout) => m.ConnectionTimeout = connectionTimeout),
            new ObjectDefinition<DmsXmsiModbusPort, Duration>("CONNECTIONREMAINOPENTIME", m => m.ConnectionRemainOpenTime, (m, connectionRemainOpenTime) => m.ConnectionRemainOpenTime = connectionRemainOpenTime),
            new ObjectDefinition<DmsXmsiModbusPort, Duration>("WATCHDOGTIME", m => m.WatchdogTime, (m, watchdogTime) => m.WatchdogTime = watchdogTime),
            new CollectionDefinition<DmsXmsiModbusPort, UnitPreference>("DEFAULTUNITS", n => n.DefaultUnits, (n, v) => n.DefaultUnits.Add(v), (n, v) => n.DefaultUnits.Remove(v)),
            new ObjectDefinition<DmsXmsiModbusPort, Rectifier>("DEFAULTPHASERECTIFIER", m => m.DefaultPhaseRectifier, (m, defaultPhaseRectifier) => m.DefaultPhaseRectifier = defaultPhaseRectifier),
            new CollectionDefinition<DmsXmsiModbusPort, ModbusFieldbusRegister>("REGISTERS", n => n.Registers, (n, v) => n.Registers.Add(v), (n, v) => n.Registers.Remove(v))
        }, (id) => new DmsXmsiModbusPort(id), DmsXmsiPort.PersistanceDefinition);

        #endregion

        #region Properties

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return DmsConfigurationNodeTypeProvider.DmsXmsiModbusPort;
            }
        }

        /// <summary>
        /// Text form of DefaultUnits: entries joined by ';', each written as the quantity's system
        /// name, a comma, a tab and the unit's system name. For two preferences (Q1,U1) and (Q2,U2)
        /// the getter yields "Q1,\tU1;Q2,\tU2". A null or empty set gives an empty string.
        /// </summary>
        internal string DefaultUnitsInfo
        {
            get
            {
                if ((DefaultUnits == null) || (DefaultUnits.Count == 0))
                {
                    return string.Empty;
                }

                return string.Join(";", DefaultUnits.Select(u => u.PhysicalQuantity.SystemName + ",\t" + u.Unit.SystemName));
            }
            // Parsing adds to the existing set and never clears it first; entries the comparer
            // treats as equal to one already present are not added again.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    var unitPreferenceSplit = value.Split(';');
                    foreach (string unitPreferenceFull in unitPreferenceSplit)
                    {
                        // The part before the comma is looked up as a PhysicalQuantity; the part
                        // after it, with leading tabs removed, is looked up as a Unit, which
                        // undoes the ",\t" written by the getter.
                        var unitPreferenceParts = unitPreferenceFull.Split(',');
                        DefaultUnits.Add(new UnitPreference
                        {
                            PhysicalQuantity = PhysicalQuantity.Get(unitPreferenceParts[0]),
                            Unit = Unit.Get(unitPreferenceParts[1].TrimStart('\t'))
                        });
                    }
                }
                else
                {
                    // Null or empty text refills the set from settings only when it is currently
                    // null or empty, so existing entries are kept unchanged.
                    InitializeDefaultUnits();
                }
            }
        }

        public override string PortProtocol
        {
            get { return Properties.Resources.XmsiPortProtocol_Modbus; }
        }

        /// <summary>
        /// The port type always follows the selected interface.
        /// </summary>
        public override XmsiPortType PortType
        {
            get { return SelectedInterface; }
        }

        /// <summary>
        /// Serial ports report the configured serial port id; Ethernet ports report 502, the
        /// standard Modbus TCP port. Any other interface value throws NotSupportedException.
        /// </summary>
        public int PortId
        {
            get
            {
                if (SelectedInterface == XmsiPortType.Serial)
                {
                    return SerialInterfacePortId;
                }
                if (SelectedInterface == XmsiPortType.Ethernet)
                {
                    return 502;
                }
                throw new NotSupportedException();
            }
        }

        public XmsiPortType SelectedInterface { get; set; }

        public int SerialInterfacePortId { get; set; }

        public DmsXmsiModbusPortBaudRate SerialInterfaceBaudRate { get; set; }

        /// <summary>
        /// Reading also stores the corrected value; for example, a field holding Parity.Mark is
        /// replaced by Parity.Even and Even is returned.
        /// </summary>
        public Parity SerialInterfaceParity
        {
            get
            {
                if ((_serialInterfaceParity != Parity.None) &&
                    (_serialInterfaceParity != Parity.Odd) &&
                    (_serialInterfaceParity != Parity.Even))
                {
                    _serialInterfaceParity = Parity.Even;
                }
                return _serialInterfaceParity;
            }
            set { _serialInterfaceParity = value; }
        }

        /// <summary>
        /// StopBits.None or StopBits.OnePointFive are replaced by StopBits.One in the field on
        /// read.
        /// </summary>
        public StopBits SerialInterfaceStopBits
        {
            get
            {
                if ((_serialInterfaceStopBits != StopBits.One) && (_serialInterfaceStopBits != StopBits.Two))
                {
                    _serialInterfaceStopBits = StopBits.One;
                }
                return _serialInterfaceStopBits;
            }
            set { _serialInterfaceStopBits = value; }
        }

        /// <summary>
        /// Checked by ValidateNode to lie between 1 and 247 inclusive whenever the selected
        /// interface is not Ethernet.
        /// </summary>
        public int SerialInterfaceSlaveId { get; set; }

        public bool SerialInterfaceRtsEnabled { get; set; }

        public IPAddress NetworkIpAddress { get; set; }

        public IPAddress NetworkNetMask { get; set; }

        public IPAddress NetworkGateway { get; set; }

        public Duration TelegramTimeout { get; set; }

        public Duration SendTimeout { get; set; }

        public Duration CloseTimeout { get; set; }

        public Duration ConnectionTimeout { get; set; }

        public Duration ConnectionRemainOpenTime { get; set; }

        public Duration WatchdogTime { get; set; }

        /// <summary>
        /// The set object is replaced only inside this class, in Initialize, InitializeDefaultUnits
        /// and CopyFrom; outside code changes its contents only.
        /// </summary>
        public HashSet<UnitPreference> DefaultUnits
        {
            get
            {
                return _defaultUnits;
            }
            private set
            {
                _defaultUnits = value;
            }
        }

        public Rectifier DefaultPhaseRectifier { get; set; }

        /// <summary>
        /// Stored through the base GetValue/SetValue under the "REGISTERS" key, the same key the
        /// persistence definition uses.
        /// </summary>
        public LantariaObservableCollection<ModbusFieldbusRegister> Registers
        {
            get { return GetValue<LantariaObservableCollection<ModbusFieldbusRegister>>("REGISTERS"); }
            set { SetValue(value, "REGISTERS"); }
        }

        #endregion

        /// <summary>
        /// Initialize must run first because InitializeDefaultUnits reads DefaultUnits and the
        /// collection-based setup relies on Registers existing. NetworkGateway and the timeout
        /// properties are not assigned here.
        /// </summary>
        public DmsXmsiModbusPort()
        {
            Initialize();
            DefaultPhaseRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
            NetworkIpAddress = IPAddress.Parse("0.0.0.0");
            NetworkNetMask = IPAddress.Parse("255.255.255.0");
            SerialInterfaceBaudRate = DmsXmsiModbusPortBaudRate._9_6K;
            SerialInterfaceParity = Parity.Even;
            SerialInterfacePortId = 0;
            SerialInterfaceStopBits = StopBits.One;
            SelectedInterface = XmsiPortType.Ethernet;
            SerialInterfaceSlaveId = 1;
            SerialInterfaceRtsEnabled = true;
            // The set created by Initialize is still empty here, so it is filled with one entry
            // per quantity of the selected preference set.
            InitializeDefaultUnits();
            CreateStateEntities();
        }

        /// <summary>
        /// Used by the persistence factory: only empty collections are created, with no default
        /// settings and no state entity, so every value comes from the loaded data.
        /// </summary>
        internal DmsXmsiModbusPort(Guid id)
            : base(id)
        {
            Initialize();
        }

        /// <summary>
        /// Detaches the removed node from the registers first, then lets the base class handle its
        /// own references.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            RemoveReference(Registers, objToRemove, modifiedObjects);

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Registers are appended after the children reported by the base class.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            children.AddRange(Registers);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // A source of another type only receives the base copy.
            var cfg = sourceNode as DmsXmsiModbusPort;
            if (cfg != null)
            {
                // IsDisabled is copied here in addition to whatever the base copy does.
                IsDisabled = cfg.IsDisabled;
                SelectedInterface = cfg.SelectedInterface;
                SerialInterfacePortId = cfg.SerialInterfacePortId;
                SerialInterfaceBaudRate = cfg.SerialInterfaceBaudRate;
                SerialInterfaceParity = cfg.SerialInterfaceParity;
                SerialInterfaceStopBits = cfg.SerialInterfaceStopBits;
                SerialInterfaceRtsEnabled = cfg.SerialInterfaceRtsEnabled;
                SerialInterfaceSlaveId = cfg.SerialInterfaceSlaveId;
                NetworkIpAddress = cfg.NetworkIpAddress;
                NetworkNetMask = cfg.NetworkNetMask;
                NetworkGateway = cfg.NetworkGateway;
                TelegramTimeout = cfg.TelegramTimeout;
                SendTimeout = cfg.SendTimeout;
                CloseTimeout = cfg.CloseTimeout;
                ConnectionTimeout = cfg.ConnectionTimeout;
                ConnectionRemainOpenTime = cfg.ConnectionRemainOpenTime;
                WatchdogTime = cfg.WatchdogTime;
                SerialInterfaceSlaveId = cfg.SerialInterfaceSlaveId;
                DefaultPhaseRectifier = cfg.DefaultPhaseRectifier;
                // A new set is created so the copy does not share the source's set; the same
                // UnitPreference objects are then added to it.
                DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
                foreach (var defaultUnit in cfg.DefaultUnits)
                {
                    DefaultUnits.Add(defaultUnit);
                }

                DefaultPhaseRectifier = cfg.DefaultPhaseRectifier;

                // Registers are cloned with the same clone manager only when the clone manager's
                // origin is not of the DMS XMSI Modbus port node type; otherwise the copy starts
                // with no registers.
                if (!cloneManager.Origin.Is(DmsConfigurationNodeTypeProvider.DmsXmsiModbusPort))
                {
                    foreach (var item in cfg.Registers)
                    {
                        this.Registers.Add((ModbusFieldbusRegister)item.Clone(cloneManager));
                    }
                }
            }

        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Ethernet requires a non-null address and mask; any other interface value takes the
            // serial branch and checks the slave id range 1 to 247, both ends included.
            if (SelectedInterface == XmsiPortType.Ethernet)
            {
                this.ValidateProperty(c => c.NetworkIpAddress, ValidationResultLevel.ActivationError, new NotNullValidator<DmsXmsiModbusPort, IPAddress>(), results);
                this.ValidateProperty(c => c.NetworkNetMask, ValidationResultLevel.ActivationError, new NotNullValidator<DmsXmsiModbusPort, IPAddress>(), results);
            }
            else
            {
                this.ValidateProperty(c => c.SerialInterfaceSlaveId, ValidationResultLevel.ActivationError, new RangeValidator<DmsXmsiModbusPort, int>(1, true, 247, true), results);
            }


            // A separate list is built so that sorting in CheckRegisterAddresses does not reorder
            // the Registers collection.
            var registerList = Registers.ToList<FieldbusRegister>();
            CheckRegisterAddresses(registerList, results);


            // Registers are grouped by the configuration item they map, and each group is checked
            // by FieldbusMaxMappingDuplicationValidator.
            foreach (IGrouping<object, FieldbusRegister> itemGrouping in Registers.GroupBy(r => r.ConfigurationItem))
            {
                this.ValidateProperty(p => itemGrouping, ValidationResultLevel.ActivationError, new FieldbusMaxMappingDuplicationValidator(), results);
            }

            // Each CountValidator compares a register count against a limit with a predicate on
            // the register's port not being disabled. Limits here: at most 1 sign-of-life
            // register, 1024 scalar-component registers and 8192 (1024 * 8) validity-flag
            // registers.
            this.ValidateProperty(f => f.Registers.OfType<ModbusSignOfLifeFieldbusRegister>(), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FieldbusSignOfLifeCount, null,
                new CountValidator<DmsXmsiModbusPort, ModbusSignOfLifeFieldbusRegister>(ComparisonOperator.LessOrEqual, 1, p => !p.Port.IsDisabled), results);

            this.ValidateProperty(f => f.Registers.OfType<ModbusScalarComponentFieldbusRegister>(), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FieldbusExtractedDataCount, null,
                new CountValidator<DmsXmsiModbusPort, ModbusScalarComponentFieldbusRegister>(ComparisonOperator.LessOrEqual, 1024, p => !p.Port.IsDisabled), results);

            this.ValidateProperty(f => f.Registers.OfType<ModbusScalarComponentValidityFlagFieldbusRegister>(), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FieldbusExtractedDataValidityFlagCount, null,
                new CountValidator<DmsXmsiModbusPort, ModbusScalarComponentValidityFlagFieldbusRegister>(ComparisonOperator.LessOrEqual, 1024 * 8, p => !p.Port.IsDisabled), results);

            // Limits continue: 64 (16 * 4) DSI status registers, 96 sensor status registers and
            // 192 logical-function output byte registers.
            this.ValidateProperty(f => f.Registers.OfType<ModbusDsiStatusFieldbusRegister>(), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FieldbusDsiStatusCount, null,
                new CountValidator<DmsXmsiModbusPort, ModbusDsiStatusFieldbusRegister>(ComparisonOperator.LessOrEqual, 16 * 4, p => !p.Port.IsDisabled), results);

            this.ValidateProperty(f => f.Registers.OfType<ModbusSensorStatusFieldbusRegister>(), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FieldbusSensorStatusCount, null,
                new CountValidator<DmsXmsiModbusPort, ModbusSensorStatusFieldbusRegister>(ComparisonOperator.LessOrEqual, 96, p => !p.Port.IsDisabled), results);

            this.ValidateProperty(f => f.Registers.OfType<ModbusLogicalFunctionOutputByteFieldbusRegister>(), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FieldbusLogicalFunctionCount, null,
                new CountValidator<DmsXmsiModbusPort, ModbusLogicalFunctionOutputByteFieldbusRegister>(ComparisonOperator.LessOrEqual, 192, p => !p.Port.IsDisabled), results);

            // Alarm and alarm-validity registers share one limit of 1920 (120 * 16); the union
            // removes any register appearing in both sequences so it is counted once.
            this.ValidateProperty(f => f.Registers.OfType<ModbusAlarmValidityFieldbusRegister>().Union<ModbusFieldbusRegister>(f.Registers.OfType<ModbusAlarmFieldbusRegister>()), ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FieldbusAlarmCount, null,
                new CountValidator<DmsXmsiModbusPort, ModbusFieldbusRegister>(ComparisonOperator.LessOrEqual, 120*16, p => !p.Port.IsDisabled), results);

            // Float, integer and boolean constant registers are combined and checked against one
            // shared limit of 720 (120 * 6).
            var constantsRegisters = Registers.OfType<ModbusFloatConstantFieldbusRegister>().Cast<ModbusFieldbusRegister>()
                    .Union(Registers.OfType<ModbusIntegerConstantFieldbusRegister>())
                    .Union(Registers.OfType<ModbusBooleanConstantFieldbusRegister>());
            this.ValidateProperty(p => constantsRegisters, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.FieldbusConstantCount, null,
                new CountValidator<DmsXmsiModbusPort, ModbusFieldbusRegister>(ComparisonOperator.LessOrEqual, 120*6, p => !p.Port.IsDisabled), results);
        }

        /// <summary>
        /// True as soon as any register reports using the alarm; a port without registers returns
        /// false.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            return Registers.Any(r => r.IsUsedOnRealTimeNetwork(alarm));
        }

        /// <summary>
        /// Same rule as the alarm overload, applied to a scalar component.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            return Registers.Any(r => r.IsUsedOnRealTimeNetwork(scalarComponent));
        }

        private void Initialize()
        {
            // Assigning Registers goes through SetValue, so the collection is held by the base
            // storage.
            Registers = new LantariaObservableCollection<ModbusFieldbusRegister>();
            DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
        }

        /// <summary>
        /// Does nothing when the set already has entries. Otherwise it creates a fresh set and adds
        /// each quantity from the selected preferences set paired with that quantity's default
        /// unit.
        /// </summary>
        private void InitializeDefaultUnits()
        {
            if ((DefaultUnits == null) || (DefaultUnits.Count == 0))
            {
                DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
                foreach (PhysicalQuantityPreferences preferences in LantariaPhysicalQuantityPreferencesSettings.Instance.SelectedPreferencesSet.Preferences)
                {
                    DefaultUnits.Add(new UnitPreference
                    {
                        PhysicalQuantity = preferences.Quantity,
                        Unit = preferences.Quantity.DefaultUnit
                    });
                }
            }
        }

        /// <summary>
        /// Gives every port created through the public constructor a single generic state entity
        /// for the fieldbus link status.
        /// </summary>
        private void CreateStateEntities()
        {
            StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.FieldbusPortLinkStatus.Definition));
        }

        /// <summary>
        /// Sorts registers by their own comparison and checks only neighbouring pairs, so n
        /// registers give n-1 pairs. For example, three registers give the pairs (0,1) and (1,2).
        /// With zero or one register the loop body never runs.
        /// </summary>
        private void CheckRegisterAddresses(List<FieldbusRegister> registerList, ValidationResultCollection results)
        {
            registerList.Sort();

            for (var i = 0; i < registerList.Count - 1; i++)
            {
                var firstRegister = registerList[i];
                var secondRegister = registerList[i + 1];
                // The lower register of each pair is validated against the next one, both for
                // overlapping address ranges and for duplicated bits.
                this.ValidateProperty(r => firstRegister, ValidationResultLevel.ActivationError, new FieldbusAddressesUsageValidator(secondRegister), results);
                this.ValidateProperty(r => firstRegister, ValidationResultLevel.ActivationError, new FieldbusBitDuplicationValidator(secondRegister), results);
            }
        }
    }
}
