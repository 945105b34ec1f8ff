/*
 * Scalar data entity that reports elapsed time for one input data entity and is placed under a
 * DurationCountersEntitiesGroup parent. Its name, threshold, rectifier and processing block are
 * read from that group, and its point is the processing block of the group's
 * DurationCountersGroup. The input entity is persisted through the "InputEntity" property
 * definition, and the factory lambda rebuilds instances during load. Both constructors call
 * Initialize, so each instance owns exactly one scalar component, which ScalarComponents exposes.
 */
namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    using System;
    using System.Collections.Generic;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using AppConfiguration = ch.AlraBex.Lantaria.Common.Configuration;
    using ConfigurationProperties = ch.AlraBex.Lantaria.Common.Configuration.Properties;
    using Properties = ch.AlraBex.Lantaria.DurationCounters.Properties;

    using ch.AlraBex.Lantaria.DurationCounters;

    public class DurationCountersScalarDataEntity : DurationCountersStaticDataEntity, IScalarDataEntity
    {
        /// <summary>
        /// Created in Initialize; ScalarComponents wraps it in a one-element array.
        /// </summary>
        private DurationCountersScalarComponent _scalarComponent = null;

        /// <summary>
        /// The only persisted property is InputEntity, read and written through the property below.
        /// The lambda builds an instance from the loaded value, and the chain to the static
        /// definition adds the properties of the base levels.
        /// </summary>
        public static readonly PersistedElementDefinition<DurationCountersScalarDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<DurationCountersScalarDataEntity>
            (
               "DurationCountersScalarDataEntity",
               new IPropertyDefinition<DurationCountersScalarDataEntity>[]
               {
                   new ObjectDefinition<DurationCountersScalarDataEntity, IDataEntity> ( "InputEntity", x => x.InputEntity, (x, v) => x.InputEntity = v ),
               },
               n => new DurationCountersScalarDataEntity(n),
               DurationCountersStaticDataEntity.PersistanceDefinition
            );

        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.ScalarDataEntity; }
        }

        public override DataType DataType
        {
            get { return DataType.Scalar; }
        }

        public IDataEntity InputEntity
        {
            get 
            { 
                // The key "InputEntity" must match the name in PersistanceDefinition and in
                // SetValue, or load and save would address different values.
                return this.GetValue<IDataEntity>("InputEntity"); 
            }
            // Private, so the input is set only by the constructor and by the persistence setter
            // lambda.
            private set
            {
                this.SetValue(value, "InputEntity");
            }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            get { return SystemUnitsProvider.PhysicalQuantities.ElapsedTime; }
        }

        public override PhysicalValue MaxFullDisplayValue
        {
            // With MinFullDisplayValue this gives a display range of 0 to 10 in the reference unit
            // of ElapsedTime.
            get { return new PhysicalValue(10f, this.PhysicalQuantity.ReferenceUnit, true); }
        }

        public override PhysicalValue MinFullDisplayValue
        {
            get { return new PhysicalValue(0f, this.PhysicalQuantity.ReferenceUnit, true); }
        }

        public override String Name
        {
            // Null when the parent is not an entities group; otherwise the group fills its name
            // placeholders from the input entity.
            get { return this.DurationCountersEntitiesGroup?.FillPlaceholdersAndGetName(this.InputEntity); }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override IEnumerable<IScalarComponent> ScalarComponents
        {
            get { return new IScalarComponent[] { _scalarComponent }; }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get { return null; }
        }

        public override IPoint Point
        {
            // Unlike the other group-based members, this has no null guard, so it throws
            // NullReferenceException when the parent is not an entities group or the group's
            // DurationCountersGroup is null.
            get { return this.DurationCountersEntitiesGroup.DurationCountersGroup.ProcessingBlock; }
        }

        /// <summary>
        /// Recomputed when Parent changes; it is the parent when that is an entities group.
        /// </summary>
        [DependsOnProperty("Parent")]
        public DurationCountersEntitiesGroup DurationCountersEntitiesGroup
        {
            get { return this.Parent as DurationCountersEntitiesGroup; }
        }

        public PhysicalValue ThresholdValue
        {
            // Null when there is no parent group.
            get { return this.DurationCountersEntitiesGroup?.ThresholdValue; }
        }

        public Rectifier Rectifier
        {
            get { return this.DurationCountersEntitiesGroup?.Rectifier; }
        }

        public override IEnumerable<ILantariaEntity> SourceEntities
        {
            get
            {
                // An empty array instead of an array holding null, so callers that enumerate
                // sources never receive a null element.
                if (this.InputEntity == null)
                    return new ILantariaEntity[] { };
                return new ILantariaEntity[] { this.InputEntity }; 
            }
        }

        public override ActivationState ActivationState
        {
            // The state depends on three inputs: the entity's own disabled flag, its parent, and
            // its input entity.
            get { return ConfigurationNode.DetermineActivationState(this.IsDisabled, this.Parent, this.InputEntity); }
        }

        /// <summary>
        /// InputEntity is set before Initialize, so the entity is complete before the scalar
        /// component is built around it.
        /// </summary>
        public DurationCountersScalarDataEntity(IDataEntity inputEntity)
        {
            this.InputEntity = inputEntity;
            this.Initialize();
        }

        /// <summary>
        /// Used when the entity is loaded by id; InputEntity stays unset here and is filled by the
        /// persistence definition afterwards.
        /// </summary>
        public DurationCountersScalarDataEntity(Guid id)
            : base(id)
        {
            this.Initialize();
        }

        protected override T GetProcessingBlock<T>()
        {
            // Delegates to the parent group; without such a group the null-conditional yields the
            // default value instead of throwing.
            return this.DurationCountersEntitiesGroup?.GetProcessingBlock<T>();
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // Only the hardware view places this entity under its entities group; every other view
            // uses the base parent.
            if (!view.Equals(ConfigurationView.Hardware))
                return base.GetParent(view);

            return this.DurationCountersEntitiesGroup;
        }

        private void Initialize()
        {
            // this is never null here, so the component's ArgumentNullException check cannot fire
            // from this call.
            _scalarComponent = new DurationCountersScalarComponent(this);
        }
    }
}
