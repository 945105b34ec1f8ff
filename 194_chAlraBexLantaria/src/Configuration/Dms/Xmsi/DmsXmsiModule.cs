/*
 * Configuration node for a DMS module of XMSI kind. It holds connection settings (host, serial
 * number, connection mode), an optional redundancy link to another XMSI module, and four child
 * collections: logical functions, relays, communication interfaces and constants. Both
 * constructors run Initialize, which creates empty collections and registers the event, command
 * and boolean entities before any other member is used. The redundancy helpers follow
 * RedundancyPrimaryModule links until they reach a module whose redundancy is off, and
 * ValidateNode relies on them after its circular-reference check. The static constructor builds
 * the persistence definition that maps each stored property and collection by name and rebuilds
 * instances through the id constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.PowerConsumption;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Provides specific configuration for a DMS XMSI module.
    /// </summary>
    public sealed partial class DmsXmsiModule : DmsModule, IBooleanEntityProvider, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject
    {
        #region Constants and Fields

        /// <summary>
        /// Raw value as last assigned. The SerialNumber getter trims it and turns null into an
        /// empty string, so "  AB12 " reads back as "AB12".
        /// </summary>
        private string _serialNumber = string.Empty;

        /// <summary>
        /// Lower and upper bounds, both inclusive, that ValidateNode passes to RangeValidator for
        /// the two redundancy Profibus bus addresses. With these values, 0 and 126 pass and 127
        /// fails.
        /// </summary>
        private const int MIN_INCLUSIVE_BUS_ADDRESS = 0;
        private const int MAX_INCLUSIVE_BUS_ADDRESS = 126;
        
        /// <summary>
        /// Kept as a field rather than an auto-property so RemoveReference can pass it by ref to
        /// the base helper.
        /// </summary>
        private DmsXmsiModule _redundancyPrimaryModule;
        /// <summary>
        /// Filled once by InitializeBooleanEntities during construction and exposed unchanged
        /// through BooleanEntities.
        /// </summary>
        private IBooleanEntity[] _booleanEntities;
        /// <summary>
        /// Readonly list that CommandEntities exposes as a sequence. It is created here, before
        /// Initialize runs AddCommandEntities.
        /// </summary>
        private readonly List<ICommandEntity> _commandEntities = new List<ICommandEntity>();

        /// <summary>
        /// The persistence definition.
        /// </summary>
        public new static readonly PersistedElementDefinition<DmsXmsiModule> PersistanceDefinition;

        #endregion

        /// <inheritdoc />
        protected override ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeType NodeType
        {
            // CopyFrom compares the clone manager's origin against this same node type to choose
            // how it clones children.
            get
            {
                return DmsConfigurationNodeTypeProvider.DmsXmsiModule;
            }
        }

        #region Properties

        /// <summary>
        /// Profibus port with serial interface id 0 on the module at the end of the redundancy
        /// chain. It is null when redundancy is off, when the chain ends in a null link, or when
        /// that module has no such port.
        /// </summary>
        internal DmsXmsiProfibusPort RedundancyPrimaryModuleProfibusPort0
        {
            get
            {
                // The chain is resolved before the RedundancyEnabled check. If this module's
                // redundancy is off, the walk returns this module at once, and the next check
                // still yields null. A module that names itself as primary makes the walk throw
                // NotSupportedException.
                var module = GetDefinitiveRedundancyPrimaryModule();
                if (!RedundancyEnabled || module == null)
                {
                    return null;
                }
                // Takes the first matching port, so a second port with id 0 is ignored here.
                // Duplicate ids are reported separately by the unique-port-id validator in
                // ValidateNode.
                return module.
                    CommunicationInterfaces.
                    OfType<DmsXmsiProfibusPort>().
                    FirstOrDefault(x => x.SerialInterfacePortId == 0);
            }
        }

        /// <summary>
        /// Same lookup as RedundancyPrimaryModuleProfibusPort0, for the Profibus port whose serial
        /// interface id is 1.
        /// </summary>
        internal DmsXmsiProfibusPort RedundancyPrimaryModuleProfibusPort1
        {
            get
            {
                // Resolved in the same way as for port 0. The same null cases and the same
                // self-reference exception apply.
                var module = GetDefinitiveRedundancyPrimaryModule();
                if (!RedundancyEnabled || module == null)
                {
                    return null;
                }
                return module.
                    CommunicationInterfaces.
                    OfType<DmsXmsiProfibusPort>().
                    FirstOrDefault(x => x.SerialInterfacePortId == 1);
            }
        }

        /// <inheritdoc />
        public override Guid NetworkNodeIdentifier
        {
            get
            {
                // Taken from the provider rather than stored per instance, so every XMSI module
                // reports the same network node identifier.
                return XmsiDmsModuleNetworkNodeProvider.Identifier;
            }
        }

        /// <inheritdoc />
        public override string HostNameOrAddress { get; set; }

        /// <inheritdoc />
        public override string SerialNumber
        {
            get
            {
                // Trimming happens on read, so validators and comparisons see the value without
                // surrounding whitespace. For example, a value of only spaces counts as empty for
                // the Bonjour length check.
                return _serialNumber?.Trim() ?? string.Empty;
            }
            set
            {
                _serialNumber = value;
            }
        }

        /// <inheritdoc />
        public override ConnectionMode ConnectionMode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is redundant.
        /// </summary>
        public bool RedundancyEnabled { get; set; }

        /// <summary>
        /// Gets or sets the redundancy primary module.
        /// </summary>
        public DmsXmsiModule RedundancyPrimaryModule
        {
            get
            {
                // No check is made on assignment. Self-references and cycles are accepted here and
                // reported later by ValidateNode's circular-reference validator.
                return _redundancyPrimaryModule;
            }
            set
            {
                _redundancyPrimaryModule = value;
            }
        }

        /// <summary>
        /// Gets or sets the redundancy primary module bus address.
        /// </summary>
        public int RedundancyPrimaryModuleProfibusPort0BusAddress { get; set; }

        /// <summary>
        /// Gets or sets the redundancy primary module bus address.
        /// </summary>
        public int RedundancyPrimaryModuleProfibusPort1BusAddress { get; set; }

        /// <summary>
        /// Gets or sets the logical functions.
        /// </summary>
        public ItemCollection<DmsXmsiLogicalFunction> LogicalFunctions
        {
            // Stored in the base value store under the key "LogicalFunctions". Initialize assigns
            // an empty collection in both constructors, so the getter has a collection from the
            // start.
            get { return GetValue<ItemCollection<DmsXmsiLogicalFunction>>("LogicalFunctions"); }
            set { SetValue(value, "LogicalFunctions"); }
        }

        /// <summary>
        /// Gets or sets the constants.
        /// </summary>
        public ItemCollection<DmsXmsiConstant> Constants
        {
            // Stored under the key "Constants". ValidateNode requires at least 20 entries whose
            // module is not disabled.
            get { return GetValue<ItemCollection<DmsXmsiConstant>>("Constants"); }
            set { SetValue(value, "Constants"); }
        }

        /// <summary>
        /// Gets or sets the relays.
        /// </summary>
        public ItemCollection<DmsXmsiRelay> Relays
        {
            // Stored under the key "Relays". NumberOfRelays counts every entry, while validation
            // and the real-time checks only consider active relays.
            get { return GetValue<ItemCollection<DmsXmsiRelay>>("Relays"); }
            set { SetValue(value, "Relays"); }
        }

        /// <summary>
        /// Gets or sets the communication interfaces.
        /// </summary>
        public ItemCollection<CommunicationInterface> CommunicationInterfaces
        {
            // Holds Modbus, Profibus and Goose interfaces in one collection. Callers filter by
            // type with OfType, so the order of mixed types here does not matter to them.
            get { return GetValue<ItemCollection<CommunicationInterface>>("CommunicationInterfaces"); }
            set { SetValue(value, "CommunicationInterfaces"); }
        }

        /// <inheritdoc />
        public override CurrentConsumption DeviceCurrentConsumption { get; } = new CurrentConsumption();

        /// <inheritdoc />
        public override bool HasSensors
        {
            get
            {
                // The module reports no sensors, which matches GetInputChannels returning an empty
                // sequence.
                return false;
            }
        }

        /// <inheritdoc />
        public override int NumberOfDynamicInput { get; }

        /// <inheritdoc />
        public override int NumberOfPoweredDynamicInput { get; }

        /// <inheritdoc />
        public override CurrentConsumption ConsumptionPerDynamicInput { get; } =
            new CurrentConsumption();

        /// <inheritdoc />
        public override int NumberOfDcInput { get; }

        /// <inheritdoc />
        public override int NumberOfPoweredDcInput { get; }

        /// <inheritdoc />
        public override CurrentConsumption ConsumptionPerDcInput { get; } =
            new CurrentConsumption();

        /// <inheritdoc />
        public override int NumberOfTachoInput { get; }

        /// <inheritdoc />
        public override int NumberOfPoweredTachoInput { get; }

        /// <inheritdoc />
        public override CurrentConsumption ConsumptionPerTacho { get; } = new CurrentConsumption();

        /// <inheritdoc />
        public override int NumberOfRelays
        {
            get
            {
                // Counts every relay, including inactive ones.
                return Relays.Count;
            }
        }

        /// <inheritdoc />
        public override CurrentConsumption ConsumptionPerRelay { get; } = new CurrentConsumption();

        /// <inheritdoc />
        public override int NumberOfDcOutputs { get; }

        /// <inheritdoc />
        public override CurrentConsumption ConsumptionPerDcOutput { get; } = new CurrentConsumption();

        /// <inheritdoc />
        public override IEnumerable<IBooleanEntity> BooleanEntities => _booleanEntities;

        /// <inheritdoc />
        public override IEnumerable<ICommandEntity> CommandEntities
        {
            get
            {
                // AsEnumerable only changes the static type to a sequence; the underlying list is
                // not copied.
                return _commandEntities.AsEnumerable();
            }
        }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXmsiModule" /> class.
        /// </summary>
        public DmsXmsiModule()
        {
            // Parameterless path used for new modules. The id comes from the base constructor.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXmsiModule"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        internal DmsXmsiModule(Guid id) : base(id)
        {
            // Id is assigned after base(id) has run. This constructor is the factory used by the
            // persistence definition when loading a module.
            Id = id;
            Initialize();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets the input channels.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override IEnumerable<T> GetInputChannels<T>()
        {
            // No input channels of any type, consistent with HasSensors being false.
            return Enumerable.Empty<T>();
        }

        /// <summary>
        /// Gets the processing blocks.
        /// </summary>
        /// <typeparam name="TProcessingBlock">The type of the processing block.</typeparam>
        /// <param name="list">The list.</param>
        /// <param name="filter">The filter.</param>
        public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
        {
        }

        /// <summary>
        /// Gets the processing blocks.
        /// </summary>
        /// <typeparam name="TProcessingBlock"></typeparam>
        /// <returns></returns>
        public override IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>()
        {
            // No processing blocks, whatever the requested type.
            return Enumerable.Empty<TProcessingBlock>();
        }

        /// <summary>
        /// Gets the processing blocks.
        /// </summary>
        /// <typeparam name="TProcessingBlock">The type of the processing block.</typeparam>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public override IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>(
            Func<TProcessingBlock, bool> filter)
        {
            // The filter is never invoked, because there is nothing to filter.
            return Enumerable.Empty<TProcessingBlock>();
        }

        /// <summary>
        /// Gets the entities.
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="entities">The entities.</param>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
        }

        /// <summary>
        /// Gets the processing blocks.
        /// </summary>
        /// <typeparam name="TBooleanEntity">The type of the processing block.</typeparam>
        /// <param name="list">The list.</param>
        /// <param name="filter">The filter.</param>
        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
        {
            // Delegates to each logical function, which appends its own matching entities to the
            // caller's list. The module's own entries in _booleanEntities are not added by this
            // method.
            foreach (var child in LogicalFunctions)
            {
                child.GetBooleanEntities(list, filter);
            }
        }

        /// <summary>
        /// Gets the element definition.
        /// </summary>
        /// <value>The element definition.</value>
        public override IElementDefinition ElementDefinition
        {
            // The same static definition for every instance. It is built once in the static
            // constructor.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Removes the reference to the specified node.
        /// </summary>
        /// <param name="objToRemove">The node to remove from this node.</param>
        /// <param name="modifiedObjects">The list of objects modified by the method.</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // The base class clears its own references first. After that, this module clears the
            // redundancy link and the references held in each of its four collections.
            base.RemoveReference(objToRemove, modifiedObjects);

            // Passed by ref so the helper can change the field itself, not just a copy of its
            // value.
            RemoveReference(ref _redundancyPrimaryModule, objToRemove, modifiedObjects);
            RemoveReference(LogicalFunctions, objToRemove, modifiedObjects);
            RemoveReference(Relays, objToRemove, modifiedObjects);
            RemoveReference(CommunicationInterfaces, objToRemove, modifiedObjects);
            RemoveReference(Constants, objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Determines whether the specified module redundancy primary module references this module.
        /// </summary>
        /// <param name="referencedModule">The module.</param>
        /// <returns>
        /// <c>true</c> if the redundancy primary module chain contains this module; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRedundancyPrimaryModuleCircular(DmsXmsiModule referencedModule)
        {
            // Walks the primary-module chain starting at referencedModule. Example: this is A, B's
            // primary is C, and C's primary is A, all with redundancy on; the walk goes B, C, A,
            // reaches this module and returns true.
            var currentLookupModule = referencedModule;

            while (true)
            {
                // Checked before the null and RedundancyEnabled tests, so reaching this module
                // counts as circular even when this module's own redundancy is off.
                if (currentLookupModule == this)
                {
                    return true;
                }

                // A null link, or a module with redundancy off, ends the chain without reaching
                // this module.
                if (currentLookupModule == null || !currentLookupModule.RedundancyEnabled)
                {
                    return false;
                }

                // A module naming itself as its own primary is not handled as a chain and raises
                // NotSupportedException.
                if (currentLookupModule.RedundancyPrimaryModule == currentLookupModule)
                {
                    throw new NotSupportedException();
                }

                currentLookupModule = currentLookupModule.RedundancyPrimaryModule;
            }
        }

        /// <summary>
        /// Gets the primary module.
        /// </summary>
        /// <returns></returns>
        public DmsXmsiModule GetDefinitiveRedundancyPrimaryModule()
        {
            // Follows links from this module to the first one with redundancy off. Example: A is
            // on and points to B, B is off, so the result is B. If A is off, the result is A
            // itself. If A is on with no primary, the result is null.
            var currentLookupModule = this;

            while (true)
            {
                if (currentLookupModule == null)
                {
                    return null;
                }
                if (!currentLookupModule.RedundancyEnabled)
                {
                    return currentLookupModule;
                }

                // A direct self-reference would make the walk repeat forever, so it throws
                // instead. Longer cycles are not detected here.
                if (currentLookupModule.RedundancyPrimaryModule == currentLookupModule)
                {
                    throw new NotSupportedException();
                }

                currentLookupModule = currentLookupModule.RedundancyPrimaryModule;
            }
        }

        /// <summary>
        /// Gets the DMS modules that compose the dependency chain
        /// </summary>
        /// <returns>Collection of parent module</returns>
        public override IEnumerable<DmsModule> GetModulesDependencies()
        {

            // The list keeps modules in the order first found and never holds the same module
            // twice.
            var listDependencies = new List<DmsModule>();

            // Gathers the registers of all Modbus ports, of every slot of all Profibus ports, and
            // of all Goose interfaces. Union also removes registers that appear more than once.
            var refs =
                CommunicationInterfaces.
                OfType<DmsXmsiModbusPort>().
                SelectMany(p => p.Registers).
                Union<FieldbusRegister>(
                    CommunicationInterfaces.
                    OfType<DmsXmsiProfibusPort>().
                    SelectMany(p => p.Slots).
                    SelectMany(s => s.Registers.ToList())).
                Union<CommunicationInterfaceRegister>(
                    CommunicationInterfaces.
                    OfType<DmsXmsiGooseInterface>().
                    SelectMany(p => p.Registers.ToList()));

            // Despite its name, the loop variable covers registers of all three interface kinds.
            foreach (var gooseRegister in refs)
            {
                // Skips registers without a referenced module, registers that point back to this
                // module, and modules already collected.
                if (gooseRegister.ReferencedModule != null && !gooseRegister.ReferencedModule.Equals(this) && !listDependencies.Contains(gooseRegister.ReferencedModule))
                {
                    listDependencies.Add(gooseRegister.ReferencedModule);
                }
            }

            // Each input's boolean entity may be null. The null-conditional keeps entityModule
            // null in that case, and the entity is then skipped.
            foreach (var input in LogicalFunctions.SelectMany(lf => lf.Inputs).Select(i => i.BooleanEntity))
            {
                var entityModule = input?.Device as DmsModule;
                // Entities whose device is not a DmsModule also yield null from the cast and are
                // ignored.
                if (entityModule != null && !input.Device.Equals(this) && !listDependencies.Contains(entityModule))
                {
                    listDependencies.Add(entityModule);
                }
            }

            return listDependencies;
        }
        
        #endregion

        #region Methods
        /// <inheritdoc />
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Base children come first, then the four collections in a fixed order: logical
            // functions, relays, communication interfaces, constants.
            base.GetChildren(children);

            children.AddRange(LogicalFunctions);
            children.AddRange(Relays);
            children.AddRange(CommunicationInterfaces);
            children.AddRange(Constants);
        }

        /// <inheritdoc />
        protected override IEnumerable<DmsRelay> GetRelays()
        {
            // Returns the live collection rather than a copy.
            return Relays;
        }

        /// <inheritdoc />
        protected override IEnumerable<DmsLogicalFunction> GetLogicalFunctions()
        {
            // Returns the live collection rather than a copy.
            return LogicalFunctions;
        }
        
        /// <inheritdoc />
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base state is copied first. If the source is not an XMSI module, nothing more is
            // copied.
            base.CopyFrom(sourceNode, cloneManager);

            var module = sourceNode as DmsXmsiModule;
            if (module != null)
            {
                HostNameOrAddress = module.HostNameOrAddress;
                // Assigned through the getter, so the copy receives the trimmed value, such as
                // "AB12" from "  AB12 ".
                SerialNumber = module.SerialNumber;
                ConnectionMode = module.ConnectionMode;
                RedundancyEnabled = module.RedundancyEnabled;

                // When the clone did not start at an XMSI module, logical functions and interfaces
                // go through the clone manager. When it did, each is copied with its own Clone and
                // a cast. Relays and constants always go through the clone manager.
                if (!cloneManager.Origin.Is(DmsConfigurationNodeTypeProvider.DmsXmsiModule))
                {
                    foreach (var childObject in module.LogicalFunctions)
                    {
                        LogicalFunctions.Add(cloneManager.GetClone(childObject));
                    }

                    foreach (var childObject in module.CommunicationInterfaces)
                    {
                        CommunicationInterfaces.Add(cloneManager.GetClone(childObject));
                    }
                }
                else
                {
                    foreach (var childLogicalFunction in module.LogicalFunctions)
                    {
                        LogicalFunctions.Add((DmsXmsiLogicalFunction)childLogicalFunction.Clone());
                    }

                    foreach (var childObject in module.CommunicationInterfaces)
                    {
                        CommunicationInterfaces.Add((CommunicationInterface)childObject.Clone());
                    }
                }

                foreach (var childObject in module.Relays)
                {
                    Relays.Add(cloneManager.GetClone(childObject));
                }

                foreach (var childObject in module.Constants)
                {
                    Constants.Add(cloneManager.GetClone(childObject));
                }
            }
        }

        #endregion

        #region Methods
        /// <inheritdoc />
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Base rules run first, and their results stay in the same collection that the
            // count-based redundancy gating below reads.
            base.ValidateNode(results);

            // The host value is checked only in host-name or IP-address mode, so it may be empty
            // in other modes. The next check caps the trimmed serial number at 100 characters, as
            // a warning only.
            if (ConnectionMode == ch.AlraBex.Lantaria.ConnectionMode.HostNameOrIpAddress)
            {
                ConfigurationValidable.ValidateProperty(this, m => m.HostNameOrAddress, ValidationResultLevel.ActivationError, "DanglingReference",
                    Singleton<HostNameOrIpAddressValidator<DmsXmsiModule>>.Instance, results);
            }
            ConfigurationValidable.ValidateProperty(this, m => m.SerialNumber, ValidationResultLevel.Warning, "NullOrEmptyString",
                new StringLengthValidator<DmsXmsiModule>(null, 100), results);

            // Validate Goose interfaces count.
            ConfigurationValidable.ValidateProperty(this, f => f.CommunicationInterfaces.OfType<DmsXmsiGooseInterface>(),
                ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.ModuleActiveGooseInterfaceCount,
                "OutOfRange",
                new CountValidator<DmsXmsiModule, DmsXmsiGooseInterface>(ComparisonOperator.GreaterOrEquals, 1,
                    p => !p.IsDisabled), results);

            // Validate ports count.
            ConfigurationValidable.ValidateProperty(this, f => f.CommunicationInterfaces, ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.ModuleActivePortsCount, "OutOfRange",
                new CountValidator<DmsXmsiModule, CommunicationInterface>(ComparisonOperator.GreaterOrEquals, 2,
                    p => !p.IsDisabled), results);

            // Validate modbus Ethernet ports count.
            ConfigurationValidable.ValidateProperty(this,
                f => f.CommunicationInterfaces.OfType<DmsXmsiModbusPort>().Where(p => p.PortType == XmsiPortType.Ethernet),
                ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.ModuleActiveModbusEthernetPortsCount,
                "OutOfRange", new CountValidator<DmsXmsiModule, DmsXmsiModbusPort>(ComparisonOperator.GreaterOrEquals, 1,
                    p => !p.IsDisabled), results);

            // Validate modbus serial ports not allowed with Ethernet port.
            if (CommunicationInterfaces.OfType<DmsXmsiPort>().Any(p => !p.IsDisabled && p.PortType == XmsiPortType.Serial))
            {
                // Runs only when some enabled DmsXmsiPort uses a serial port type. In that case,
                // any enabled Modbus port of Ethernet type is reported as an error.
                ConfigurationValidable.ValidateProperty(this,
                    f => f.CommunicationInterfaces.OfType<DmsXmsiModbusPort>().Where(p => p.PortType == XmsiPortType.Ethernet),
                    ValidationResultLevel.ActivationError,
                    DmsValidationResultMessageProvider.ModuleModbusEthernetAndSerialPortsNotSupported,
                    "OutOfRange", new CountValidator<DmsXmsiModule, DmsXmsiModbusPort>(ComparisonOperator.Equal, 0,
                        p => !p.IsDisabled),
                    results);
            }

            // Reports Profibus ports that share a serial interface id. The next line applies the
            // same rule to Modbus ports.
            ConfigurationValidable.ValidateProperty(this, x => x.CommunicationInterfaces.OfType<DmsXmsiProfibusPort>(), ValidationResultLevel.ActivationError, "NotValid", new XmsiModuleUniqueProfibusSerialPortIdsValidator(), results);
            ConfigurationValidable.ValidateProperty(this, x => x.CommunicationInterfaces.OfType<DmsXmsiModbusPort>(), ValidationResultLevel.ActivationError, "NotValid", new XmsiModuleUniqueModbusSerialPortIdsValidator(), results);

            // A single validator checks conflicts across all XMSI ports together, whatever their
            // concrete type.
            ConfigurationValidable.ValidateProperty(this, x => x.CommunicationInterfaces.OfType<DmsXmsiPort>(), ValidationResultLevel.ActivationError, "NotValid", new XmsiModuleCommunicationPortsConflictValidator(), results);

            // At least two active relays are required. Inactive relays do not count toward the
            // minimum.
            ConfigurationValidable.ValidateProperty(this, m => m.Relays, ValidationResultLevel.ActivationError, "OutOfRange",
                new CountValidator<DmsXmsiModule, DmsXmsiRelay>(ComparisonOperator.GreaterOrEquals, 2, r => r.IsActive), results);

            // In Bonjour discovery mode, the serial number is required. The second check compares
            // it against every active XMSI module found under the configuration root.
            if (ConnectionMode == ch.AlraBex.Lantaria.ConnectionMode.BonjourDiscovery)
            {
                ConfigurationValidable.ValidateProperty(this, m => m.SerialNumber, ValidationResultLevel.ActivationError, "NullOrEmptyString",
                    new StringLengthValidator<DmsXmsiModule>(1, null), results);

                ConfigurationValidable.ValidateProperty(this, m => m.SerialNumber, ValidationResultLevel.ActivationError, "NotUnique",
                    new UniqueValidator<DmsXmsiModule, string>(m => m.Root.FindAll(n => n is DmsXmsiModule, true, false).Cast<DmsXmsiModule>().Where(module => module.IsActive)),
                    results);
            }
            // The candidate set is every XMSI module in the same measurement block, so duplicate
            // Profibus bus addresses are reported across modules, not just within this one.
            ConfigurationValidable.ValidateProperty(this, x => x.MeasurementBlock.Modules.OfType<DmsXmsiModule>(), ValidationResultLevel.ActivationError, "NotValid", new XmsiModuleUniqueProfibusBusAddressesValidator(), results);

            // A constant counts only if its owning module is not disabled, so a disabled module
            // reports a count of 0.
            ConfigurationValidable.ValidateProperty(this, f => f.Constants,
                ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.ModuleConstantsCount, "OutOfRange",
                new CountValidator<DmsXmsiModule, DmsXmsiConstant>(ComparisonOperator.GreaterOrEquals, 20, constant => !constant.Module.IsDisabled), results);

            // The redundancy checks run in stages. Each stage runs only if the previous one added
            // no result.
            if (RedundancyEnabled)
            {
                // Compared against the result count afterwards to tell whether a check added
                // anything.
                var numberOfResults = results.Count;
                ConfigurationValidable.ValidateProperty(this, m => m.RedundancyPrimaryModule, ValidationResultLevel.ActivationError, "NullOrEmptyString",
                    new NotNullValidator<DmsXmsiModule, DmsXmsiModule>(), results);

                // The circular check runs only when a primary module is set.
                if (results.Count == numberOfResults)
                {
                    ConfigurationValidable.ValidateProperty(this, m => m.RedundancyPrimaryModule, ValidationResultLevel.ActivationError,
                        DmsValidationResultMessageProvider.RedundancyPrimaryModuleCircularReference, "CircularReference",
                        new CircularReferenceValidator<DmsXmsiModule>(m => m.RedundancyEnabled), results);

                    // The port getters below walk the chain, so they are reached only after the
                    // circular check passed. That walk would throw on a self-referencing module.
                    if (results.Count == numberOfResults)
                    {
                        // The bus address is checked only when the end of the chain has a Profibus
                        // port with id 0. Otherwise the stored value is ignored, even if it is out
                        // of range.
                        if (RedundancyPrimaryModuleProfibusPort0 != null)
                        {
                            ConfigurationValidable.ValidateProperty(this, m => m.RedundancyPrimaryModuleProfibusPort0BusAddress, ValidationResultLevel.ActivationError,
                                DmsValidationResultMessageProvider.ProfibusPortBusAddressRange,
                                "OutOfRange", new RangeValidator<DmsXmsiModule, int>(MIN_INCLUSIVE_BUS_ADDRESS, true, MAX_INCLUSIVE_BUS_ADDRESS, true),
                                results);
                        }

                        // Same gating for port id 1. Each port's address is checked on its own, so
                        // one can pass while the other fails.
                        if (RedundancyPrimaryModuleProfibusPort1 != null)
                        {
                            ConfigurationValidable.ValidateProperty(this, m => m.RedundancyPrimaryModuleProfibusPort1BusAddress, ValidationResultLevel.ActivationError,
                                DmsValidationResultMessageProvider.ProfibusPortBusAddressRange,
                                "OutOfRange", new RangeValidator<DmsXmsiModule, int>(MIN_INCLUSIVE_BUS_ADDRESS, true, MAX_INCLUSIVE_BUS_ADDRESS, true),
                                results);
                        }
                    }
                }
            }
        }
        #endregion

        #region Methods

        internal override IEnumerable<IDmsRealTimeNetworkAlarm> GetRealTimeNetworkAlarms()
        {
            // This module contributes no real-time network alarms.
            return new IDmsRealTimeNetworkAlarm[] { };
        }

        /// <summary>
        /// Adds nothing to the caller's list.
        /// </summary>
        internal override void GetRealTimeNetworkTachoChannels(List<IDmsRealTimeNetworkTachoChannel> tachoChannels)
        {
        }

        /// <summary>
        /// Returns true at the first match. Active logical functions are checked first, then active
        /// relays, then active DmsXmsiPorts; inactive items are never asked.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            foreach (var gate in LogicalFunctions.Where(x => x.IsActive))
            {
                if (gate.IsUsedOnRealTimeNetwork(alarm))
                {
                    return true;
                }
            }

            foreach (var relay in Relays.Where(r => r.IsActive))
            {
                if (relay.IsUsedOnRealTimeNetwork(alarm))
                {
                    return true;
                }
            }

            foreach (var port in CommunicationInterfaces.OfType<DmsXmsiPort>().Where(p => p.IsActive))
            {
                if (port.IsUsedOnRealTimeNetwork(alarm))
                {
                    return true;
                }
            }

            return false;
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel)
        {
            // The module has no tacho inputs, so it never uses a tacho channel.
            return false;
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // Unlike the alarm overload, every active communication interface is asked here, not
            // only DmsXmsiPorts.
            foreach (var port in CommunicationInterfaces.Where(p => p.IsActive))
            {
                if (port.IsUsedOnRealTimeNetwork(scalarComponent))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The collections are created before the entity setup, and the order matters for any later
        /// access to them. Both constructors call this method.
        /// </summary>
        private void Initialize()
        {
            LogicalFunctions = new ItemCollection<DmsXmsiLogicalFunction>();
            Relays = new ItemCollection<DmsXmsiRelay>();
            CommunicationInterfaces = new ItemCollection<CommunicationInterface>();
            Constants = new ItemCollection<DmsXmsiConstant>();

            // Both addresses start at 0, which lies inside the inclusive 0–126 range checked in
            // ValidateNode.
            RedundancyPrimaryModuleProfibusPort0BusAddress = 0;
            RedundancyPrimaryModuleProfibusPort1BusAddress = 0;

            NodeId = 15;

            // The default standard update rate is one second.
            StandardUpdateRate = TimeSpan.FromSeconds(1);

            // Event and command entities are registered here, then the fixed boolean entities are
            // built.
            AddEventEntities();
            AddCommandEntities();

            InitializeBooleanEntities();
        }

        /// <summary>
        /// Initializes the boolean entities.
        /// </summary>
        private void InitializeBooleanEntities()
        {
            // Each instance builds four new entity objects, but with the same Guid literals, so
            // every XMSI module exposes the same entity identifiers for trip multiply, alarm
            // bypass, alarm reset and multi-purpose.
            _booleanEntities = new IBooleanEntity[] {
                new DsiBooleanEntity(this, Dsi.TripMultiply, new Guid("{C391096E-4396-48E7-BED1-06DE9202F85B}")),
                new DsiBooleanEntity(this, Dsi.AlarmBypass, new Guid("{df108aa7-76dd-40ce-a63a-2595878e66b3}")),
                new DsiBooleanEntity(this, Dsi.AlarmReset, new Guid("{15E7746A-EB63-4f8e-8D01-4E902A4BD2A2}")),
                new DsiBooleanEntity(this, Dsi.MultiPurpose, new Guid("{B0E25AF4-8CD4-4c3d-89DF-2423CF71A434}"))
            };
        }

        /// <summary>
        /// Registers two system-generated events with the base class. Each event is bound to this
        /// module.
        /// </summary>
        private void AddEventEntities()
        {
            // Add Event Entities
            AddEventEntity(new LantariaSystemGeneratedEventEntity(DmsEventDefinitionsProvider.NetXPortLinkStatus, this, null));
            // The third argument is null for both events.
            AddEventEntity(new LantariaSystemGeneratedEventEntity(DmsEventDefinitionsProvider.ProfisafeStatusChanged, this, null));
        }
        #endregion

        #region Constructors and Destructors

        static DmsXmsiModule()
        {
            // Fixed type identifier passed to the persistence definition.
            const string NodeTypeId = "{4814186E-3AE1-4417-B2E4-D05BCF4DDEC0}";

            // Build the persistence definition
            var propertyDefinitions = new IPropertyDefinition<DmsXmsiModule>[] {
            new ObjectDefinition<DmsXmsiModule, string>("HostNameOrAddress",
                module => module.HostNameOrAddress, (module, hostNameOrAddress) => module.HostNameOrAddress = hostNameOrAddress),
            new ObjectDefinition<DmsXmsiModule, ConnectionMode>("ConnectionMode", module => module.ConnectionMode,
                (module, connectionMode) => module.ConnectionMode = connectionMode),
            new ObjectDefinition<DmsXmsiModule, bool>("RedundancyEnabled", module => module.RedundancyEnabled,
                (module, redundancyEnabled) => module.RedundancyEnabled = redundancyEnabled),
            new ObjectDefinition<DmsXmsiModule, DmsXmsiModule>("RedundancyPrimaryModule", module => module.RedundancyPrimaryModule,
                (module, redundancyPrimaryModule) => module.RedundancyPrimaryModule = redundancyPrimaryModule, false),
            new ObjectDefinition<DmsXmsiModule, int>("RedundancyPrimaryModuleProfibusPort0BusAddress", module => module.RedundancyPrimaryModuleProfibusPort0BusAddress, (module, port0BusAddress) => module.RedundancyPrimaryModuleProfibusPort0BusAddress = port0BusAddress),
            new ObjectDefinition<DmsXmsiModule, int>("RedundancyPrimaryModuleProfibusPort1BusAddress", module => module.RedundancyPrimaryModuleProfibusPort1BusAddress, (module, port1BusAddress) => module.RedundancyPrimaryModuleProfibusPort1BusAddress = port1BusAddress),
            new CollectionDefinition<DmsXmsiModule, DmsXmsiLogicalFunction>("LogicalFunctions", n => n.LogicalFunctions, (n, v) => n.LogicalFunctions.Add(v), (n, v) => n.LogicalFunctions.Remove(v)),
            new CollectionDefinition<DmsXmsiModule, DmsXmsiRelay>("Relays", n => n.Relays, (n, v) => n.Relays.Add(v), (n, v) => n.Relays.Remove(v)),
            new CollectionDefinition<DmsXmsiModule, CommunicationInterface>("CommunicationInterfaces", n => n.CommunicationInterfaces, (n, v) => n.CommunicationInterfaces.Add(v), (n, v) => n.CommunicationInterfaces.Remove(v)),
            new CollectionDefinition<DmsXmsiModule, DmsXmsiConstant>("Constants", n => n.Constants, (n, v) => n.Constants.Add(v), (n, v) => n.Constants.Remove(v))
        };

            // Properties and collections are persisted by name, with
            // DmsModule.PersistanceDefinition passed as the base definition. Loading creates
            // instances through the internal id constructor, which runs Initialize before the
            // collection add delegates fill in the stored children.
            PersistanceDefinition = new PersistedElementDefinition<DmsXmsiModule>(NodeTypeId, propertyDefinitions, id => new DmsXmsiModule(id), DmsModule.PersistanceDefinition);
        }

        #endregion
    }
}
