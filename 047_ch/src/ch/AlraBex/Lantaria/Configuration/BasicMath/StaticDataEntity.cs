/*
 * Defines the abstract base for data entities that are computed from a math expression inside a
 * processing block. Each entity reaches its processing block through the ProcessingBlock value,
 * which supplies its parent, point and update rate, and whose entity list numbers the automatic
 * user id. Display range bounds are resolved through GetMatchingPhysicalValue, with a fallback
 * built from the output quantity's default unit. Validation checks that the name is unique among
 * siblings, that the quantity and display bounds are set, that max is above min, and that the
 * expression compiles with the entity's variable names. A static persistence definition maps each
 * persisted property to a fixed id and chains to the DataEntity definition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.BasicMath.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath
{
    public abstract class StaticDataEntity : DataEntity, IStaticDataEntity
    {

        #region Field Members

        protected const string USER_ID_PREFIX = "VAR";
        /// <summary>
        /// Null means no custom id, so CustomUserId falls back to AutoUserId.
        /// </summary>
        private string _customUserId;
        /// <summary>
        /// Raw stored bounds, possibly null; the persistence definition reads and writes these
        /// fields directly, so a resolved default is never saved.
        /// </summary>
        private PhysicalValue _maxFullDisplayValue;
        private PhysicalValue _minFullDisplayValue;

        #endregion

        #region Properties

        public abstract IEnumerable<IScalarComponent> ScalarComponents { get; }
        
        /// <summary>
        /// Returns the static definition of this class; derived classes such as VectorVariable
        /// override it with their own.
        /// </summary>
        public override IElementDefinition ElementDefinition {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Read through GetValue under the key "ProcessingBlock"; the attribute links it to the
        /// Parent property.
        /// </summary>
        [DependsOnProperty("Parent")]
        public ProcessingBlock ProcessingBlock {
            get { return GetValue<ProcessingBlock>("ProcessingBlock"); }
        }

        /// <summary>
        /// Exposes the settable OutputPhysicalQuantity as the quantity that the base class sees.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity {
            get { return OutputPhysicalQuantity; }
        }

        public PhysicalQuantity OutputPhysicalQuantity { get; set; }

        /// <summary>
        /// Measured values should be rectified as configured.
        /// </summary>
        /// <remarks></remarks>
        /// <value>
        /// The rectifier.
        /// </value>
        public Rectifier Rectifier { get; set; }

        public override Rectifier MeasuredDataRectifier { get { return this.Rectifier; } }

        /// <summary>
        /// The getter passes the stored value and the output quantity to GetMatchingPhysicalValue;
        /// the fallback delegate ignores its quantity argument and builds 1 in the default unit.
        /// The setter stores the raw value.
        /// </summary>
        public PhysicalValue MaxFullDisplayValue {
            get {
                return this.GetMatchingPhysicalValue(_maxFullDisplayValue, OutputPhysicalQuantity,
                    q => GetDefaultMaxFullDisplayValue());
            }
            set {
                _maxFullDisplayValue = value;
            }
        }

        /// <summary>
        /// Same pattern as MaxFullDisplayValue, with a fallback of 0 in the default unit.
        /// </summary>
        public PhysicalValue MinFullDisplayValue {
            get {
                return this.GetMatchingPhysicalValue(_minFullDisplayValue, OutputPhysicalQuantity,
                    q => GetDefaultMinFullDisplayValue());
            }
            set {
                _minFullDisplayValue = value;
            }
        }

        /// <summary>
        /// Gets the automatic user identifier.
        /// </summary>
        /// <value>
        /// The automatic user identifier.
        /// </value>
        public string AutoUserId {
            // Numbers this entity by its position among the block's entities sorted by SortIndex,
            // padded to two digits: the third entity gives "Var03" and the hundredth "Var100".
            // Without a block the result is "Var"; an entity missing from the list gets IndexOf -1
            // and becomes "Var00".
            get {
                var strb = new StringBuilder("Var");
                if (this.ProcessingBlock != null) {
                    // GetEntities fills this Guid-keyed dictionary; OrderBy is stable, so entities
                    // with equal SortIndex keep the dictionary's enumeration order.
                    var rs = new Dictionary<Guid, StaticDataEntity>();
                    this.ProcessingBlock.GetEntities(rs);
                    var ss = rs.Values.OrderBy(e => e.SortIndex).ToList();
                    var index = ss.IndexOf(this) + 1;
                    strb.Append(index.ToString("00"));
                }
                return strb.ToString();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use automatic user identifier].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use automatic user identifier]; otherwise, <c>false</c>.
        /// </value>
        [DefaultValue(true)]
        public bool UseAutoUserId { get; set; } = true;

        /// <summary>
        /// Gets or sets the custom user identifier.
        /// </summary>
        /// <value>
        /// The custom user identifier.
        /// </value>
        public string CustomUserId {
            // Falls back to the computed AutoUserId without looking at UseAutoUserId. Persistence
            // reads this property, so an entity saved without a custom id writes its current auto
            // id, and after loading that text is held as a custom id.
            get { return _customUserId ?? AutoUserId; }
            set { _customUserId = value; }
        }


        /// <summary>
        /// Sort key that AutoUserId uses to number the entities of a block.
        /// </summary>
        public int SortIndex { get; set; }

        /// <summary>
        /// The mathematical expression to calculate the value of the current entity.
        /// </summary>
        public string MathExpression { get; set; }

        /// <summary>
        /// MathExpression must be non-null here, or Trim throws.
        /// </summary>
        public string TrimmedMathExpression {
            get { return MathExpression.Trim(); }
        }

        public override IPoint Point {
            get { return ProcessingBlock; }
        }

        /// <summary>
        /// Needs a ProcessingBlock; with none this throws a NullReferenceException.
        /// </summary>
        public override TimeSpan UpdateRate {
            get {
                return ProcessingBlock.UpdateRate;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only this constructor adds the alarm state entity; the Guid constructor does not call
        /// CreateStateEntities.
        /// </summary>
        protected StaticDataEntity()
        {
            CreateStateEntities();
        }

        protected StaticDataEntity(Guid id)
            : base(id) {
            
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs the base copy first, then copies the fields of a StaticDataEntity source. The
        /// display bounds are cloned so that the source and the copy do not share them. The raw
        /// _customUserId is copied, so a copy with no custom id keeps computing its own auto id.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var sourceVar = sourceNode as StaticDataEntity;
            if (sourceVar != null)
            {
                OutputPhysicalQuantity = sourceVar.OutputPhysicalQuantity;
                Rectifier = sourceVar.Rectifier;
                UseAutoUserId = sourceVar.UseAutoUserId;
                _customUserId = sourceVar._customUserId;
                SortIndex = sourceVar.SortIndex;
                _maxFullDisplayValue = sourceVar._maxFullDisplayValue == null ? null : sourceVar._maxFullDisplayValue.Clone();
                _minFullDisplayValue = sourceVar._minFullDisplayValue == null ? null : sourceVar._minFullDisplayValue.Clone();

                MathExpression = sourceVar.MathExpression;
            }

        }

        /// <summary>
        /// The cast goes through object so that the generic T can be converted; a T that
        /// ProcessingBlock does not fit throws InvalidCastException.
        /// </summary>
        protected override T GetProcessingBlock<T>()
        {
            return (T)(object)ProcessingBlock;
        }

        /// <summary>
        /// Returns the speed reference shared by every IDataEntity source, or null if they
        /// disagree. For example, sources A→R and B→R give R, while A→R and B→S give null; with no
        /// sources the result is null. Equals(object, object) treats two null references as equal.
        /// </summary>
        protected override IScalarDataEntity GetSpeedReference() {
            IScalarDataEntity s0 = null;
            var sources = this.SourceEntities.OfType<IDataEntity>().ToArray();
            for (int i = 0; i < sources.Length; i++) {
                if (i == 0) {
                    s0 = sources[i].SpeedReference;
                    continue;
                }
                if (!Equals(s0, sources[i].SpeedReference))
                    return null;
            }
            return s0;
        }

        /// <summary>
        /// Needs OutputPhysicalQuantity to be non-null, because its default unit is read here.
        /// </summary>
        protected virtual PhysicalValue GetDefaultMaxFullDisplayValue() {
            return new PhysicalValue(1, OutputPhysicalQuantity.DefaultUnit, true);
        }

        protected virtual PhysicalValue GetDefaultMinFullDisplayValue() {
            return new PhysicalValue(0, OutputPhysicalQuantity.DefaultUnit, true);
        }

        #endregion

        #region IConfigurationNode Members

        /// <summary>
        /// Adds the processing block only when one is set, so an entity without a block reports no
        /// parents.
        /// </summary>
        protected override void GetParents(List<IConfigurationNode> parents) {
            if (ProcessingBlock != null) {
                parents.Add(ProcessingBlock);
            }
        }

        /// <summary>
        /// This configuration node's direct parent.
        /// </summary>
        /// <param name="view"><see cref="ConfigurationView"/> used to determine parent.</param>
        /// <returns></returns>
        public override IConfigurationNode GetParent(ConfigurationView view) {
            // In the Machinery view the base parent is returned; in every other view the result is
            // the ProcessingBlock, which may be null.
            if (view.Equals(ConfigurationView.Machinery)) {
                //Machinery view discard the processing blocks, so we return output's parent
                return base.GetParent(view);
            }

            return ProcessingBlock;
        }

        #endregion

        #region ILantariaEntity Members

        /// <summary>
        /// Gets a collection of alarm source entities of this instance.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            // Each call builds a new list that holds only this entity.
            return new List<ILantariaEntity>() { this };
        }

        /// <summary>
        /// Gets a collection of alarms on this instance.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IAlarm> GetSourceAlarms() {
            return Alarms;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Runs the base checks first. A duplicate name among the block's other active entities is
        /// an ActivationError, and every later check is a Warning. The uniqueness lambda reads
        /// ProcessingBlock.Entities, so it needs a block.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            ConfigurationValidable.ValidateProperty(this, e => e.Name, ValidationResultLevel.ActivationError, ValidationResultMessageProvider.StaticDataEntityDuplicatedName, PersistedElementPropertyNames.Name,
                new UniqueValidator<StaticDataEntity, string>(e => e.ProcessingBlock.Entities.Where(ce => ce != this), ce => ce.IsActive), results);

            ConfigurationValidable.ValidateProperty(this, e => e.OutputPhysicalQuantity, ValidationResultLevel.Warning, "OutputPhysicalQuantity", Singleton<NotNullValidator<StaticDataEntity, PhysicalQuantity>>.Instance, results);
            ConfigurationValidable.ValidateProperty(this, e => e.MinFullDisplayValue, ValidationResultLevel.Warning, "MinFullDisplayValue", Singleton<NotNullValidator<StaticDataEntity, PhysicalValue>>.Instance, results);
            ConfigurationValidable.ValidateProperty(this, e => e.MaxFullDisplayValue, ValidationResultLevel.Warning, "MaxFullDisplayValue", Singleton<NotNullValidator<StaticDataEntity, PhysicalValue>>.Instance, results);
            // Requires MaxFullDisplayValue to be strictly greater than MinFullDisplayValue; equal
            // bounds fail.
            ConfigurationValidable.ValidateProperty(this, e => e.MaxFullDisplayValue, ValidationResultLevel.Warning, "MaxFullDisplayValue",
                new ComparisonWithValidator<StaticDataEntity, PhysicalValue>(ComparisonOperator.Greater, e => e.MinFullDisplayValue, "MinFullDisplayValue"), results);

            // The expression is compiled with the names from GetVariableNames defined as
            // variables; see ExpressionValidator.
            ConfigurationValidable.ValidateProperty(this, e => e.MathExpression, ValidationResultLevel.Warning, "MathExpression",
                new ExpressionValidator<StaticDataEntity>(e => e.GetVariableNames()), results);
        }

        #endregion

        #region Alarms

        /// <summary>
        /// Adds one LantariaAlarmStateEntity, which gives the entity its alarm state.
        /// </summary>
        private void CreateStateEntities() {
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        #endregion

        #region Persistance

        /// <summary>
        /// Names that the math expression may reference; ExpressionValidator defines each of them
        /// before compiling.
        /// </summary>
        protected abstract IEnumerable<string> GetVariableNames();

        public static readonly PersistedElementDefinition<StaticDataEntity> PersistanceDefinition;

        /// <summary>
        /// Builds the definition once per type. Each persisted property gets a fixed id, and every
        /// property uses validateForNull. The display bounds go through their backing fields, while
        /// CustomUserId goes through the property, which substitutes the auto id.
        /// </summary>
        static StaticDataEntity()
        {
            const string typeId = @"BA2C4BA8-F44E-4b08-89F4-B178AF0E8B08";//StaticDataEntity
            var propertyDefs = new IPropertyDefinition<StaticDataEntity>[] {
                new ObjectDefinition<StaticDataEntity, PhysicalQuantity>(@"D0F52000-02F9-4df7-8DB5-A3EE9120A751",//OutputPhysicalQuantity
                    entity => entity.OutputPhysicalQuantity,
                    (entity, v) => { entity.OutputPhysicalQuantity = v; },
                    validateForNull: true),
                new ObjectDefinition<StaticDataEntity, Rectifier>(@"EC30CD2B-77F2-4451-B61D-F4B8F88BF8C2",//Rectifier
                    entity => entity.Rectifier,
                    (entity, v) => { entity.Rectifier = v; },
                    validateForNull: true),
                new ObjectDefinition<StaticDataEntity, PhysicalValue>(@"9758DC8E-1AF7-47da-8BE7-E62E083D8C92",//MaxFullDisplayValue
                    entity => entity._maxFullDisplayValue,
                    (entity, v) => { entity._maxFullDisplayValue = v; },
                    validateForNull: true),
                new ObjectDefinition<StaticDataEntity, PhysicalValue>(@"C2932666-FA8D-4e90-A7A0-6BA41C15AB65",//MinFullDisplayValue
                    entity => entity._minFullDisplayValue,
                    (entity, v) => { entity._minFullDisplayValue = v; },
                    validateForNull: true),
               new ObjectDefinition<StaticDataEntity, bool>(@"C1CFD5EA-1C95-44c6-A068-99C4E4189CCFF",//UseAutoUserId
                    entity => entity.UseAutoUserId,
                    (entity, v) => { entity.UseAutoUserId = v; },
                    validateForNull: true),
               new ObjectDefinition<StaticDataEntity, string>(@"F2A00DE9-E37A-44f0-9B65-FC1B236AF919",//CustomUserId
                    entity => entity.CustomUserId,
                    (entity, v) => { entity.CustomUserId = v; },
                    validateForNull: true),
                new ObjectDefinition<StaticDataEntity, int>(@"35CF6BF9-07C8-4F04-B524-8178AC1E2F35",//SortIndex
                    entity => entity.SortIndex,
                    (entity, v) => { entity.SortIndex = v; },
                    validateForNull: true),
                new ObjectDefinition<StaticDataEntity, string>(@"32048BD4-DF19-49b0-A4E9-C1934EE30579",//MathExpression
                    entity => entity.MathExpression,
                    (entity, v) => { entity.MathExpression = v; },
                    validateForNull: true),
            };
            // No creation delegate is passed here; the class is abstract, and the definition
            // chains to DataEntity.PersistanceDefinition.
            PersistanceDefinition = new PersistedElementDefinition<StaticDataEntity>(typeId, propertyDefs, DataEntity.PersistanceDefinition);
        }

        #endregion

    }
}
