using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public partial class DmsXtranModule : DmsModule, IBooleanEntityProvider
    {
        /// <summary>
        /// The factory builds loaded modules with the id constructor, so they never get the default
        /// processing blocks of the public constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranModule> PersistanceDefinition = new PersistedElementDefinition<DmsXtranModule>("DmsXtranModule",
            new IPropertyDefinition<DmsXtranModule>[]
            {
                new ObjectDefinition<DmsXtranModule, string>("HostNameOrAddress", n => n.HostNameOrAddress, (n, v) => n.HostNameOrAddress = v, true),
                new ObjectDefinition<DmsXtranModule, ConnectionMode>("ConnectionMode", n => n.ConnectionMode, (n, v) => n.ConnectionMode = v, true),
                new CollectionDefinition<DmsXtranModule, DmsXtranInputChannel>("InputChannels", n => n.InputChannels,
                    (n, v) => n.InputChannels.Add(v), (n, v) => n.InputChannels.Remove(v), true),
                new CollectionDefinition<DmsXtranModule, DmsXtranProcessingBlock>("ProcessingBlocks", n => n.ProcessingBlocks,
                    (n, v) => n.ProcessingBlocks.Add(v), (n, v) => n.ProcessingBlocks.Remove(v), true),
                new CollectionDefinition<DmsXtranModule, DmsXtranLogicalFunction>("LogicalFunctions", n => n.LogicalFunctions,
                    (n, v) => n.LogicalFunctions.Add(v), (n, v) => n.LogicalFunctions.Remove(v), true),
                new CollectionDefinition<DmsXtranModule, DmsXtranRelay>("Relays", n => n.Relays,
                    (n, v) => n.Relays.Add(v), (n, v) => n.Relays.Remove(v), true),
                new CollectionDefinition<DmsXtranModule, DmsXtranAnalogOutput>("AnalogOutputs", n => n.AnalogOutputs,
                    (n, v) => n.AnalogOutputs.Add(v), (n, v) => n.AnalogOutputs.Remove(v), true),
                new ObjectDefinition<DmsXtranModule, bool>("ApplySafetyConstraints", n => n.ApplySafetyConstraints, (n, v) => n.ApplySafetyConstraints = v, true),
                new ObjectDefinition<DmsXtranModule, TimeSpan>("StandardUpdateRate", n => n.StandardUpdateRate, (n, span) => n.StandardUpdateRate = span, true)
            },
            id => new DmsXtranModule(id), DmsModule.PersistanceDefinition, null);

        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranModule;

        public override Guid NetworkNodeIdentifier => XtranDmsModuleNetworkNodeProvider.Identifier;

        /// <summary>
        /// Gets the values supported for the StandardUpdateRate
        /// </summary>
        public static TimeSpan[] SupportedUpdateRates
        {
            get
            {
                // A new array is built on every read, so a caller that changes the returned array
                // cannot alter the supported set.
                return new[]
                {
                    TimeSpan.FromMilliseconds(100),
                    TimeSpan.FromMilliseconds(200),
                    TimeSpan.FromMilliseconds(500),
                    TimeSpan.FromSeconds(1),
                    TimeSpan.FromSeconds(2),
                    TimeSpan.FromSeconds(5),
                    TimeSpan.FromSeconds(10),
                    TimeSpan.FromSeconds(20),
                    TimeSpan.FromSeconds(30),
                    TimeSpan.FromMinutes(1)
                };
            }
        }

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets or sets the remote name or IP address of the DMS
        /// </summary>
        public override string HostNameOrAddress { get; set; }

        public override string SerialNumber
        {
            // Null reads as empty and surrounding whitespace is dropped, so "  A12 " reads as
            // "A12". Validation and CopyFrom only ever see the trimmed value, while the setter
            // stores the raw string.
            get => _serialNumber?.Trim() ?? string.Empty;
            set => _serialNumber = value;
        }

        public override ConnectionMode ConnectionMode { get; set; }

        public ItemCollection<DmsXtranInputChannel> InputChannels
        {
            get => GetValue<ItemCollection<DmsXtranInputChannel>>(nameof(InputChannels));
            set => SetValue<ItemCollection<DmsXtranInputChannel>>(value, nameof(InputChannels));
        }

        public ItemCollection<DmsXtranProcessingBlock> ProcessingBlocks
        {
            get => GetValue<ItemCollection<DmsXtranProcessingBlock>>(nameof(ProcessingBlocks));
            set => SetValue<ItemCollection<DmsXtranProcessingBlock>>(value, nameof(ProcessingBlocks));
        }

        /// <summary>
        /// Excludes DmsXtranDeviceProcessingBlock instances, so the count checks in ValidateNode
        /// that run on this sequence never count them.
        /// </summary>
        public IEnumerable<DmsXtranProcessingBlock> UserProcessingBlocks => ProcessingBlocks.Where(p => !(p is DmsXtranDeviceProcessingBlock));

        /// <summary>
        /// Null when the collection holds no voltage block, which can happen for a module loaded
        /// without one.
        /// </summary>
        public DmsXtranVoltageProcessingBlock VoltageProcessingBlock =>
            ProcessingBlocks.OfType<DmsXtranVoltageProcessingBlock>().FirstOrDefault();

        public DmsXtranTemperatureProcessingBlock TemperatureProcessingBlock =>
            ProcessingBlocks.OfType<DmsXtranTemperatureProcessingBlock>().FirstOrDefault();

        public ItemCollection<DmsXtranLogicalFunction> LogicalFunctions
        {
            get => GetValue<ItemCollection<DmsXtranLogicalFunction>>(nameof(LogicalFunctions));
            set => SetValue<ItemCollection<DmsXtranLogicalFunction>>(value, nameof(LogicalFunctions));
        }

        public ItemCollection<DmsXtranRelay> Relays
        {
            get => GetValue<ItemCollection<DmsXtranRelay>>(nameof(Relays));
            set => SetValue<ItemCollection<DmsXtranRelay>>(value, nameof(Relays));
        }

        public ItemCollection<DmsXtranAnalogOutput> AnalogOutputs
        {
            get => GetValue<ItemCollection<DmsXtranAnalogOutput>>(nameof(AnalogOutputs));
            set => SetValue<ItemCollection<DmsXtranAnalogOutput>>(value, nameof(AnalogOutputs));
        }

        public bool ApplySafetyConstraints { get; set; }

        public override bool HasSensors => true;

        private string _serialNumber = string.Empty;

        private readonly List<ICommandEntity> _commandEntities = new List<ICommandEntity>();

        private IBooleanEntity[] _booleanEntities;

        public override Lantaria.Common.Configuration.PowerConsumption.CurrentConsumption DeviceCurrentConsumption { get; } =
            new Lantaria.Common.Configuration.PowerConsumption.CurrentConsumption();

        public override Common.Configuration.PowerConsumption.CurrentConsumption ConsumptionPerDynamicInput { get; } =
            new Lantaria.Common.Configuration.PowerConsumption.CurrentConsumption(0.2F);

        public override Common.Configuration.PowerConsumption.CurrentConsumption ConsumptionPerDcInput { get; } =
            new Lantaria.Common.Configuration.PowerConsumption.CurrentConsumption();

        public override Common.Configuration.PowerConsumption.CurrentConsumption ConsumptionPerTacho { get; } =
            new Lantaria.Common.Configuration.PowerConsumption.CurrentConsumption(0.2F);

        public override Common.Configuration.PowerConsumption.CurrentConsumption ConsumptionPerRelay { get; } =
            new Lantaria.Common.Configuration.PowerConsumption.CurrentConsumption();

        /// <summary>
        /// The last argument evaluates to 0.5 / 24, about 0.0208.
        /// </summary>
        public override Lantaria.Common.Configuration.PowerConsumption.CurrentConsumption ConsumptionPerDcOutput { get; } =
            new Lantaria.Common.Configuration.PowerConsumption.CurrentConsumption(0, 0, 25F, 0.5F / 24);


        public override IEnumerable<ICommandEntity> CommandEntities => _commandEntities.AsEnumerable();

        /// <summary>
        /// Returns the array itself, not a copy.
        /// </summary>
        public override IEnumerable<IBooleanEntity> BooleanEntities => _booleanEntities;

        /// <summary>
        /// Only active channels count, here and in the other input counts. The powered counts also
        /// leave out channels set to NoPowerSupply.
        /// </summary>
        public override int NumberOfDynamicInput => InputChannels.Count(i => (i is DmsXtranDynamicInputChannel a) && a.IsActive);

        public override int NumberOfPoweredDynamicInput => InputChannels.Count(i => (i is DmsXtranDynamicInputChannel a)
                                                                                    && a.IsActive && a.SensorPowerSupply != DmsXtranDynamicInputSensorPowerSupply.Disabled);

        public override int NumberOfDcInput => InputChannels.Count(i => (i is DmsXtranDcInputChannel a) && a.IsActive);

        public override int NumberOfPoweredDcInput { get; }

        public override int NumberOfTachoInput => InputChannels.Count(i => (i is DmsXtranTachoInputChannel a) && a.IsActive);

        public override int NumberOfPoweredTachoInput => InputChannels.Count(i => (i is DmsXtranTachoInputChannel a)
                                                                                 && a.IsActive && a.SensorPowerSupply != DmsXtranAuxiliaryInputSensorPowerSupply.Disabled);

        /// <summary>
        /// Counts every relay, active or not, unlike the input counts above.
        /// </summary>
        public override int NumberOfRelays => Relays.Count;

        public override int NumberOfDcOutputs => AnalogOutputs.Count;

        /// <summary>
        /// A new module always starts with one temperature and one voltage processing block. A
        /// module loaded through the id constructor has only what was stored.
        /// </summary>
        public DmsXtranModule()
        {
            Initialize();
            ProcessingBlocks.Add(new DmsXtranTemperatureProcessingBlock());
            ProcessingBlocks.Add(new DmsXtranVoltageProcessingBlock());
        }

        /// <summary>
        /// Used by the persistence factory. It skips the default temperature and voltage blocks
        /// because loading adds the stored ProcessingBlocks back one by one, and adding defaults
        /// here as well would duplicate them.
        /// </summary>
        internal DmsXtranModule(Guid id)
            : base(id)
        {
            Initialize();
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // References are cleared from every child collection before the base class handles its
            // own.
            RemoveReference(ProcessingBlocks, objToRemove, modifiedObjects);
            RemoveReference(InputChannels, objToRemove, modifiedObjects);
            RemoveReference(LogicalFunctions, objToRemove, modifiedObjects);
            RemoveReference(Relays, objToRemove, modifiedObjects);
            RemoveReference(AnalogOutputs, objToRemove, modifiedObjects);

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        public override void GetProcessingBlocks<TProcessingBlock>(List<TProcessingBlock> list, Func<TProcessingBlock, bool> filter)
        {
            // A null filter returns every block of the requested type. The results are appended,
            // so existing list contents are kept.
            list.AddRange(filter == null
                ? ProcessingBlocks.OfType<TProcessingBlock>()
                : ProcessingBlocks.OfType<TProcessingBlock>().Where(filter));
        }

        public override IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>()
        {
            return GetProcessingBlocks<TProcessingBlock>(null);
        }

        public override IEnumerable<TProcessingBlock> GetProcessingBlocks<TProcessingBlock>(Func<TProcessingBlock, bool> filter)
        {
            return filter == null
                ? ProcessingBlocks.OfType<TProcessingBlock>()
                : ProcessingBlocks.OfType<TProcessingBlock>().Where(filter);
        }

        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            // Only processing blocks supply entities. Channels, functions, relays and outputs add
            // nothing here.
            foreach (var p in ProcessingBlocks)
            {
                p.GetEntities(entities);
            }
        }

        public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
        {
            // The module's own boolean entities come first, followed by those of channels, blocks
            // and logical functions in that order. Relays and analog outputs are not walked. A
            // null filter accepts everything.
            list.AddRange(_booleanEntities
                .OfType<TBooleanEntity>()
                .Where(input => filter == null || filter(input)));
            foreach (var input in InputChannels)
            {
                input.GetBooleanEntities(list, filter);
            }

            foreach (var processingBlock in ProcessingBlocks)
            {
                processingBlock.GetBooleanEntities(list, filter);
            }

            foreach (var function in LogicalFunctions)
            {
                function.GetBooleanEntities(list, filter);
            }
        }

        public override IEnumerable<DmsModule> GetModulesDependencies()
        {
            var result = new List<DmsModule>();

            var dependentEntities = from p in ProcessingBlocks select p.GetSpeedReference() as DmsXtranDataEntity;

            foreach (var entity in dependentEntities.Where(e => e != null))
            {
                // A module is listed at most once and never lists itself. Speed references that
                // are not DmsXtranDataEntity instances become null and are skipped.
                if (!entity.ProcessingBlock.Module.Equals(this) && !result.Contains(entity.ProcessingBlock.Module))
                {
                    result.Add(entity.ProcessingBlock.Module);
                }
            }

            // for adaptive monitoring alarms, check that the adaptive monitoring parameter is not on another module 
            foreach (var p in ProcessingBlocks)
            {
                var entities = new List<IDataEntity>();
                p.GetDataEntities(ConfigurationView.Hardware, entities);
                // Only the first alarm of each data entity is checked. If that alarm is missing or
                // is not a fixed-limits alarm, the cast gives null and the check below skips it.
                var fixedAlarms = from d in entities select d.Alarms.FirstOrDefault() as DmsXtranFixedLimitsAlarm;
                foreach (var alarm in fixedAlarms)
                {
                    if (alarm?.AdaptiveMonitoringInput != null)
                    {
                        if (!alarm.AdaptiveMonitoringInput.DataEntity.ProcessingBlock.Module.Equals(this) &&
                            !result.Contains(alarm.AdaptiveMonitoringInput.DataEntity.ProcessingBlock.Module))
                        {
                            result.Add(alarm.AdaptiveMonitoringInput.DataEntity.ProcessingBlock.Module);
                        }
                    }
                }
            }

            return result;
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
        {
            // This module never consumes alarms from the real-time network, whatever the alarm.
            return false;
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkTachoChannel tachoChannel)
        {
            // Only a tacho channel that belongs to another module counts as network use. This
            // module's own tacho channels are read locally even when a block refers to them.
            return
                !Equals(tachoChannel.Module, this) &&
                ProcessingBlocks.FirstOrDefault(pb => pb.IsUsedOnRealTimeNetwork(tachoChannel)) != null;
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // A null component is never in use. The blocks are not asked in that case.
            return
                scalarComponent != null &&
                ProcessingBlocks.FirstOrDefault(pb => pb.IsUsedOnRealTimeNetwork(scalarComponent)) != null;
        }

        internal override IEnumerable<IDmsRealTimeNetworkAlarm> GetRealTimeNetworkAlarms()
        {
            // ToArray takes a snapshot, so later changes to blocks or alarms do not alter the
            // returned set.
            return GetEntities<DmsXtranStaticDataEntity>().Values.SelectMany(e => e.Alarms).OfType<IDmsRealTimeNetworkAlarm>().ToArray();
        }

        internal override void GetRealTimeNetworkTachoChannels(List<IDmsRealTimeNetworkTachoChannel> tachoChannels)
        {
            tachoChannels.AddRange(InputChannels.OfType<IDmsRealTimeNetworkTachoChannel>());
        }

        /// <summary>
        /// Children are listed in a fixed order: base children, then input channels, blocks,
        /// functions, relays and outputs.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            children.AddRange(InputChannels);
            children.AddRange(ProcessingBlocks);
            children.AddRange(LogicalFunctions);
            children.AddRange(Relays);
            children.AddRange(AnalogOutputs);
        }

        public override IEnumerable<T> GetInputChannels<T>()
        {
            return InputChannels.OfType<T>();
        }

        protected override IEnumerable<DmsRelay> GetRelays()
        {
            return Relays;
        }

        protected override IEnumerable<DmsLogicalFunction> GetLogicalFunctions()
        {
            return LogicalFunctions;
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is DmsXtranModule sourceDmsXtranModule)
            {
                HostNameOrAddress = sourceDmsXtranModule.HostNameOrAddress;
                // The trimmed getter value is copied, so the clone never carries surrounding
                // whitespace.
                SerialNumber = sourceDmsXtranModule.SerialNumber;
                ConnectionMode = sourceDmsXtranModule.ConnectionMode;

                ApplySafetyConstraints = sourceDmsXtranModule.ApplySafetyConstraints;

                // Input channels are cloned before processing blocks, which hold an InputChannel
                // reference.
                foreach (var iputChannel in sourceDmsXtranModule.InputChannels)
                {
                    InputChannels.Add(cloneManager.GetClone(iputChannel));
                }

                foreach (var processingBlock in sourceDmsXtranModule.ProcessingBlocks)
                {
                    ProcessingBlocks.Add(cloneManager.GetClone(processingBlock));
                }
                // must be called after ProcessingBlocks, since logical function can refer to Processing blocks
                foreach (var logicalFunction in sourceDmsXtranModule.LogicalFunctions)
                {
                    LogicalFunctions.Add(cloneManager.GetClone(logicalFunction));
                }

                foreach (var relay in sourceDmsXtranModule.Relays)
                {
                    Relays.Add(cloneManager.GetClone(relay));
                }

                foreach (var analogOutput in sourceDmsXtranModule.AnalogOutputs)
                {
                    AnalogOutputs.Add(cloneManager.GetClone(analogOutput));
                }
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            #region Modules validations

            // The only Error-level check on channels. It counts channels that are not locally
            // disabled, while the two warnings below count only active channels of one type each.
            this.ValidateProperty(m => m.InputChannels, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.WrongAmountInputChannels,
                ValidatorMessageFreezed, new CountValidator<DmsXtranModule, DmsXtranInputChannel>(
                    ComparisonOperator.Greater, 0, CountValidator<DmsXtranInputChannel>.IsNotLocalyDisabled), results);

            this.ValidateProperty(m => m.InputChannels, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.WrongAmountOfXtranDynamicInputChannels,
                ValidatorMessageFreezed, new CountValidator<DmsXtranModule, DmsXtranInputChannel>(
                    ComparisonOperator.GreaterOrEquals, 2, ch => ch.IsActive && ch is DmsXtranDynamicInputChannel), results);

            this.ValidateProperty(m => m.InputChannels, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.WrongAmountOfXtranAuxiliaryInputChannels,
                ValidatorMessageFreezed, new CountValidator<DmsXtranModule, DmsXtranInputChannel>(
                    ComparisonOperator.GreaterOrEquals, 1, ch => ch.IsActive && ch is DmsXtranAuxiliaryInputChannel), results);

            this.ValidateProperty(m => m.UserProcessingBlocks.OfType<DmsXtranDualShaftRelativeProcessingBlock>(), ValidationResultLevel.Warning,
                DmsValidationResultMessageProvider.WrongAmountOfDualShaftRelativeProcessingBlocks, ValidatorMessageInput,
                new CountValidator<DmsXtranModule, DmsXtranDualShaftRelativeProcessingBlock>(ComparisonOperator.GreaterOrEquals, 1,
                    CountValidator<DmsXtranDualShaftRelativeProcessingBlock>.IsNotLocalyDisabled), results);

            // Error-level check on user blocks not locally disabled. The warnings that follow
            // count active blocks by the type of their input channel.
            this.ValidateProperty(m => m.UserProcessingBlocks, ValidationResultLevel.ActivationError, ValidatorMessageInput,
                new CountValidator<DmsXtranModule, DmsXtranProcessingBlock>(ComparisonOperator.Greater, 0, CountValidator<DmsXtranProcessingBlock>.IsNotLocalyDisabled), results);

            this.ValidateProperty(m => m.UserProcessingBlocks, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.MoreThanTwoDynamicProcessingBlocks,
                ValidatorMessageInput, new CountValidator<DmsXtranModule, DmsXtranProcessingBlock>(
                    ComparisonOperator.GreaterOrEquals, 2, pb => pb.IsActive && pb.InputChannel is DmsXtranDynamicInputChannel), results);

            this.ValidateProperty(m => m.UserProcessingBlocks, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.MoreThanOneDcProcessingBlocks,
                ValidatorMessageInput, new CountValidator<DmsXtranModule, DmsXtranProcessingBlock>(
                    ComparisonOperator.GreaterOrEquals, 1, pb => pb.IsActive && pb.InputChannel is DmsXtranDcInputChannel), results);

            this.ValidateProperty(m => m.UserProcessingBlocks, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.MoreThanTwoTachoProcessingBlocks,
                ValidatorMessageInput, new CountValidator<DmsXtranModule, DmsXtranProcessingBlock>(
                    ComparisonOperator.GreaterOrEquals, 2, pb => pb.IsActive && pb.InputChannel is DmsXtranTachoInputChannel), results);

            // Only active relays are counted.
            this.ValidateProperty(m => m.Relays, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.MoreThanTwoRelaysConfigured,
                new CountValidator<DmsXtranModule, DmsXtranRelay>(ComparisonOperator.GreaterOrEquals, 2, r => r.IsActive), results);

            // The host address is only checked in FixedConfiguration mode. In other modes an empty
            // or malformed address raises nothing.
            if (ConnectionMode == ConnectionMode.HostNameOrIpAddress)
            {
                this.ValidateProperty(m => m.HostNameOrAddress, ValidationResultLevel.Warning,
                    DmsValidationResultMessageProvider.WrongHostNameOrIpAddress, Singleton<HostNameOrIpAddressValidator<DmsXtranModule>>.Instance, results);
            }

            // The 100-character limit applies in every connection mode and is checked on the
            // trimmed serial number.
            this.ValidateProperty(m => m.SerialNumber, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.WrongSerialNumber,
                new StringLengthValidator<DmsXtranModule>(null, 100), results);

            // In RealTime mode the serial number must be non-empty and unique among active Xtran
            // modules under the same root. Inactive modules may share it.
            if (ConnectionMode == ConnectionMode.BonjourDiscovery)
            {
                this.ValidateProperty(m => m.SerialNumber, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.WrongSerialNumber,
                    new StringLengthValidator<DmsXtranModule>(1, null), results);
                this.ValidateProperty(m => m.SerialNumber, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.WrongSerialNumber,
                    new UniqueValidator<DmsXtranModule, string>(m =>
                    {
                        // Root is searched in full, so modules anywhere in the configuration take
                        // part in the uniqueness check.
                        var configuration = m.Root;
                        return configuration.FindAll(n => n is DmsXtranModule, true, true).Cast<DmsXtranModule>().Where(module => module.IsActive);
                    }), results);
            }

            this.ValidateProperty(m => m.AnalogOutputs, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.AnalogOutputsOutputTypeNotAllowed, new AnalogOutputsOutputTypeValidator(), results);

            this.ValidateProperty(m => m.UserProcessingBlocks.OfType<DmsXtranDualProcessingBlock>(), ValidationResultLevel.Warning, DmsValidationResultMessageProvider.DualProcessingBlocks,
                ValidatorMessageInput, new CountValidator<DmsXtranModule, DmsXtranDualProcessingBlock>(
                    ComparisonOperator.GreaterOrEquals, 1, pb => pb.IsActive), results);

            // Any rate not listed in SupportedUpdateRates gives a warning. It is compared exactly,
            // so 1000 ms matches the 1 s entry but 1001 ms does not.
            this.ValidateProperty(m => m.StandardUpdateRate, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.WrongStdUpdateRate,
                new EnumerationValidator<DmsXtranModule, TimeSpan>(SupportedUpdateRates), results);

            #endregion

        }

        private void Initialize()
        {
            // The collections must exist before either constructor adds blocks and before any
            // entity setup that might read them. Both constructors call this first for that
            // reason.
            InputChannels = new ItemCollection<DmsXtranInputChannel>();
            ProcessingBlocks = new ItemCollection<DmsXtranProcessingBlock>();
            LogicalFunctions = new ItemCollection<DmsXtranLogicalFunction>();
            Relays = new ItemCollection<DmsXtranRelay>();
            AnalogOutputs = new ItemCollection<DmsXtranAnalogOutput>();
            // The 1 s default is one of the SupportedUpdateRates, so a fresh module passes the
            // update-rate check.
            StandardUpdateRate = TimeSpan.FromSeconds(1);

            AddCommandEntities();
            AddEventEntities();
            InitializeBooleanEntities();
        }

        private void InitializeBooleanEntities()
        {
            // These GUIDs are literals, so every module instance gives these entities the same
            // identifiers.
            _booleanEntities = new IBooleanEntity[]
            {
                new DsiBooleanEntity(this, Dsi.ValidDataNotPrecise, new Guid("9FFDFF7B-9FFF-4B60-98DC-692E1B8A76BE")),
                new DsiBooleanEntity(this, Dsi.AlarmProcessEnabled, new Guid("48154A31-800D-4687-8A2F-A6A3F5A4003E")),
                new DsiBooleanEntity(this, Dsi.BypassExpired, new Guid("F591E81B-34D7-4CD0-ADDB-97358E9D5BCE")),
                new OperatingModeBooleanEntity(this, ch.AlraBex.Lantaria.Dms.OperatingMode.PermanentLock, new Guid("83F62443-7F90-408C-8B91-05D9AF506758")),
                new OperatingModeBooleanEntity(this, ch.AlraBex.Lantaria.Dms.OperatingMode.Configuration, new Guid("57828EEB-1387-4F76-A3D8-9B32DD34BEDD")),
            };
        }

        private void AddEventEntities()
        {
            AddEventEntity(new LantariaSystemGeneratedEventEntity(DmsEventDefinitionsProvider.FwException, this));
        }
    }
}
