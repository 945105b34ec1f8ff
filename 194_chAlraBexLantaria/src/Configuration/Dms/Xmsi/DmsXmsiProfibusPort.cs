/*
 * Represents a Profibus serial port of an XMSI module in the configuration tree, holding its bus
 * address, baud rate, port id, default unit preferences, default phase rectifier and a collection
 * of slots. The persistence definition maps these members to a stored element and rebuilds ports
 * through the internal Guid constructor, while CopyFrom duplicates a port and clones its slots
 * through the clone manager. ValidateNode adds bus-address, slot-count, slot-length and
 * per-register-type limits only when the owning module is neither redundant nor disabled. The
 * public constructor seeds default units from the selected preference settings and registers the
 * port's state entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Properties;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.States;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   /// <summary>
   /// Port node whose children are its Profibus slots; the register limits it validates are summed
   /// over the registers of all its slots.
   /// </summary>
   public class DmsXmsiProfibusPort : DmsXmsiPort
   {
      #region Constants

      /// <summary>
      /// Lower bound of the valid bus address range; both bounds are inclusive in the
      /// RangeValidator in ValidateNode.
      /// </summary>
      private const int MIN_INCLUSIVE_BUS_ADDRESS = 0;
      /// <summary>
      /// Upper bound of the bus address, inclusive, so 126 passes validation and 127 gives an
      /// activation error.
      /// </summary>
      private const int MAX_INCLUSIVE_BUS_ADDRESS = 126;
      /// <summary>
      /// Limit applied separately to active output-capable slots and to active input-capable slots;
      /// an InputOutput slot counts toward both limits.
      /// </summary>
      private const int MAX_INCLUSIVE_SLOT_COUNT = 24;
      /// <summary>
      /// Limit for active slots that are both output-capable and marked ProfiSafe.
      /// </summary>
      private const int MAX_INCLUSIVE_PROFISAFE_SLOT_COUNT = 12;

      #endregion

      #region Static Fields and Constants

      public static readonly int[] PortIds = { 1, 0 };

      #endregion

      #region Fields

      /// <summary>
      /// Backing field for DefaultUnits; the public constructor fills it from settings, and the
      /// Guid constructor sets it to an empty set for persistence to fill.
      /// </summary>
      private HashSet<UnitPreference> _defaultUnits;

      #endregion

      #region Constructors

      /// <summary>
      /// Builds a new port with bus address 0, Auto baud rate, an empty slot collection, default
      /// units taken from the currently selected preference set, and the two port state entities.
      /// </summary>
      public DmsXmsiProfibusPort()
      {
         DefaultPhaseRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
         SerialInterfaceBusAddress = 0;
         SerialInterfaceBaudRate = DmsXmsiProfibusPortBaudRate.Auto;
         Slots = new ItemCollection<DmsXmsiProfibusSlot>();

         // The field is still null at this point, so InitializeDefaultUnits always builds and
         // fills a fresh set here.
         InitializeDefaultUnits();
         DefaultPhaseRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;

         CreateStateEntities();
      }

      /// <summary>
      /// Used by the persistence factory; the default unit set starts empty so stored DefaultUnit
      /// entries are added one by one, and no state entities or settings-based units are created
      /// here.
      /// </summary>
      internal DmsXmsiProfibusPort(Guid id) : base(id)
      {
         SerialInterfaceBusAddress = 0;
         SerialInterfaceBaudRate = DmsXmsiProfibusPortBaudRate.Auto;
         Slots = new ItemCollection<DmsXmsiProfibusSlot>();
         // The comparer decides which UnitPreference entries count as duplicates; an Add that the
         // comparer treats as a duplicate is ignored by the HashSet.
         DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
      }

      #endregion

      #region Implementations of DmsConfigurationNode

      protected override ConfigurationNodeType NodeType
      {
         get { return DmsConfigurationNodeTypeProvider.DmsXmsiProfibusPort; }
      }

      #endregion

      #region Public properties

      public override string PortProtocol
      {
         get { return Properties.Resources.XmsiPortProtocol_Profibus; }
      }

      /// <summary>
      /// Always Serial, whatever the stored values are.
      /// </summary>
      public override XmsiPortType PortType
      {
         get { return XmsiPortType.Serial; }
      }

      /// <summary>
      /// Read-only alias of SerialInterfacePortId; it is not persisted itself, since the
      /// persistence definition stores SerialInterfacePortId.
      /// </summary>
      public int PortId
      {
         get { return SerialInterfacePortId; } 
      }

      public int SerialInterfacePortId { get; set; }

      public int SerialInterfaceBusAddress { get; set; }

      public DmsXmsiProfibusPortBaudRate SerialInterfaceBaudRate { get; set; }

      public HashSet<UnitPreference> DefaultUnits
      {
         get { return _defaultUnits; }
         private set { _defaultUnits = value; }
      }

      /// <summary>
      /// Text form of DefaultUnits as "quantity,unit" pairs joined by ";", using each item's
      /// SystemName; for two preferences A with unit x and B with unit y the getter gives
      /// "A,x;B,y".
      /// </summary>
      internal string DefaultUnitsInfo
      {
         get
         {
            // Returns an empty string for a null or empty set, so the getter never returns null.
            if (DefaultUnits == null || DefaultUnits.Count == 0)
            {
               return string.Empty;
            }

            return string.Join(";",
                               DefaultUnits.Select(u => u.PhysicalQuantity.SystemName + "," + u.Unit.SystemName));
         }
         set
         {
            // A non-empty value is parsed into the existing set without clearing it, so previously
            // held entries remain and only new ones are added.
            if (!string.IsNullOrEmpty(value))
            {
               foreach (var unitPreference in value.Split(';'))
               {
                  // Each entry must contain a comma; the quantity name comes first and the unit
                  // name second, and an entry with no comma makes splits[1] throw
                  // IndexOutOfRangeException.
                  var splits = unitPreference.Split(',');
                  DefaultUnits.Add(new UnitPreference
                  {
                     PhysicalQuantity = PhysicalQuantity.Get(splits[0]),
                     Unit = Unit.Get(splits[1])
                  });
               }
            }
            else
            {
               // Null or empty input falls back to the settings defaults, but only if the set is
               // still null or empty; otherwise this call changes nothing.
               InitializeDefaultUnits();
            }
         }
      }

      public Rectifier DefaultPhaseRectifier { get; set; }

      /// <summary>
      /// Stored through the base class value store under the key "Slots" rather than in a field of
      /// this class.
      /// </summary>
      public ItemCollection<DmsXmsiProfibusSlot> Slots
      {
         get { return GetValue<ItemCollection<DmsXmsiProfibusSlot>>("Slots"); }
         set { SetValue(value, "Slots"); }
      }

      #endregion

      #region Implementation of IConfigurationNode

      /// <summary>
      /// Lets the base class drop its own references first, then removes objToRemove from the slot
      /// collection through the collection overload.
      /// </summary>
      public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
      {
         base.RemoveReference(objToRemove, modifiedObjects);

         RemoveReference(Slots, objToRemove, modifiedObjects);
      }

      #endregion

      #region Implementation of IPersistable

      public override IElementDefinition ElementDefinition
      {
         get { return PersistanceDefinition; }
      }

      /// <summary>
      /// Stored as element "XmsiProfibusPort", with the DmsXmsiPort definition passed as the base
      /// definition; scalar members use getter/setter pairs, and DefaultUnits and Slots use
      /// per-item add and remove delegates, so loading rebuilds both collections item by item on a
      /// port created by the Guid constructor.
      /// </summary>
      public static readonly PersistedElementDefinition<DmsXmsiProfibusPort> PersistanceDefinition =
         new PersistedElementDefinition<DmsXmsiProfibusPort>("XmsiProfibusPort", new IPropertyDefinition<DmsXmsiProfibusPort>[]
                                                                                 {
                                                                                    new ObjectDefinition<DmsXmsiProfibusPort, int>("SerialInterfacePortId", port => port.SerialInterfacePortId, (port, serialInterfacePortId) => port.SerialInterfacePortId = serialInterfacePortId, true),
                                                                                    new ObjectDefinition<DmsXmsiProfibusPort, int>("SerialInterfaceBusAddress", port => port.SerialInterfaceBusAddress, (port, serialInterfaceBusAddress) => port.SerialInterfaceBusAddress = serialInterfaceBusAddress, true),
                                                                                    new ObjectDefinition<DmsXmsiProfibusPort, DmsXmsiProfibusPortBaudRate>("SerialInterfaceBaudRate", port => port.SerialInterfaceBaudRate, (port, serialInterfaceBaudRate) => port.SerialInterfaceBaudRate = serialInterfaceBaudRate, true),
                                                                                    new CollectionDefinition<DmsXmsiProfibusPort, UnitPreference>("DefaultUnit", n => n.DefaultUnits, (n, v) => n.DefaultUnits.Add(v), (n,v) => n.DefaultUnits.Remove(v), true),
                                                                                    new ObjectDefinition<DmsXmsiProfibusPort, Rectifier>("DefaultPhaseRectifier", port => port.DefaultPhaseRectifier, (port, defaultPhaseRectifier) => port.DefaultPhaseRectifier = defaultPhaseRectifier, true),
                                                                                    new CollectionDefinition<DmsXmsiProfibusPort, DmsXmsiProfibusSlot>("Slots", n => n.Slots, (n, v) => n.Slots.Add(v), (n,v) => n.Slots.Remove(v), true)
                                                                                 }, id => new DmsXmsiProfibusPort(id), DmsXmsiPort.PersistanceDefinition
                                                                                                                              );
      #endregion

      /// <summary>
      /// Reports the base children first and then every slot, including disabled ones.
      /// </summary>
      protected override void GetChildren(List<IConfigurationNode> children)
      {
         base.GetChildren(children);

         children.AddRange(Slots);
      }

      /// <summary>
      /// Copies port settings only when the source is a Profibus port; for any other source type
      /// only the base copy runs.
      /// </summary>
      protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
      {
         base.CopyFrom(sourceNode, cloneManager);

         var profibusPort = sourceNode as DmsXmsiProfibusPort;
         if (profibusPort != null)
         {
            IsDisabled = profibusPort.IsDisabled;

            SerialInterfaceBusAddress = profibusPort.SerialInterfaceBusAddress;
            SerialInterfaceBaudRate = profibusPort.SerialInterfaceBaudRate;
            SerialInterfacePortId = profibusPort.SerialInterfacePortId;

            // Replaces the set instead of merging, so the copy ends up with the same unit
            // preferences as the source; the UnitPreference objects themselves are shared, not
            // duplicated.
            DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
            foreach (UnitPreference defaultUnit in profibusPort.DefaultUnits)
            {
               DefaultUnits.Add(defaultUnit);
            }
            DefaultPhaseRectifier = profibusPort.DefaultPhaseRectifier;

            // Each slot is cloned through the clone manager and appended, keeping the source
            // order.
            foreach (DmsXmsiProfibusSlot slot in profibusPort.Slots)
            {
               var cloned = cloneManager.GetClone(slot);
               Slots.Add(cloned);

               // When the clone operation started from a Profibus port, this explicit register
               // copy is skipped and the cloned slot keeps only the registers that GetClone gave
               // it; otherwise each source register is cloned and added here.
               if (!cloneManager.Origin.Is(DmsConfigurationNodeTypeProvider.DmsXmsiProfibusPort))
               {
                  foreach (ProfibusFieldbusRegister register in slot.Registers)
                     cloned.Registers.Add((ProfibusFieldbusRegister)register.Clone(cloneManager));
               }
            }
         }
      }

      #region Validation

      /// <summary>
      /// Runs the base checks, then the Profibus-specific ones; every check below writes
      /// ActivationError entries into the shared results collection.
      /// </summary>
      protected override void ValidateNode(ValidationResultCollection results)
      {
         base.ValidateNode(results);

         // All port-specific checks, including the register limits further down, are skipped when
         // the module is redundant or disabled.
         if (!Module.RedundancyEnabled && !Module.IsDisabled)
         {
            ConfigurationValidable.ValidateProperty(this, m => m.SerialInterfaceBusAddress, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.ProfibusPortBusAddressRange, "SerialInterfaceBusAddress",
                            new RangeValidator<DmsXmsiProfibusPort,int>(MIN_INCLUSIVE_BUS_ADDRESS, true, MAX_INCLUSIVE_BUS_ADDRESS, true), results);
            // Snapshot taken after the bus address check, so the following gates react only to
            // results added by the slot checks.
            var initialCountOfErrors = results.Count;

            // Requires at least one active slot (count greater than 0); each slot's redundancy
            // flag is read through its Port.Module.
            ConfigurationValidable.ValidateProperty(this, port => port.Slots.Where(y => !y.IsDisabled && !y.Port.Module.RedundancyEnabled),
                            ValidationResultLevel.ActivationError,
                            DmsValidationResultMessageProvider.MinimumActiveSlotsCount,
                            "Slots",
                            new CountValidator<DmsXmsiProfibusPort, DmsXmsiProfibusSlot>(ComparisonOperator.Greater, 0),
                            results);

            // Per-direction limits are checked only if the minimum-slot check added nothing; with
            // no active slot they would add no useful information.
            if (initialCountOfErrors == results.Count)
            {
               // Counts active Output and InputOutput slots against 24; for example, 20 Output
               // plus 5 InputOutput slots gives 25 and fails.
               ConfigurationValidable.ValidateProperty(this, port => port.Slots.Where(s => !s.IsDisabled
                                                              && !s.Port.Module.RedundancyEnabled
                                                              && (s.SlotType == XmsiProfibusSlotType.Output || s.SlotType == XmsiProfibusSlotType.InputOutput)),
                ValidationResultLevel.ActivationError,
                DmsValidationResultMessageProvider.MaximumProfibusActiveOutputSlotsCount,
                "Slots",
                new CountValidator<DmsXmsiProfibusPort, DmsXmsiProfibusSlot>(ComparisonOperator.LessOrEqual, MAX_INCLUSIVE_SLOT_COUNT),
                results);

               // Counts active Input and InputOutput slots against the same limit of 24.
               ConfigurationValidable.ValidateProperty(this, port => port.Slots
                                              .Where(
                                                     s =>
                                                     !s.IsDisabled
                                                     && !s.Port.Module.RedundancyEnabled
                                                     && (s.SlotType == XmsiProfibusSlotType.Input || s.SlotType == XmsiProfibusSlotType.InputOutput)),
                                ValidationResultLevel.ActivationError,
                                DmsValidationResultMessageProvider.MaximumActiveInputSlotsCount,
                                "Slots",
                                new CountValidator<DmsXmsiProfibusPort, DmsXmsiProfibusSlot>(ComparisonOperator.LessOrEqual, MAX_INCLUSIVE_SLOT_COUNT),
                                results);

               // Narrows the output-capable active slots to ProfiSafe ones and allows at most 12.
               ConfigurationValidable.ValidateProperty(this, port => port.Slots
                                              .Where(
                                                     s =>
                                                     !s.IsDisabled
                                                     && !s.Port.Module.RedundancyEnabled
                                                     && (s.SlotType == XmsiProfibusSlotType.Output || s.SlotType == XmsiProfibusSlotType.InputOutput)
                                                     && s.IsProfiSafe),
                                ValidationResultLevel.ActivationError,
                                DmsValidationResultMessageProvider.MaximumActiveOutputProfiSafeSlotsCount,
                                "Slots",
                                new CountValidator<DmsXmsiProfibusPort, DmsXmsiProfibusSlot>(ComparisonOperator.LessOrEqual, MAX_INCLUSIVE_PROFISAFE_SLOT_COUNT),
                                results);

               // Total-length checks run only if the minimum-slot check and all three count checks
               // passed, so an oversized slot count is reported without a follow-up length error.
               if (results.Count == initialCountOfErrors)
               {
                  // Input-capable and output-capable slots are passed to the length validator as
                  // two separate sets, so an InputOutput slot takes part in both checks.
                  ConfigurationValidable.ValidateProperty(this, port => port.Slots
                                                    .Where(
                                                           s =>
                                                           !s.IsDisabled
                                                           && !s.Port.Module.RedundancyEnabled
                                                           && (s.SlotType == XmsiProfibusSlotType.Input || s.SlotType == XmsiProfibusSlotType.InputOutput)),
                                      ValidationResultLevel.ActivationError,
                                      DmsValidationResultMessageProvider.ProfibusInputSlotsTotalLength,
                                      "Slots",
                                      new ProfibusConcatenatedSlotLengthValidator(),
                                      results);

                  ConfigurationValidable.ValidateProperty(this, port => port.Slots
                                                    .Where(
                                                           s =>
                                                           !s.IsDisabled
                                                           && !s.Port.Module.RedundancyEnabled
                                                           && (s.SlotType == XmsiProfibusSlotType.Output || s.SlotType == XmsiProfibusSlotType.InputOutput)),
                                      ValidationResultLevel.ActivationError,
                                      DmsValidationResultMessageProvider.ProfibusOutputSlotsTotalLength,
                                      "Slots",
                                      new ProfibusConcatenatedSlotLengthValidator(),
                                      results);
               }
            }

            // Flattens the registers of every slot, disabled slots included, into one list; each
            // CountValidator below is then given the filter !reg.Slot.IsDisabled.
            var allSlotsRegisters = Slots.SelectMany(s => s.Registers).ToList<FieldbusRegister>();
            // At most one sign-of-life register is allowed across the port.
            ConfigurationValidable.ValidateProperty(this, port => allSlotsRegisters.OfType<ProfibusSignOfLifeFieldbusRegister>(),
                                           ValidationResultLevel.ActivationError,
                                           DmsValidationResultMessageProvider.FieldbusSignOfLifeCount,
                                           "Slots",
                                           new CountValidator<DmsXmsiProfibusPort, ProfibusSignOfLifeFieldbusRegister>(ComparisonOperator.LessOrEqual, 1,
                                                                                                                       reg => !reg.Slot.IsDisabled),
                                           results);

            // Limits for the individual register types follow: 1024 scalar component registers,
            // 8192 validity flags, 64 DSI status, 160 operating mode, 96 sensor status and 192
            // logical function output bytes.
            ConfigurationValidable.ValidateProperty(this, port => allSlotsRegisters.OfType<ProfibusScalarComponentFieldbusRegister>(),
                                           ValidationResultLevel.ActivationError,
                                           DmsValidationResultMessageProvider.FieldbusExtractedDataCount,
                                           "Slots",
                                           new CountValidator<DmsXmsiProfibusPort, ProfibusScalarComponentFieldbusRegister>(ComparisonOperator.LessOrEqual, 1024,
                                                                                                                       reg => !reg.Slot.IsDisabled),
                                           results);

            ConfigurationValidable.ValidateProperty(this, port => allSlotsRegisters.OfType<ProfibusScalarComponentValidityFlagFieldbusRegister>(),
                                           ValidationResultLevel.ActivationError,
                                           DmsValidationResultMessageProvider.FieldbusExtractedDataValidityFlagCount,
                                           "Slots",
                                           new CountValidator<DmsXmsiProfibusPort, ProfibusScalarComponentValidityFlagFieldbusRegister>(ComparisonOperator.LessOrEqual, 8192,
                                                                                                                       reg => !reg.Slot.IsDisabled),
                                           results);

            ConfigurationValidable.ValidateProperty(this, port => allSlotsRegisters.OfType<ProfibusDsiStatusFieldbusRegister>(),
                                           ValidationResultLevel.ActivationError,
                                           DmsValidationResultMessageProvider.FieldbusDsiStatusCount,
                                           "Slots",
                                           new CountValidator<DmsXmsiProfibusPort, ProfibusDsiStatusFieldbusRegister>(ComparisonOperator.LessOrEqual, 64,
                                                                                                                       reg => !reg.Slot.IsDisabled),
                                           results);

            ConfigurationValidable.ValidateProperty(this, port => allSlotsRegisters.OfType<ProfibusOperatingModeFieldbusRegister>(),
                                           ValidationResultLevel.ActivationError,
                                           DmsValidationResultMessageProvider.FieldbusOperatingModeStatusCount,
                                           "Slots",
                                           new CountValidator<DmsXmsiProfibusPort, ProfibusOperatingModeFieldbusRegister>(ComparisonOperator.LessOrEqual, 160,
                                                                                                                       reg => !reg.Slot.IsDisabled),
                                           results);

            ConfigurationValidable.ValidateProperty(this, port => allSlotsRegisters.OfType<ProfibusSensorStatusFieldbusRegister>(),
                                           ValidationResultLevel.ActivationError,
                                           DmsValidationResultMessageProvider.FieldbusSensorStatusCount,
                                           "Slots",
                                           new CountValidator<DmsXmsiProfibusPort, ProfibusSensorStatusFieldbusRegister>(ComparisonOperator.LessOrEqual, 96,
                                                                                                                       reg => !reg.Slot.IsDisabled),
                                           results);

            ConfigurationValidable.ValidateProperty(this, port => allSlotsRegisters.OfType<ProfibusLogicalFunctionOutputByteFieldbusRegister>(),
                                           ValidationResultLevel.ActivationError,
                                           DmsValidationResultMessageProvider.FieldbusLogicalFunctionCount,
                                           "Slots",
                                           new CountValidator<DmsXmsiProfibusPort, ProfibusLogicalFunctionOutputByteFieldbusRegister>(ComparisonOperator.LessOrEqual, 192,
                                                                                                                       reg => !reg.Slot.IsDisabled),
                                           results);

            // Alarm and alarm validity registers are combined into one sequence and share a single
            // limit of 1920.
            ConfigurationValidable.ValidateProperty(this, port => allSlotsRegisters.OfType<ProfibusAlarmValidityFieldbusRegister>().Union<ProfibusFieldbusRegister>(allSlotsRegisters.OfType<ProfibusAlarmFieldbusRegister>()),
                                           ValidationResultLevel.ActivationError,
                                           DmsValidationResultMessageProvider.FieldbusAlarmCount,
                                           "Slots",
                                           new CountValidator<DmsXmsiProfibusPort, ProfibusFieldbusRegister>(ComparisonOperator.LessOrEqual, 1920,
                                                                                                                       reg => !reg.Slot.IsDisabled),
                                           results);

            // Float, integer and boolean constant registers share one limit of 80; for example, 50
            // float, 20 integer and 15 boolean constants give 85 and fail.
            var constantsRegisters = allSlotsRegisters.OfType<ProfibusFloatConstantFieldbusRegister>().Union<ProfibusFieldbusRegister>(allSlotsRegisters.OfType<ProfibusIntegerConstantFieldbusRegister>()).Union(allSlotsRegisters.OfType<ProfibusBooleanConstantFieldbusRegister>());
            ConfigurationValidable.ValidateProperty(this, port => constantsRegisters,
                                           ValidationResultLevel.ActivationError,
                                           DmsValidationResultMessageProvider.FieldbusConstantCount,
                                           "Slots",
                                           new CountValidator<DmsXmsiProfibusPort, ProfibusFieldbusRegister>(ComparisonOperator.LessOrEqual, 80,
                                                                                                                       reg => !reg.Slot.IsDisabled),
                                           results);

            // Groups all registers by the configuration item they map, so the duplication
            // validator sees every mapping of one item together; GroupBy also accepts a null key,
            // and all such registers form one group.
            var groups = allSlotsRegisters.GroupBy<FieldbusRegister, object>(r => r.ConfigurationItem);

            foreach (var itemGrouping in groups)
            {
               // The selector ignores its argument and returns the current group, and the
               // validator is called once for each distinct configuration item.
               ConfigurationValidable.ValidateProperty<IConfigurationNode, IGrouping<object, FieldbusRegister>>(this, x => itemGrouping,
                                ValidationResultLevel.ActivationError,
                                "Slots",
                                new FieldbusMaxMappingDuplicationValidator(), results);
            }
         }
      }

      #endregion

      /// <summary>
      /// True if any slot uses the alarm; a port with no slots gives false.
      /// </summary>
      internal override bool IsUsedOnRealTimeNetwork(IDmsRealTimeNetworkAlarm alarm)
      {
         return Slots.Any(s => s.IsUsedOnRealTimeNetwork(alarm));
      }

      /// <summary>
      /// True if any slot uses the scalar component; a port with no slots gives false.
      /// </summary>
      internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
      {
         return Slots.Any(s => s.IsUsedOnRealTimeNetwork(scalarComponent));
      }

      /// <summary>
      /// Acts only when the set is null or empty, and then replaces it with a new set that pairs
      /// each quantity in the currently selected preference set with that quantity's DefaultUnit.
      /// </summary>
      private void InitializeDefaultUnits()
      {
         if (DefaultUnits == null || DefaultUnits.Count == 0)
         {
            DefaultUnits = new HashSet<UnitPreference>(new DefaultUnitPreferenceComparer());
            foreach (PhysicalQuantityPreferences physicalQuantityPreference in LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.SelectedPreferencesSet.Preferences)
            {
               DefaultUnits.Add(new UnitPreference
               {
                  PhysicalQuantity = physicalQuantityPreference.Quantity,
                  Unit = physicalQuantityPreference.Quantity.DefaultUnit
               });
            }
         }
      }

      /// <summary>
      /// Adds the ProfiSafe port state and the fieldbus link state; only the public constructor
      /// calls this, so ports created through the Guid constructor do not get these entries from
      /// this method.
      /// </summary>
      private void CreateStateEntities()
      {
         StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.ProfiSafePortOk.Definition));
         StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.FieldbusPortLinkStatus.Definition));
      }
   }
}
