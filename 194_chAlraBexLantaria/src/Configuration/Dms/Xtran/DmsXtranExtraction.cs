/*
 * Defines an abstract configuration node for an extraction that owns a collection of static data
 * entities, persisted under the "Xtran-Extraction" element. Derived classes supply the output
 * numbers, their texts, physical quantities, rectifiers and value computation, and they also
 * locate the extraction parent. Through that parent the node reaches its processing block and
 * input channel, and it forwards linked-entity queries to it. The entity collection is gathered by
 * type, walked as the node's children, cloned in CopyFrom and validated so that no output number
 * is used twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public abstract class DmsXtranExtraction : ConfigurationNode, IDmsXtranDataEntityOwner
    {
        /// <summary>
        /// Sentinel for "no output". The angle, X and Y output properties always return it, so this
        /// class never offers those outputs.
        /// </summary>
        public const int OUTPUT_NUMBER_NONE = -1;

        /// <summary>
        /// Extends the base ConfigurationNode definition with the DataEntities collection, which
        /// serialization reads, adds to and removes from through the given delegates.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranExtraction> PersistanceDefinition = new PersistedElementDefinition<DmsXtranExtraction>(
            "Xtran-Extraction",
            new IPropertyDefinition<DmsXtranExtraction>[]
            {
                new CollectionDefinition<DmsXtranExtraction, DmsXtranStaticDataEntity>(
                    "DataEntities",
                    n => n.DataEntities,
                    (n, v) => n.DataEntities.Add(v),
                    (n, v) => n.DataEntities.Remove(v),
                    true)
            },
            ConfigurationNode.PersistanceDefinition,
            null);

        #region Abstact Members

        public abstract int AmplitudeOutputNumber { get; }
        public abstract int PhaseOutputNumber { get; }
        public abstract int FrequencyOutputNumber { get; }

        public abstract int[] GetCurrentlyAvailableOutputNumbers();

        public abstract string GetOutputNumberText(int outputNumber);
        public abstract bool IsCurrentlyAvailableOutputNumber(int outputNumber);

        /// <summary>
        /// ExtractionParent asks for the parent typed as the interface. ProcessingBlock, GetParents
        /// and GetPoint tolerate a null result, but GetLinkedDataEntities dereferences it directly.
        /// </summary>
        protected abstract T GetExtractionParent<T>() where T : class, IDmsXtranExtractionParent;

        #endregion

        #region Read-Only Output Number Properties

        public int AngleOutputNumber
        {
            get { return OUTPUT_NUMBER_NONE; }
        }

        public int XOutputNumber
        {
            get { return OUTPUT_NUMBER_NONE; }
        }

        public int YOutputNumber
        {
            get { return OUTPUT_NUMBER_NONE; }
        }

        #endregion

        #region Parent/Owner

        public IDmsXtranExtractionParent ExtractionParent
        {
            get { return GetExtractionParent<IDmsXtranExtractionParent>(); }
        }

        public DmsXtranProcessingBlock ProcessingBlock
        {
            // Yields null when no parent is found.
            get { return ExtractionParent?.ProcessingBlock; }
        }

        #endregion

        #region Entities

        /// <summary>
        /// Held in the node's value store under "DataEntities", the same name used by the
        /// persistence definition and the validation call. Both constructors assign an empty
        /// collection, so it is non-null after construction unless a caller sets it to null.
        /// </summary>
        public ItemCollection<DmsXtranStaticDataEntity> DataEntities
        {
            get { return GetValue<ItemCollection<DmsXtranStaticDataEntity>>("DataEntities"); }
            set { SetValue(value, "DataEntities"); }
        }

        /// <summary>
        /// Explicit interface implementation that exposes the same collection as a plain
        /// enumerable.
        /// </summary>
        IEnumerable<DmsXtranStaticDataEntity> IDmsXtranDataEntityOwner.DataEntities
        {
            get { return DataEntities; }
        }

        #endregion

        #region Abstract Methods

        public abstract PhysicalQuantity GetPhysicalQuantity(int outputNumber);
        public abstract Rectifier GetMeasuredDataRectifier(int outputNumber);

        public abstract float GetValue(Common.Configuration.Items.Data.ILantariaStaticDataItem item, int outputNumber);
        public abstract PhysicalValue GetDefaultMinFullDisplayValue(int outputNumber);
        public abstract PhysicalValue GetDefaultMaxFullDisplayValue(int outputNumber);

        #endregion

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        protected DmsXtranExtraction()
        {
            DataEntities = new ItemCollection<DmsXtranStaticDataEntity>();
        }

        protected DmsXtranExtraction(System.Guid id) : base(id)
        {
            DataEntities = new ItemCollection<DmsXtranStaticDataEntity>();
        }

        /// <summary>
        /// Adds only the entities that are a TEntity, keyed by Id. TryAdd keeps the first entry for
        /// a duplicate id, so a dictionary shared across several owners ends up with one entry per
        /// id.
        /// </summary>
        public virtual void GetEntities<TEntity>(Dictionary<System.Guid, TEntity> entities) where TEntity : class, IDataEntity
        {
            DataEntities.ForEach(e => { if (e is TEntity te) entities.TryAdd(e.Id, te); });
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            return Parent;
        }

        /// <summary>
        /// Each entity appends its own matching boolean entities to the shared list, so results
        /// accumulate in entity order.
        /// </summary>
        public virtual void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity
        {
            DataEntities.ForEach(e => e.GetBooleanEntities(list, filter));
        }

        public override void RemoveReference(ConfigurationNode objToRemove, System.Collections.Generic.List<ConfigurationNode> modifiedObjects)
        {
            // Clears references from the entity collection first, then lets the base class handle
            // its own state.
            RemoveReference(DataEntities, objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

		public virtual void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities) where T : class, IDataEntity
		{
			// With the parent extension, only DataEntityLink.None is supported. Any other link
			// throws NotSupportedException.
			ExtractionParent.GetLinkedDataEntities(link, entities);
		}

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only when the global device type is among the arguments. An empty argument list
            // gives false.
            return devices.ToList().Contains(DmsGlobalProvider.DeviceType);
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            if (ExtractionParent != null) { parents.Add(ExtractionParent); }
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            DataEntities.ForEach(children.Add);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Runs only when the source is also an extraction. The clones are appended to whatever
            // the collection already holds.
            if (sourceNode is DmsXtranExtraction n)
            {
                IsDisabled = n.IsDisabled;

                foreach (var entity in n.DataEntities)
                {
                    DataEntities.Add(cloneManager.GetClone(entity));
                }
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Reports a warning, not an error, when two data entities use the same output number.
            this.ValidateProperty(e => e.DataEntities, ValidationResultLevel.Warning, DmsValidationResultMessageProvider.DataEntityOutputNumberUsedMoreThanOnce, "DataEntities", Singleton<OutputNumberUsageValidator>.Instance, results);
        }

        #region Configuration-Compatibilty

        /// <summary>
        /// Defaults to the measured rectifier for the same output number.
        /// </summary>
        public virtual ch.AlraBex.Lantaria.Rectifier GetPreferredDataRectifier(int outputNumber)
        {
            return this.GetMeasuredDataRectifier(outputNumber);
        }

        #endregion

        #region IDmsDataEntityOwner Member

        public IPoint GetPoint()
        {
            // Null when there is no parent or no processing block.
            return
                ProcessingBlock?.InputChannel;
        }

        #endregion
    }
}
