/*
 * Abstract configuration node for an extraction processing step that owns a collection of data
 * entities and leaves per-output physical quantities, display ranges and rectifiers to subclasses.
 * A static definition persists its sort index and entity collection on top of the base node's
 * persisted properties. The parameterless constructor seeds one scalar entity through AddChild,
 * which numbers entities one above the highest existing sort index. CheckState folds the entities'
 * check states into one value, RemoveReference and CopyFrom keep the collection in step with
 * removals and clones, and validation raises an activation error when no entity is active.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Uniqueness rule over ProcessingBlock and Name, reported only at Warning level rather than as
    /// an error.
    /// </summary>
    [UniqueValidationClass("ProcessingBlock", "Name", false, false, "EB320595-A164-4b3a-BF53-68E1C671326B", Level = ValidationResultLevel.Warning)]
    public abstract class XmcExtractionProcessing : ConfigurationNode
    {
        public const int OUTPUT_ID_NONE = -1;
        public static readonly PersistedElementDefinition<XmcExtractionProcessing> PersistanceDefinition;
        public abstract XmcExtractionType ExtractionType { get; }
        public abstract ReadOnlyCollection<XmcExtractionOutput> Outputs { get; }
        
        #region Methods
        internal abstract PhysicalQuantity GetPhysicalQuantity(int outputIndex);
        internal abstract PhysicalValue GetDefaultMinFullDisplayValue(int outputIndex);
        internal abstract PhysicalValue GetDefaultMaxFullDisplayValue(int outputIndex);
        internal abstract Rectifier GetMeasuredDataRectifier(int outputIndex);
        internal abstract Rectifier GetPreferredRectifier(int outputIndex);
        #endregion //Methods

        #region IDefinedObject Members
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion //IDefinedObject Members

        #region Properties
        public int SortIndex { get; set; }
        [DependsOnProperty("Parent")]
        public XmcProcessingBlock ProcessingBlock { get { return GetValue<XmcProcessingBlock>("ProcessingBlock"); } }
        public Common.Configuration.ItemCollection<XmcMachineStaticDataEntity> Entities { get { return GetValue<Common.Configuration.ItemCollection<XmcMachineStaticDataEntity>>("Entities"); } set { SetValue(value, "Entities"); } }
        
        /// <summary>
        /// Combines entity states: an empty collection or all Checked gives Checked, all NotChecked
        /// gives NotChecked, and a mix such as {Checked, NotChecked} gives PartCheck.
        /// </summary>
        public CheckState CheckState
        {
            get
            {
                var hasUnchecked = false;
                var hasChecked = false;
                foreach (var entity in Entities)
                {
                    // A single partly checked entity decides the result at once, so the loop stops
                    // there.
                    if (entity.CheckState == CheckState.PartCheck)
                        return CheckState.PartCheck;
                    else
                    {
                        hasUnchecked |= (entity.CheckState == CheckState.NotChecked);
                        hasChecked |= (entity.CheckState == CheckState.Checked);
                    }
                }
                if (!hasUnchecked)
                    return CheckState.Checked;
                if (!hasChecked)
                    return CheckState.NotChecked;
                return CheckState.PartCheck;
            }
        }
        public DeviceType DeviceType
        {
            get
            {
                    var processingBlock = ProcessingBlock;
                // Yields null when the node has no processing block yet instead of throwing.
                return processingBlock.DoIfNotNull(pb => pb.DeviceType, null);
            }
        }
        #endregion //Properties

        #region Construction

        /// <summary>
        /// Builds the persistence schema once per type; the collection definition adds and removes
        /// through Entities, so every instance must have that collection before loading.
        /// </summary>
        static XmcExtractionProcessing()
        {
            var elementName = nameof(XmcExtractionProcessing);
            var propertyDefinitions = new IPropertyDefinition<XmcExtractionProcessing>[2];
            propertyDefinitions[0] = new global::ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<XmcExtractionProcessing, int>(nameof(SortIndex),
                n => n.SortIndex, (n, v) => n.SortIndex = v, true);
            propertyDefinitions[1] = new global::ch.AlraBex.Lantaria.Persistance.Definitions.CollectionDefinition<XmcExtractionProcessing, XmcMachineStaticDataEntity>(nameof(Entities),
                n => n.Entities, (n, v) => n.Entities.Add(v), (n, v) => n.Entities.Remove(v), true);
            // Chains to ConfigurationNode's definition so inherited properties are persisted
            // alongside SortIndex and Entities.
            PersistanceDefinition = new PersistedElementDefinition<XmcExtractionProcessing>(elementName, propertyDefinitions,
                ConfigurationNode.PersistanceDefinition, null);
        }

        /// <summary>
        /// Creates the collection before AddChild, which reads it; the seeded scalar entity
        /// receives SortIndex 0.
        /// </summary>
        protected XmcExtractionProcessing():base()
        {
            Entities = new Common.Configuration.ItemCollection<XmcMachineStaticDataEntity>();
            AddChild(new XmcMachineScalarDataEntity());
        }

        /// <summary>
        /// Unlike the parameterless constructor, starts with an empty entity collection and seeds
        /// no scalar entity.
        /// </summary>
        protected XmcExtractionProcessing(Guid id)
            : base(id)
        {
            Entities = new Common.Configuration.ItemCollection<XmcMachineStaticDataEntity>();
        }

        #endregion //Construction

        #region Methods
        /// <summary>
        /// Convenience wrapper that collects entities of the requested type into a fresh dictionary
        /// keyed by entity Id.
        /// </summary>
        public Dictionary<Guid, TEntityType> GetEntities<TEntityType>() where TEntityType : IDataEntity
        {
            var entities = new Dictionary<Guid, TEntityType>();
            GetEntities<TEntityType>(entities);
            return entities;
        }

        /// <summary>
        /// Only entities assignable to TEntityType are added; Dictionary.Add throws if the caller's
        /// dictionary already holds one of these Ids.
        /// </summary>
        public virtual void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities) where TEntityType : IDataEntity
        {
            foreach (var e in Entities)
            {
                if (e is TEntityType t)
                    entities.Add(e.Id, t);
            }
        }
        /// <summary>
        /// Removes the entity only when this node actually holds it, and lists this node as
        /// modified at most once; the base class still processes the removal.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var raiseNotifyModified = false;
            if (objToRemove is XmcMachineStaticDataEntity)
            {
                if (Entities.Contains(objToRemove.Id))
                {
                    Entities.Remove((XmcMachineStaticDataEntity)objToRemove);
                    raiseNotifyModified = true;
                }
            }
            if (raiseNotifyModified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Entities are this node's only children.
        /// </summary>
        protected override void GetChildren(List<Common.Configuration.IConfigurationNode> children)
        {
            children.AddRange(Entities);
        }
        protected override void GetParents(List<Common.Configuration.IConfigurationNode> parents)
        {
            parents.Add(ProcessingBlock);
        }
        /// <summary>
        /// The node appears only in the Hardware view.
        /// </summary>
        protected override bool IsInView(Common.Configuration.ConfigurationView view)
        {
            return view.Equals(Common.Configuration.ConfigurationView.Hardware);
        }
        
        /// <summary>
        /// Copies state from another extraction processing node; if the source is of another type
        /// only the base copy is done.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var extractionProcessing = sourceNode as XmcExtractionProcessing;
            if (extractionProcessing != null)
            {
                IsDisabled = extractionProcessing.IsDisabled;
                SortIndex = extractionProcessing.SortIndex;
                // Clearing first discards the scalar entity seeded by the constructor so the copy
                // holds exactly the source's cloned entities.
                Entities.Clear();
                foreach (var source in extractionProcessing.Entities)
                    Entities.Add(cloneManager.GetClone(source));
            }
        }

        /// <summary>
        /// Sealed so every added entity is numbered the same way; other child types go to the base
        /// implementation.
        /// </summary>
        public sealed override bool AddChild(ConfigurationNode childObj)
        {
            var dataEntity = childObj as XmcMachineStaticDataEntity;
            if (dataEntity != null)
            {
                var maxId = -1;
                if (Entities.Count > 0)
                {
                    // Example: existing sort indexes {0, 2} give a max of 2, so the new entity
                    // gets 3; with no entities maxId stays -1 and the first gets 0.
                    maxId = Entities.Select(pb => pb.SortIndex).Max();
                }
                maxId++;
                dataEntity.SortIndex = maxId;
                Entities.Add(dataEntity);
                return true;
            }
            return base.AddChild(childObj);
        }

        #endregion //Methods

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // Any active entity passes; an empty collection fails too, since Any returns false.
            ConfigurationValidable.ValidateProperty(this, p => p.Entities.Any(e => e.IsActive), ValidationResultLevel.ActivationError, LantariaValidationResultMessageProvider.ExtractionsHasNotActiveOutputs, "Entities",
                new ComparisonValidator<XmcExtractionProcessing,bool>(ComparisonOperator.Equal, true), results);
        }
    }
}
