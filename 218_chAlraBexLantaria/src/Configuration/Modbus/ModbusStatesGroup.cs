/*
 * Defines a configuration node that groups Modbus state entities under a polling rate and a
 * block-request flag. It declares how those values and the entity collection are persisted. It
 * also takes part in the configuration tree: it lists its entities as children, drops an entity
 * when asked to remove a reference to it, clones entities through the clone manager, and validates
 * itself. The owning device is reached through the slot the group sits in. Both constructors call
 * Initialize, so the persistence factory's `id => new ModbusStatesGroup(id)` yields a group with
 * an empty collection and a one-second polling rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
   public class ModbusStatesGroup : StatesGroup, IExportableStatesGroup, IConfigurationNodeSlotElement
   {
      #region CONSTANTS

      /// <summary>
      /// Lower bound for PollingRate, read only by ValidateNode. A rate below 100 ms raises a
      /// warning, not an activation error.
      /// </summary>
      private static readonly TimeSpan _minimumUpdateRate = TimeSpan.FromMilliseconds(100);

      #endregion CONSTANTS

      #region MEMBERS

      public static readonly PersistedElementDefinition<ModbusStatesGroup> PersistanceDefinition;

      #endregion MEMBERS

      #region STATIC CONSTRUCTOR

      static ModbusStatesGroup()
      {
         // Chains StatesGroup.PersistanceDefinition as the base definition, so inherited persisted
         // values are described there. The collection's add and remove delegates act directly on
         // ModbusStateEntities, which Initialize must already have created.
         PersistanceDefinition = new PersistedElementDefinition<ModbusStatesGroup>("ModbusStatesGroup",
            new IPropertyDefinition<ModbusStatesGroup>[]
            {
         #region PersistecProperties

         #region Collections

               new CollectionDefinition<ModbusStatesGroup, ModbusStateEntity>(
               "stateEntitiesCollection",
               node => node.ModbusStateEntities,
               (node, value) => node.ModbusStateEntities.Add(value),
               (node, value) => node.ModbusStateEntities.Remove(value), true),

         #endregion Collections

         #region Atttributes

               new ObjectDefinition<ModbusStatesGroup, TimeSpan>(
               "PollingRate", n => n.PollingRate, (n, v) => n.PollingRate = v, true),
               new ObjectDefinition<ModbusStatesGroup, Boolean>(
               "RequestDataInBlock", n => n.RequestDataInBlock, (n, v) => n.RequestDataInBlock = v, true)

         #endregion Atttributes

         #endregion PersistecProperties
            },
            id => new ModbusStatesGroup(id),
            StatesGroup.PersistanceDefinition,
            null);

      }

      #endregion STATIC CONSTRUCTOR

      #region PROTECTED PROPERTIES

      protected override ConfigurationNodeType NodeType
      {
         get { return ModbusConfigurationNodeTypeProvider.ModbusStatesGroup; }
      }

      #endregion PROTECTED PROPERTIES

      #region PUBLIC PROPERTIES

      public TimeSpan PollingRate
      {
         // Values live in the base class's keyed store under names ending in "Property". These
         // keys differ from the persisted names such as "PollingRate".
         get { return GetValue<TimeSpan>("PollingRateProperty"); }
         set { SetValue(value, "PollingRateProperty"); }
      }

      public bool RequestDataInBlock
      {
         get { return GetValue<bool>("RequestDataInBlockProperty"); }
         set { SetValue(value, "RequestDataInBlockProperty"); }
      }


      public ItemCollection<ModbusStateEntity> ModbusStateEntities
      {
         get { return GetValue<ItemCollection<ModbusStateEntity>>("ModbusStateEntitiesProperty"); }
         set { SetValue(value, "ModbusStateEntitiesProperty"); }
      }

      #endregion PUBLIC PROPERTIES

      #region FrameworkProperties

      /// <summary>
      /// Returns the same collection instance, typed as the interface sequence that the
      /// entity-count validation counts.
      /// </summary>
      public IEnumerable<ILantariaStateEntity> StateEntities
      {
         get { return ModbusStateEntities; }
      }

      [DependsOnProperty("Parent")]
      public ModbusDevice Device
      {
         // Walks from the slot to its owning collection and then to that collection's owner. A
         // missing slot, a missing collection, or an owner that is not a ModbusDevice each give
         // null.
         get { return GetValue<ISlot>("SlotProperty")?.OwningCollection?.Owner as ModbusDevice; }
      }

      [DependsOnProperty("Parent")]
      public ISlot Slot
      {
         get
         {
            return GetValue<ISlot>("SlotProperty");
         }
      }     

      #endregion FrameworkProperties


      #region CONSTRUCTORS

      public ModbusStatesGroup()
      {
         Initialize();            
      }

      public ModbusStatesGroup(Guid id) : base(id)
      {
         Initialize();
      }

      #endregion CONSTRUCTORS

      #region PROPERTYDEFINITION

      public override IElementDefinition ElementDefinition
      {
         get { return PersistanceDefinition; }
      }

      #endregion PROPERTYDEFINITION

      #region PUBLIC METHODS

      public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
      {
         var saveChanged = false;
         // Membership is tested by the node's Id. Only a ModbusStateEntity found that way is
         // removed, and only then is this group marked as changed.
         if ((objToRemove is ModbusStateEntity measureDataItem) && ModbusStateEntities.Contains(objToRemove.Id))
         {
            ModbusStateEntities.Remove(measureDataItem);
            saveChanged = true;
         }
         // Adds this group to modifiedObjects at most once per list, then lets the base class
         // clear its own references.
         if (saveChanged && !modifiedObjects.Contains(this))
         {
            modifiedObjects.Add(this);
         }
         base.RemoveReference(objToRemove, modifiedObjects);
      }

      public bool CanRemove
      {
         get
         {
            return true;
         }
      }

      #endregion PUBLIC METHODS

      #region PROTECTED METHODS

      /// <summary>
      /// The group appears only in the Hardware view.
      /// </summary>
      protected override bool IsInView(ConfigurationView view)
      {
         return Equals(view, ConfigurationView.Hardware);
      }

      protected override void GetChildren(List<IConfigurationNode> children)
      {
         children.AddRange(ModbusStateEntities);
      }

      /// <summary>
      /// The base copy runs first. Each source entity is then cloned through cloneManager and
      /// appended, so the copy does not share entity instances with the source.
      /// </summary>
      protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
      {
         base.CopyFrom(sourceNode, cloneManager);

         var source = sourceNode as ModbusStatesGroup;
         if (source != null)
         {
            RequestDataInBlock = source.RequestDataInBlock;
            PollingRate = source.PollingRate;

            foreach (var stateEntity in source.ModbusStateEntities)
            {
               ModbusStateEntities.Add(cloneManager.GetClone(stateEntity));
            }
         }
      }

      protected override void ValidateNode(ValidationResultCollection results)
      {
         base.ValidateNode(results);

         // The name must be unique among the device's active states groups other than this one.
         this.ValidateProperty
         (node => node.Name,
                  ValidationResultLevel.ActivationError,
                  ModbusValidationResultMessageProvider.ProcessingNameNotUnique,
                  "Name",
                  new UniqueValidator<ModbusStatesGroup, string>(pb => pb.Device.StatesGroups.ActiveElements.Where(p => p != this), pb => pb.IsActive), results);

         // Only an active group must contain at least one active entity. For example, an active
         // group with two inactive entities fails with an activation error.
         if (IsActive)
         {
            this.ValidateProperty
               (
                  node => node.StateEntities,
                  ValidationResultLevel.ActivationError,
                  ModbusValidationResultMessageProvider.NumberOfEntitiesNotZero,
                  "StateEntitiesProperty",
                  new CountValidator<ModbusStatesGroup, ILantariaStateEntity>(
                     ComparisonOperator.Greater, 0,
                     (ILantariaStateEntity e) => e.IsActive), results);
         }

         // For example, 50 ms produces the out-of-range warning, while exactly 100 ms passes
         // because the operator is GreaterOrEquals.
         this.ValidateProperty
            (node => node.PollingRate,
            ValidationResultLevel.Warning,
            ModbusValidationResultMessageProvider.UpdateRateOutOfRange,
            "PollingRateProperty",
            new ComparisonValidator<ModbusStatesGroup, TimeSpan>(
               ComparisonOperator.GreaterOrEquals, _minimumUpdateRate), results);
      }

      #endregion PROTECTED METHODS

      #region PRIVATE METHODS

      private void Initialize()
      {
         // Must run before anything adds to or persists the collection, since the accessors expect
         // a non-null collection.
         ModbusStateEntities = new ItemCollection<ModbusStateEntity>();
         PollingRate = TimeSpan.FromSeconds(1);
      }

      #endregion PRIVATE METHODS
   }
}
