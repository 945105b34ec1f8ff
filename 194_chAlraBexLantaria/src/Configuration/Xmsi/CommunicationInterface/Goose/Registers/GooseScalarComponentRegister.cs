using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers
{
    /// <summary>
    /// Goose registers for scalar component
    /// </summary>
    public class GooseScalarComponentRegister : GooseFloatRegister, IDmsGooseScalarComponentRegister
    {
        /// <summary>
        /// The scalar component
        /// </summary>
        private IDmsScalarComponent _scalarComponent;

        /// <summary>
        /// Specific register unit
        /// </summary>
        private Unit _unit;

        /// <summary>
        /// Specific register rectifier
        /// </summary>
        private Rectifier _rectifier;

        /// <summary>
        /// Reference to the static dataentity containing the scalar component
        /// </summary>
        private IDmsStaticDataEntity _scalarComponentSourceEntity;

        /// <summary>
        /// The index of the scalar component
        /// </summary>
        private int _scalarComponentIndex;

        /// <summary>
        /// The dead band value
        /// </summary>
        private PhysicalValue _deadBandValue;

        /// <summary>
        /// The persistance definition
        /// </summary>
        public static readonly PersistedElementDefinition<GooseScalarComponentRegister>
            PersistanceDefinition =
                new PersistedElementDefinition<GooseScalarComponentRegister>("GooseScalarComponentRegister"
                    , new List<IPropertyDefinition<GooseScalarComponentRegister>>
                    {
                        new ObjectDefinition<GooseScalarComponentRegister, IDmsScalarComponent>("ScalarComponent", 
                            register => register.ScalarComponent,
                            (register, scalar) => register.ScalarComponent = scalar, false),
                        new ObjectDefinition<GooseScalarComponentRegister, PhysicalValue>("DeadBand",
                            register => register.DeadBandValue, 
                            (register, deadBandValue) => register.DeadBandValue = deadBandValue),
                        new ObjectDefinition<GooseScalarComponentRegister, bool>("DefaultDeadBand",
                            register => register.DefaultDeadBand,
                            (register, defaultDeadBand) => register.DefaultDeadBand = defaultDeadBand),
                        new ObjectDefinition<GooseScalarComponentRegister, bool>("IsTimeStampEnable",
                            register => register.IsTimeStampEnable,
                            (register, isTimeStampEnable) => register.IsTimeStampEnable = isTimeStampEnable)
                    }
                    , id => new GooseScalarComponentRegister(id)
                    , GooseFloatRegister.PersistanceDefinition);

        /// <summary>
        /// Gets the definition of the element.
        /// </summary>
        /// <returns>Definition of the element.</returns>
        public override IElementDefinition ElementDefinition
        {
            // Chains into GooseFloatRegister's definition, and its factory rebuilds the register
            // with its persisted id.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Scalar component
        /// </summary>
        public IDmsScalarComponent ScalarComponent
        {
            get
            {
                // After persistence only the source entity and index may be kept, so the component
                // is looked up lazily by index; -1 means none.
                if (_scalarComponent == null && _scalarComponentSourceEntity != null && _scalarComponentIndex > -1)
                    _scalarComponent = _scalarComponentSourceEntity.ScalarComponents.ElementAt(_scalarComponentIndex);
                return _scalarComponent;
            }

            set
            {
                // Setting the same instance again leaves the rectifier alone.
                if (value != _scalarComponent)
                {
                    if (value != null)
                    {
                        // A rectifier the new component does not accept is replaced by its
                        // preferred one; a compatible one is kept.
                        if (Rectifier == null || !Rectifier.CompatibleRectifiers.Contains(value.PreferredRectifier))
                            Rectifier = value.PreferredRectifier;
                    }

                    _scalarComponent = value;
                    // Entity and index are cached so the getter can find the component again if
                    // the direct reference is cleared.
                    _scalarComponentSourceEntity = value?.DataEntity;
                    // A null value gives index -1, which turns off the lazy lookup in the getter.
                    _scalarComponentIndex = value?.Index ?? -1;
                }
            }
        }

        /// <summary>
        /// Gets the conf item
        /// </summary>
        public override object ConfigurationItem
        {
            get { return ScalarComponent; }
        }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public override Unit Unit
        {
            get
            {
                var quantity = ScalarComponent?.PhysicalQuantity;
                // The stored unit is kept but hidden while it belongs to another units group than
                // the component's quantity, so it shows again if a matching component is set.
                return (quantity == null || _unit == null || !_unit.UnitsGroup.Equals(quantity.UnitsGroup)) ? null : _unit;
            }
            set
            {
                _unit = value;
            }
        }

        /// <summary>
        /// Gets or sets the rectifier.
        /// </summary>
        /// <value>
        /// The rectifier.
        /// </value>
        public override Rectifier Rectifier
        {
            get
            {
                try
                {
                    // Like Unit, a stored rectifier that is not compatible reads as null without
                    // being cleared.
                    return (ScalarComponent == null || ScalarComponent.PreferredRectifier == null ||
                            !ScalarComponent.PreferredRectifier.CompatibleRectifiers.Contains(_rectifier))
                        ? null
                        : _rectifier;
                }
                catch (Exception)
                {
                    // Any exception while reading the component's rectifiers also reads as null.
                    return null;
                }
            }
            set {
                _rectifier = value;
            }
        }

        #region implementation IScalarComponentCommunicationInterfaceRegister

        /// <summary>
        /// Gets the confuration node.
        /// </summary>
        /// <value>
        /// The confuration node.
        /// </value>
        public IConfigurationNode ConfigurationNode
        {
            get { return CommunicationInterface; }
        }

        #endregion

        /// <summary>
        /// Gets the boolean entities.
        /// </summary>
        /// <value>
        /// The boolean entities.
        /// </value>
        public IEnumerable<IBooleanEntity> BooleanEntities
        {
            // Always returns an empty array; this register has no boolean entities.
            get { return new IBooleanEntity[0]; }
        }

        /// <summary>
        /// The DMS module that contains the static data entity referenced via the scalar component
        /// </summary>
        public override DmsModule ReferencedModule => (ScalarComponent == null) ? null : ScalarComponent.DataEntity.ProcessingBlock.Module;

        /// <summary>
        /// The range between maximal and minimal full display range
        /// </summary>
        public PhysicalValue DifferenceMaxMinFullDisplayRange
        {
            get
            {
                // Throws NullReferenceException when no scalar component is set.
                var difference = ScalarComponent.MaxFullDisplayValue - ScalarComponent.MinFullDisplayValue;
                // Returns null when there is no default unit or the difference cannot be converted
                // to it.
                return (ScalarComponent.DataEntity?.DefaultUnit != null && difference != null &&
                        difference.CanConvertValueTo(ScalarComponent.DataEntity.DefaultUnit))
                           ? difference.ConvertTo(ScalarComponent.DataEntity.DefaultUnit)
                           : null;
            }
        }

        /// <summary>
        /// The dead band value
        /// </summary>
        public PhysicalValue DeadBandValue
        {
            get
            {
                // With DefaultDeadBand on, the stored value is overwritten on every read, so
                // values set through the setter stay only while it is off.
                if (DefaultDeadBand || _deadBandValue == null)
                    _deadBandValue = GetDefaultDeadBandValue();

                return _deadBandValue;
            }
            set { _deadBandValue = value; }
        }

        /// <summary>
        /// Defines if we need to use the default dead band value for current scalar component
        /// </summary>
        public bool DefaultDeadBand { get; set; }

        /// <summary>
        /// Enable the timestamp feature which return an additional value
        /// </summary>
        public bool IsTimeStampEnable { get; set; }

        #region construction

        /// <summary>
        /// Creates an instance of <see cref="GooseScalarComponentRegister"/> class.
        /// </summary>
        public GooseScalarComponentRegister()
            : base()
        {
            // Only the parameterless constructor sets these; the id constructor used for loading
            // leaves both false until the persisted values come in.
            DefaultDeadBand = true;
            IsTimeStampEnable = false;
        }

        /// <summary>
        /// Creates an instance of <see cref="GooseScalarComponentRegister"/> class.
        /// </summary>
        /// <param name="id">The id to set</param>
        public GooseScalarComponentRegister(Guid id)
            : base(id)
        {
        }

        #endregion

        /// <summary>
        /// Removes the deleted referenced element and add parent to modifiedObjects.
        /// </summary>
        /// <param name="objToRemove">The element that was deleted.</param>
        /// <param name="modifiedObjects">The modified objects.</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Reacts only to deleting the owning data entity, not the component itself.
            if (ScalarComponent != null && Equals(objToRemove, ScalarComponent.DataEntity))
            {
                ScalarComponent = null;
                modifiedObjects.Add(this);
            }
        }

        /// <summary>
        /// Gets the boolean entities.
        /// </summary>
        /// <typeparam name="TBooleanEntity">The type of the boolean entity.</typeparam>
        /// <param name="list">The list.</param>
        /// <param name="filter">The filter.</param>
        public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity
        {
            // A null filter lets every entity of the requested type through.
            list.AddRange(BooleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));
        }

        /// <summary>
        /// Copies from.
        /// </summary>
        /// <param name="sourceNode">The source node.</param>
        /// <param name="cloneManager">The clone manager.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var source = sourceNode as GooseScalarComponentRegister;
            if (source != null && source.ScalarComponent != null)
            {
                // The clone must already be registered with the clone manager; the component is
                // matched by index, and First throws if the index is missing.
                var clone = cloneManager.GetClone<IDmsStaticDataEntity>(source.ScalarComponent.DataEntity);
                ScalarComponent = Enumerable.First(clone.ScalarComponents, s => s.Index == source.ScalarComponent.Index);
            }
        }

        /// <summary>
        /// Validates the node.
        /// </summary>
        /// <param name="results">The results.</param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Missing component is an error; IsActive is checked only after, to avoid a null
            // dereference.
            this.ValidateProperty(s => ScalarComponent, ValidationResultLevel.ActivationError,
                                  DmsValidationResultMessageProvider.ScalarComponentNotSet,
                                  new NotNullValidator<IDmsScalarComponentCommunicationInterfaceRegister, IDmsScalarComponent>(),
                                  results);

            if (ScalarComponent != null)
            {
                this.ValidateProperty(s => ScalarComponent.IsActive, ValidationResultLevel.ActivationError,
                                  DmsValidationResultMessageProvider.ScalarComponentFieldbusRegisterHasNotActiveScalarComponent,
                                  nameof(ScalarComponent),
                                  new ComparisonValidator<IDmsScalarComponentCommunicationInterfaceRegister, bool>(ComparisonOperator.Equal, true),
                                  results);
            }
        }


        #region private methods

        /// <summary>
        /// Gets the default dead band value depending on the scalar component dimension
        /// </summary>
        private PhysicalValue GetDefaultDeadBandValue()
        {
            if (CommunicationInterface != null)
            {
                // Needs the concrete ScalarComponent type; other IDmsScalarComponent
                // implementations get a null dead band.
                var component = ConfigurationItem as ScalarComponent;
                if (component != null && component.PhysicalQuantity != null)
                {
                    switch (component.Dimension)
                    {
                        case ScalarComponentDimension.Amplitude:
                            // Takes that percentage of the full display range, for example 5 % of
                            // 0–200 gives 10; null if the range is null.
                            return DifferenceMaxMinFullDisplayRange *
                                CommunicationInterface.DefaultDeltaPercentFdr.ConvertTo(SystemUnitsProvider.Units.Percent).Value / 100;

                        case ScalarComponentDimension.Frequency:
                            return CommunicationInterface.DefaultDeltaFrequency;

                        case ScalarComponentDimension.Phase:
                        case ScalarComponentDimension.Orientation:
                            // Degree and Ips use a fixed full turn of 360 degrees, so 5 % gives 18
                            // degrees.
                            return new PhysicalValue(360, SystemUnitsProvider.Units.Degree) *
                                CommunicationInterface.DefaultDeltaPercentFdr.ConvertTo(SystemUnitsProvider.Units.Percent).Value / 100;
                    }
                }
            }
            // Also reached for dimensions the switch does not list.
            return null;
        }

        #endregion
    }
}
