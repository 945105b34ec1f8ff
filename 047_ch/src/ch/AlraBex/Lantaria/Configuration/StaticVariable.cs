/*
 * Provides the abstract base for a named variable under a configuration node. It holds a name, a
 * quality name, a referenced data entity and an optional unit. A static constructor builds the
 * persistence definition for those four properties, and ElementDefinition returns it unless a
 * subclass overrides it. The unit is either set explicitly or falls back to the data entity's
 * reference unit, and assigning DataEntity resets it through the property-change hook.
 * ValidateVariable appends naming, reference, uniqueness and unit checks to a result collection
 * that the caller supplies.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.BasicMath;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

#nullable enable
namespace ch.AlraBex.Lantaria.Configuration
{
    public abstract class StaticVariable : ConfigurationNodeChild, ICloneable, IDefinedObject, IDefinitionCapableObject
    {
        /// <summary>
        /// Assigned once, in the static constructor, so it is ready before any instance or subclass
        /// reads ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<StaticVariable> PersistanceDefinition;
        /// <summary>
        /// Requires a leading ASCII letter followed only by letters or digits: "Speed2" matches,
        /// while "2Speed" or "Speed_2" do not.
        /// </summary>
        public const string VARIABLE_NAME_PATTERN = "^[a-zA-Z][a-zA-Z0-9]*$";


        /// <summary>
        /// Each property definition pairs a persisted name with a getter and a setter lambda, so
        /// loading writes values back through the public setters and their change handling.
        /// </summary>
        static StaticVariable()
        {
            string name = "StaticVariable";

            IPropertyDefinition<StaticVariable>[] properties =
            {
                new ObjectDefinition<StaticVariable, string>(nameof(Name), v => v.Name, (v, value) => v.Name = value, true),
                new ObjectDefinition<StaticVariable, string>("QualityName", v => v.QualityName, (v, value) => v.QualityName = value, true),
                new ObjectDefinition<StaticVariable, IStaticDataEntity>(nameof(DataEntity), v => v.DataEntity, (v, value) => v.DataEntity = value, false),
                new ObjectDefinition<StaticVariable, Unit>(nameof(Unit), v => v.Unit, (v, value) => v.Unit = value, true),
            };

            PersistanceDefinition = new PersistedElementDefinition<StaticVariable>(name, properties);
        }

        /// <summary>
        /// The getter combines the instance Id with the current Revision. The setter copies only
        /// the Id, so Revision keeps coming from the parent, and a null key is ignored.
        /// </summary>
        private GuidKey Key
        {
            get => new(Id, Revision);
            set
            {
                if (value != null)
                {
                    Id = value.Id;
                }
            }
        }

        /// <summary>
        /// Explicit unit override. While it is null, the Unit getter derives a unit from the data
        /// entity instead.
        /// </summary>
        private Unit? _unit { get; set; }

        /// <see cref="ScalarDataEntity.ScalarDataEntity.ScalarDataEntity(ConfigurationNode,Guid,String,String,String,IStaticDataEntity,double,String)"/>
        public string Name { get; set; }

        /// <see cref="ScalarDataEntity.ScalarDataEntity.ScalarDataEntity(ConfigurationNode,Guid,String,String,String,IStaticDataEntity,double,String)"/>
        public string QualityName { get; set; }

        /// <see cref="ScalarDataEntity.ScalarDataEntity.ScalarDataEntity(ConfigurationNode,Guid,String,String,String,IStaticDataEntity,double,String)"/>
        public IStaticDataEntity? DataEntity { get; set; }

        /// <summary>
        /// For programming purpose
        /// Use this to access to the data entity and not "DataEntity"
        /// "DataEntity" is used for persistance.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public ScalarDataEntity? ScalarDataEntity => GetValue<ScalarDataEntity>();

        /// <summary>
        /// The test value used in the Evaluate method
        /// </summary>
        public float TestValue { get; set; }

        /// <summary>
        /// Unit of tag. The unit is generally "meter per second" for vibration measurement. But in some specific cases, this could be "acceleration in g". Or kilogram, etc.
        /// </summary>
        public Unit? Unit
        {
            get
            {
                // An explicit unit wins. Otherwise the reference unit of the entity's physical
                // quantity is used, and the result is null if the entity or its quantity is
                // missing.
                return _unit ?? DataEntity?.PhysicalQuantity?.ReferenceUnit;
            }

            set
            {
                // Setting null removes the override and restores the fallback to the entity's
                // reference unit.
                _unit = value;
            }
        }

        internal Guid Id { get; set; }

        /// <summary>
        /// Mirrors the parent's revision, or returns -1 when there is no parent or reading it
        /// throws NullReferenceException.
        /// </summary>
        internal int Revision
        {
            get
            {
                try
                {
                    if (Parent != null)
                    {
                        return Parent.Revision;
                    }
                }
                catch (System.NullReferenceException)
                {
                    // Subvariables don't have a parent, except during loading due
                    // to the DependsOnPropertyAttribute implentation.
                }

                return -1;
            }
        }

        public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

        protected StaticVariable()
        {
            // Every new instance gets a fresh Guid, so two variables never share an Id unless one
            // is copied or loaded onto the other.
            Id = Guid.NewGuid();
        }

        public abstract StaticVariable Clone();

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Clears DataEntity only when it equals the node being removed and reports whether it did.
        /// The clear goes through the setter, so the unit is reset as well.
        /// </summary>
        public bool RemoveReference(ConfigurationNode objToRemove)
        {
            if (Equals(DataEntity, objToRemove))
            {
                DataEntity = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds findings to results rather than throwing. The parent is the entity the findings are
        /// reported against, and otherVariableNames are the names the uniqueness checks compare
        /// with.
        /// </summary>
        internal virtual void ValidateVariable(ScalarDataEntity parent, ValidationResultCollection results, IEnumerable<string> otherVariableNames)
        {
            // This is the only check raised at ActivationError level. It applies a character-count
            // validator with operator Greater and bound 20 to Name.
            ConfigurationValidable.ValidateProperty(this, v => v.Name, ValidationResultLevel.ActivationError,
                new Guid("7411d648-c8d7-41bb-8fa4-0f4504e9b73f"),
                parent, ValidationHelper.VariableLabel,
                new CountValidator<StaticVariable, char>(ComparisonOperator.Greater, 20),
                results);

            // A missing data entity is only a warning, not an activation error.
            ConfigurationValidable.ValidateProperty(this, v => v.DataEntity, ValidationResultLevel.Warning,
                parent,
                ValidationHelper.VariableLabel,
                Singleton<NotNullValidator<StaticVariable, IStaticDataEntity>>.Instance,
                results);

            // Name and QualityName are each checked against VARIABLE_NAME_PATTERN and share one
            // result GUID.
            ConfigurationValidable.ValidateProperty(this, v => v.Name, ValidationResultLevel.Warning,
                new Guid("6a45ab55-5490-4c6c-86ba-d45ab942930b"),
                parent,
                ValidationHelper.VariableLabel,
                new RegexValidator<StaticVariable>(VARIABLE_NAME_PATTERN),
                results);

            ConfigurationValidable.ValidateProperty(this, v => v.QualityName, ValidationResultLevel.Warning,
                new Guid("6a45ab55-5490-4c6c-86ba-d45ab942930b"),
                parent,
                ValidationHelper.VariableLabel,
                new RegexValidator<StaticVariable>(VARIABLE_NAME_PATTERN),
                results);

            // Both uniqueness checks are run on the parent and compare this variable's Name and
            // QualityName against otherVariableNames.
            ConfigurationValidable.ValidateProperty(parent, _ => otherVariableNames, ValidationResultLevel.Warning,
                new Guid("cf8a8eda-d502-480f-a873-a52dbe85ee64"),
                ValidationHelper.VariableLabel,
                new UniqueInSequenceValidator<ScalarDataEntity, string, IEnumerable<string>>(
                    _ => Name,
                    _ => otherVariableNames), results);

            ConfigurationValidable.ValidateProperty(parent, _ => otherVariableNames, ValidationResultLevel.Warning,
                new Guid("cf8a8eda-d502-480f-a873-a52dbe85ee64"),
                ValidationHelper.VariableLabel,
                new UniqueInSequenceValidator<ScalarDataEntity, string, IEnumerable<string>>(
                    _ => QualityName,
                    _ => otherVariableNames), results);

            // Delegates the check of the referenced entity to the shared InputsValidator instance.
            ConfigurationValidable.ValidateProperty(this, v => v.DataEntity, ValidationResultLevel.Warning,
                parent,
                ValidationHelper.VariableLabel,
                Singleton<Lantaria.Configuration.BasicMath.Validation.InputsValidator<IStaticDataEntity>>.Instance,
                results);

            // The units-group check needs a physical quantity to compare against, so it is skipped
            // when the entity or its quantity is null.
            if (DataEntity != null && DataEntity.PhysicalQuantity != null)
            {
                ConfigurationValidable.ValidateProperty(this, v => v.Unit, ValidationResultLevel.Warning,
                    parent,
                    "UnitsGroup",
                    new UnitUnitsGroupValidator<StaticVariable>
                        (DataEntity!.PhysicalQuantity!.DefaultUnit.UnitsGroup),
                    results);
            }
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(DataEntity))
            {
                // Replacing the data entity discards any earlier explicit unit and takes the new
                // entity's DefaultUnit. That unit is null when the entity is cleared, which
                // restores the fallback in the Unit getter.
                Unit = DataEntity?.DefaultUnit;
            }
        }
    }
}
