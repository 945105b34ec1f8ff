/*
 * Represents a condition that matches when a state entity's current state value is, or is not, in
 * a configured set of state values. Evaluate looks up the entity's state item, tests membership in
 * the value list and caches the outcome, so an entity without a current item keeps the previous
 * result. An optional filter, fixed at construction, narrows which entities are offered and
 * decides the configuration views. Only entities that can trigger data logging are accepted. The
 * static constructor registers entity, operator and value collection for persistence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Conditions
{
    public class LantariaStateCondition : LantariaCondition
    {
        /// <summary>
        /// Null when no entity is chosen; the Entity setter rejects non-null entities that cannot
        /// trigger data logging.
        /// </summary>
        private ILantariaStateEntity _stateEntity = null;
        /// <summary>
        /// Set only by the constructor; null means no narrowing beyond the data-logging check.
        /// </summary>
        private readonly ILantariaStateEntityFilter _stateEntityFilter = null;
        #region Persistence

        public static readonly PersistedElementDefinition<LantariaStateCondition> PersistanceDefinition;

        /// <summary>
        /// The getter yields an empty array when the list is null; the setter replaces the whole
        /// list with values looked up by id through LantariaStateValueManager, keeping the given
        /// order.
        /// </summary>
        private Guid[] StateValueIds
        {
            get
            {
                var ids = _stateValues?.Select(v => v.Id).ToArray();
                return ids ?? new Guid[0];
            }
            set
            {
                var v = new List<ILantariaStateValue>(value.Length);

                foreach (var guid in value)
                {
                    v.Add(LantariaStateValueManager.Get(guid));
                }

                _stateValues = v;
            }
        }
        #endregion

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public ILantariaStateEntity Entity
        {
            get { return _stateEntity; }
            set {
                // Null is allowed so references can be cleared, as RemoveReference does; any other
                // entity must support data logging or NotSupportedException is thrown before the
                // field changes.
                if (value != null && !value.CanTriggerDataLogging)
                {
                    throw new NotSupportedException(HiddenStringDecryption.DecryptString("rPHh8NAO/XqRMJe4XYjEbU8L+osMDHeNLtKNY76HzbA="));
                }

                _stateEntity = value;
            }
        }

        public ConditionOperator Operator { get; set; }

        /// <summary>
        /// Exposes the live list, so the persistence collection definition adds and removes values
        /// directly on it.
        /// </summary>
        public ICollection< ILantariaStateValue> Values { get { return _stateValues; } }

        public LantariaStateCondition()
            :this(null)
        {
        }
        /// <summary>
        /// Starts as Unknown and is overwritten only when evaluation sees deactivated elements or
        /// finds a state item.
        /// </summary>
        LantariaConditionEvaluationResult _lastEvaluatedResult = LantariaConditionEvaluationResult.Unknown;

        public LantariaStateCondition(ILantariaStateEntityFilter stateEntityFilter)
        {
            _stateEntityFilter = stateEntityFilter;
        }

        private List<ILantariaStateValue> _stateValues = new List<ILantariaStateValue>();

        public override LantariaConditionEvaluationResult Evaluate(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems, IDictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> stateItems)
        {
            // A deactivated entity yields NotMatching regardless of operator or values.
            if (HasDeactivatedElements())
            {
                _lastEvaluatedResult = LantariaConditionEvaluationResult.NotMatching;
                return _lastEvaluatedResult;
            }

            ILantariaStateItem stateItem;
            // When no item or a null item is found for the entity's identifier, the cached result
            // is returned unchanged, for example Unknown on the first call.
            if(stateItems.TryGetValue(Entity.Identifier, out stateItem) && stateItem != null)
            {
                // Example: values {A, B} and current value B give Matching for IsIn and
                // NotMatching for IsNotIn; current value C reverses both.
                bool hasMatched = _stateValues.Contains(stateItem.StateValue);
                switch(Operator)
                {
                    case ConditionOperator.IsIn:
                        _lastEvaluatedResult = hasMatched ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.NotMatching;
                        break;

                    case ConditionOperator.IsNotIn:
                        _lastEvaluatedResult = hasMatched ? LantariaConditionEvaluationResult.NotMatching : LantariaConditionEvaluationResult.Matching;
                        break;

                    default:
                        // Any enum value other than the two declared operators raises
                        // NotSupportedException.
                        throw new NotSupportedException();
                }
            }

            return _lastEvaluatedResult;
        }

        public override bool Equals(object obj)
        {
            var rhs = obj as LantariaStateCondition;

            // Equality needs the same operator, the very same entity instance and state value
            // lists equal element by element in order, so {A, B} and {B, A} differ.
            if (rhs != null)
            {
                var other = rhs;

                // operator
                if (Operator != other.Operator)
                {
                    return false;
                }

                // entity
                if (!ReferenceEquals(Entity, other.Entity))
                {
                    return false;
                }

                // state values
                if (_stateValues.Count != other._stateValues.Count)
                {
                    return false;
                }

                for (int i = 0; i <_stateValues.Count; i++)
                {
                    if(!_stateValues[i].Equals(other._stateValues[i]))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // XOR ignores order, so conditions that Equals accepts, which also requires equal
            // order, get the same hash.
            int code = Operator.GetHashCode();
            if(Entity != null)
            {
                code = code ^ Entity.GetHashCode();
            }

            foreach (var stateValue in _stateValues)
            {
                code = code ^ stateValue.GetHashCode();
            }

            return code;
        }

        public override bool RemoveReference(ConfigurationNode objToRemove)
        {
            // The entity is cleared when it is itself being removed or when a removed point lists
            // it among its state entities; true reports that a reference was dropped.
            if (objToRemove is ILantariaStateEntity && Entity != null && ReferenceEquals(Entity, objToRemove))
            {
                Entity = null;
                return true;
            }

            if (objToRemove is IPoint && objToRemove.GetStateEntities().Contains(Entity))
            {
                Entity = null;
                return true;
            }

            return false;
        }

        public override bool IsWellConfigured()
        {
            // An entity and at least one state value are required; the operator needs no check.
            return Entity != null && _stateValues.Count > 0;
        }

        public override bool HasDeactivatedElements()
        {
            return Entity != null && Entity.IsActive == false;
        }

        public override LantariaCondition Clone(bool copyEntity)
        {
            // Built with the parameterless constructor, so the clone has no state entity filter;
            // its list is new but holds the same value objects.
            var clone = new LantariaStateCondition();
            {
                clone.Operator = this.Operator;

                if (copyEntity)
                {
                    // Assigning through the setter re-applies the data-logging check.
                    clone.Entity = this.Entity;
                }

                clone._stateValues.Clear();
                clone._stateValues.AddRange(this._stateValues);
            }
            return clone;
        }

        public IEnumerable<ILantariaStateEntity> FilterStateEntities
            (IEnumerable<ILantariaStateEntity> stateEntities)
        {

            // The optional filter runs first, then entities that cannot trigger data logging are
            // dropped, and the result is materialized into a list.
            var list = _stateEntityFilter == null
                ? stateEntities
                : _stateEntityFilter.Filter(stateEntities);

            return list.Where(e => e.CanTriggerDataLogging).ToList();
        }

        public ConfigurationView[] GetConfigurationViews(IEnumerable<ILantariaStateEntity> stateEntities)
        {
            // Filter views take precedence; otherwise a machine-state entity shows only Machinery,
            // and any other entity or none shows Hardware and Machinery.
            if (_stateEntityFilter != null)
                return _stateEntityFilter.Views;

            if (Entity != null)
            {
                if (Entity is IMachineState)
                    return new[] {ConfigurationView.Machinery};
                return new[] {ConfigurationView.Hardware, ConfigurationView.Machinery};
            }
            return new[] {ConfigurationView.Hardware, ConfigurationView.Machinery};
        }

        internal override void GetUsedDataEntities<T>(List<T> list)
        { }

        internal override void GetUsedStateEntities(List<ILantariaStateEntity> list)
        {
            // Only an active entity is reported, and only once even when several conditions share
            // it.
            if (Entity != null && Entity.IsActive && !list.Contains(Entity))
            {
                list.Add(Entity);
            }
        }

        #region Enum.

        public enum ConditionOperator
        {
            IsIn,
            IsNotIn
        }

        #endregion

        /// <summary>
        /// Entity and Operator are persisted as single objects, the state values as a collection
        /// whose add and remove callbacks act on Values; the factory uses the parameterless
        /// constructor and LantariaCondition's definition supplies inherited properties.
        /// </summary>
        static LantariaStateCondition()
        {

            var persistenceId = HiddenStringDecryption.DecryptString("SjP+uLIL6Xmm6nV0RqPMaQ==");
            var definitions = new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<LantariaStateCondition>[]
            {
                new ObjectDefinition<LantariaStateCondition, ILantariaStateEntity>
                    (HiddenStringDecryption.DecryptString("0rYP8GbUHUHWsxrZaNHq+w=="),
                     (condition) => condition.Entity,
                     (condition, entity) => condition.Entity = entity,
                     false),
                new ObjectDefinition<LantariaStateCondition, ConditionOperator>
                    (HiddenStringDecryption.DecryptString("oqEVWjAdLCQeW+mcwGQ3nA=="),
                     (condition) => condition.Operator,
                     (condition, conditionOperator) => condition.Operator = conditionOperator,
                     false),
                new CollectionDefinition<LantariaStateCondition, ILantariaStateValue>
                        (HiddenStringDecryption.DecryptString("Wq0y5KFsY1ljq+ezkKpJmQ=="),
                         (condition) => condition.Values,
                         (condition, value) => condition.Values.Add(value),
                         (o, v) => o.Values.Remove(v),
                         true)
            };

            PersistanceDefinition = new PersistedElementDefinition<LantariaStateCondition>
                (persistenceId,
                 definitions,
                 () => new LantariaStateCondition(),
                 LantariaCondition.PersistanceDefinition);
        }
    }
}
