/*
 * Defines the abstract base for conditions that are evaluated against dictionaries of data items
 * and state items, and a data condition that compares one data item's amplitude with one or two
 * configured reference values. Evaluate finds the item by the entity's identifier, converts the
 * reference values once and caches them, then applies the operator and stores the outcome in
 * _lastEvaluatedResult. The base class gathers used entities by handing one list to internal
 * abstract overloads, so composite conditions can pass the same list down to their children.
 * Static persistence definitions describe the serialized properties, and the derived definition
 * names the base one as its parent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Conditions
{
    public abstract class LantariaCondition : ICloneable, IDefinedObject, IDefinitionCapableObject
    {
        /// <summary>
        /// Declares no properties of its own; derived definitions pass it as their last constructor
        /// argument.
        /// </summary>
        public static readonly PersistedElementDefinition<LantariaCondition> PersistanceDefinition = new PersistedElementDefinition<LantariaCondition>(ConditionTag.CONDITION_KEY, new IPropertyDefinition<LantariaCondition>[] { });

        /// <summary>
        /// Virtual so each subclass can return its own persistence definition through an override.
        /// </summary>
        public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Evaluates the condition.
        /// </summary>
        /// <param name="dataItems">The data items to take into account.</param>
        /// <param name="stateItems"> The state items to take into account.</param>
        /// <returns> Matching if condition is matching, NotMatching if not or Unknown if an error occured.</returns>
        public abstract LantariaConditionEvaluationResult Evaluate(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems,
            IDictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> stateItems);

        /// <summary>
        /// Allocates a new list and lets the internal overload fill it, so nested conditions all
        /// append to this one list.
        /// </summary>
        public IEnumerable<T> GetUsedDataEntities<T>()
            where T : class, IDataEntity
        {
            var list = new List<T>();
            GetUsedDataEntities(list);
            return list;
        }

        /// <summary>
        /// Implementations add to the list they are given rather than returning a new sequence.
        /// </summary>
        internal abstract void GetUsedDataEntities<T>(List<T> list)
            where T : class, IDataEntity;

        public IEnumerable<ILantariaStateEntity> GetUsedStateEntities()
        {
            var list = new List<ILantariaStateEntity>();
            GetUsedStateEntities(list);
            return list;
        }

        internal abstract void GetUsedStateEntities(List<ILantariaStateEntity> list);

        public abstract bool RemoveReference(ConfigurationNode objToRemove);

        public abstract bool IsWellConfigured();

        public abstract bool HasDeactivatedElements();

        public abstract LantariaCondition Clone(bool copyEntity);

        /// <summary>
        /// Uses copyEntity false, so a cloned data condition has a null Entity.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone(false);
        }
    }

    /// <summary>LantariaDataCondition implements the logic of data entity conditions</summary>
    public class LantariaDataCondition : LantariaCondition
    {
        /// <summary> Condition Operator used for XML serialization</summary>
        public enum ConditionOperator
        {
            Equals,
            NotEquals,
            GreaterThan,
            GreaterThanOrEqualsTo,
            LessThan,
            LessThanOrEqualsTo,
            /// <summary>
            /// IsBetween excludes both bounds, and IsNotBetween therefore matches exactly at a
            /// bound.
            /// </summary>
            IsBetween,
            IsNotBetween,
        }

        /// <summary>
        /// Persists the entity reference, the operator and both values; the factory lambda creates
        /// an empty instance that the loader then fills.
        /// </summary>
        public static readonly new PersistedElementDefinition<LantariaDataCondition> PersistanceDefinition = new PersistedElementDefinition<LantariaDataCondition>(ConditionTag.DATA_CONDITION_KEY, new IPropertyDefinition<LantariaDataCondition>[]
            {
                new ObjectDefinition<LantariaDataCondition, IStaticDataEntity>(
                    ConditionTag.DATA_CONDITION_SOURCE_TAG, dc => dc.Entity, (dc, v) => dc.Entity = v),
                new ObjectDefinition<LantariaDataCondition, ConditionOperator>(ConditionTag.DATA_CONDITION_OPERATOR_TAG, dc => dc.Operator, (dc, v) => dc.Operator = v, true),
                new ObjectDefinition<LantariaDataCondition, PhysicalValue>(ConditionTag.DATA_CONDITION_VALUE_1_TAG, dc => dc.Value1, (dc, v) => dc.Value1 = v, true),
                new ObjectDefinition<LantariaDataCondition, PhysicalValue>(ConditionTag.DATA_CONDITION_VALUE_2_TAG, dc => dc.Value2, (dc, v) => dc.Value2 = v, true),
            }, () => new LantariaDataCondition(), LantariaCondition.PersistanceDefinition);

        /// <summary>
        /// Returns the derived definition, which the `new` static field hides from the base one.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #region PublicProperties

        public IStaticDataEntity Entity { get; set; }              // entity of the measurement 
        public ConditionOperator Operator { get; set; }
        public PhysicalValue Value1 { get; set; }
        public PhysicalValue Value2 { get; set; }

        /// <summary>
        /// When the data item is missing, Evaluate leaves this unchanged and returns the previous
        /// result, which starts as Unknown.
        /// </summary>
        private LantariaConditionEvaluationResult _lastEvaluatedResult = LantariaConditionEvaluationResult.Unknown;


        #endregion

        public override LantariaConditionEvaluationResult Evaluate(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems,
            IDictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> stateItems)
        {
            try
            {
                // A deactivated entity forces NotMatching before any lookup and also overwrites
                // the stored last result.
                if (HasDeactivatedElements())
                {
                    _lastEvaluatedResult = LantariaConditionEvaluationResult.NotMatching;
                    return _lastEvaluatedResult;
                }

                ILantariaDataItem dataItem;
                // If the item is absent or null, nothing is evaluated and the previously stored
                // result is returned.
                if (dataItems.TryGetValue(Entity.Identifier, out dataItem) && dataItem != null)
                {
                    // The flag is never reset in this class, so later assignments to Value1,
                    // Value2 or Operator do not change the cached references; Clone copies both
                    // the flag and the cached values.
                    if (!_areReferenceValuesCalculated)
                    {
                        // Value1 is converted through ConvertToReference before it is compared
                        // with the item's amplitude.
                        _referenceValue = Value1.ConvertToReference().Value;

                        if (Operator == ConditionOperator.IsBetween ||
                            Operator == ConditionOperator.IsNotBetween)
                        {
                            float value2 = Value2.ConvertToReference().Value;
                            // Min and Max make the order of the two values irrelevant: Value1 10
                            // and Value2 5 give min 5 and max 10.
                            _referenceMax = Math.Max(_referenceValue, value2);
                            _referenceMin = Math.Min(_referenceValue, value2);
                        }
                        _areReferenceValuesCalculated = true;
                    }

                    // The amplitude is read fresh on every call; only the reference values are
                    // cached.
                    float lastRawValue = dataItem.GetAmplitude();
                   
                    switch (Operator)
                    {
                        case ConditionOperator.Equals:
                            // AlmostEquals is used instead of == so that float rounding does not
                            // break equality.
                            _lastEvaluatedResult = lastRawValue.AlmostEquals(_referenceValue) ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.NotMatching;
                            break;
                        case ConditionOperator.NotEquals:
                            _lastEvaluatedResult = lastRawValue.AlmostEquals(_referenceValue) ? LantariaConditionEvaluationResult.NotMatching : LantariaConditionEvaluationResult.Matching;
                            break;
                        case ConditionOperator.GreaterThan:
                            _lastEvaluatedResult = lastRawValue > _referenceValue ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.NotMatching;
                            break;
                        case ConditionOperator.GreaterThanOrEqualsTo:
                            // Combines a strict comparison with AlmostEquals, so an amplitude just
                            // below the reference within tolerance still matches.
                            _lastEvaluatedResult = (lastRawValue > _referenceValue ||
                                                    lastRawValue.AlmostEquals(_referenceValue)) ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.NotMatching;
                            break;
                        case ConditionOperator.LessThan:
                            _lastEvaluatedResult = lastRawValue < _referenceValue ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.NotMatching;
                            break;
                        case ConditionOperator.LessThanOrEqualsTo:
                            _lastEvaluatedResult = (lastRawValue < _referenceValue ||
                                                    lastRawValue.AlmostEquals(_referenceValue)) ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.NotMatching;
                            break;
                        case ConditionOperator.IsBetween:
                            // The bounds are strict: with min 5 and max 10, an amplitude of 7
                            // matches, but 5 or 10 does not.
                            _lastEvaluatedResult = lastRawValue < _referenceMax && lastRawValue > _referenceMin ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.NotMatching;
                            break;
                        case ConditionOperator.IsNotBetween:
                            // The exact negation of IsBetween: with min 5 and max 10, an amplitude
                            // of 10 matches.
                            _lastEvaluatedResult = lastRawValue < _referenceMax && lastRawValue > _referenceMin ? LantariaConditionEvaluationResult.NotMatching : LantariaConditionEvaluationResult.Matching;

                            break;
                        default:
                            // An operator value outside the enum throws here; the catch below
                            // turns this into Unknown.
                            throw new NotSupportedException();
                    }
                }
            }    
            catch (NotSupportedException)
            {
                // Mathematical exception or invalid configuration ?
                _lastEvaluatedResult = LantariaConditionEvaluationResult.Unknown;
            }

            // Returns either the newly computed result or the one stored by an earlier call.
            return _lastEvaluatedResult;
        }

        /// <summary>
        /// Entity is compared by reference and the values with ==; Value2 counts only for the two
        /// between operators.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as LantariaDataCondition;
            if (other == null)
            {
                return false;
            }

            // don else-fast conditioned here, although this would be a lot faster for comparing
            // because that way, we loose symmetry - something that not everybody expects and which we rather avoid
            return (Operator == other.Operator &&
                   ReferenceEquals(Entity, other.Entity) &&
                   Value1 == other.Value1 &&
                  (
                   (Operator != ConditionOperator.IsBetween && Operator != ConditionOperator.IsNotBetween) ||
                   other.Value2 == Value2
                  )
                  );
        }

        /// <summary>
        /// Mirrors Equals by mixing in Value2 only for the between operators, so conditions that
        /// are equal get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = Operator.GetHashCode();
            if (Entity != null)
            {
                hash ^= Entity.GetHashCode();
            }
            if (Value1 != null)
            {
                hash ^= Value1.GetHashCode();
            }
            if (Operator == ConditionOperator.IsBetween || Operator == ConditionOperator.IsNotBetween)
            {
                if (Value2 != null)
                {
                    hash ^= Value2.GetHashCode();
                }
            }
            return hash;
        }

        /// <summary>
        /// Only the exact same instance is cleared; returning true tells the caller that a
        /// reference was removed.
        /// </summary>
        public override bool RemoveReference(ConfigurationNode objToRemove)
        {
            IStaticDataEntity dataEntity = objToRemove as IStaticDataEntity;
            if (dataEntity != null && Entity != null && ReferenceEquals(Entity, objToRemove))
            {
                Entity = null;
                return true; 
            }
            return false;
        }

        /// <summary>
        /// The between operators also require Value2; an unknown operator throws, and this method
        /// does not catch it.
        /// </summary>
        public override bool IsWellConfigured()
        {
            switch (Operator)
            {
                case ConditionOperator.Equals:
                case ConditionOperator.NotEquals:
                case ConditionOperator.GreaterThan:
                case ConditionOperator.GreaterThanOrEqualsTo:
                case ConditionOperator.LessThan:
                case ConditionOperator.LessThanOrEqualsTo:
                    return (Entity != null && Value1 != null);
                case ConditionOperator.IsBetween:
                case ConditionOperator.IsNotBetween:
                    return (Entity != null && Value1 != null && Value2 != null);                    
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A null Entity counts as not deactivated, so an unconfigured condition is not forced to
        /// NotMatching.
        /// </summary>
        public override bool HasDeactivatedElements()
        {
            return Entity != null && !Entity.IsActive;
        }

        /// <summary>
        /// Copies the cached reference values and the flag, so the clone does not recompute them;
        /// Entity is set only when copyEntity is true.
        /// </summary>
        public override LantariaCondition Clone(bool copyEntity)
        {
            var clonedDataCondition = new LantariaDataCondition
            { 
                _readEntityId = _readEntityId,
                _areReferenceValuesCalculated = _areReferenceValuesCalculated,
                _referenceValue = _referenceValue,
                _referenceMin = _referenceMin,
                _referenceMax = _referenceMax,
                Operator = Operator,
                Value1 = Value1,
                Value2 = Value2
            };

            if (copyEntity)
            {
                clonedDataCondition.Entity = Entity;
            }
            return clonedDataCondition;
        }

        /// <summary>
        /// The `as T` cast filters by the requested entity type; inactive entities are skipped, and
        /// Contains keeps an entity shared by several conditions from being listed twice.
        /// </summary>
        internal override void GetUsedDataEntities<T>(List<T> list)
        {
            var typedEntity = Entity as T;

            if (typedEntity != null && typedEntity.IsActive && 
                !list.Contains(typedEntity))
            { 
                list.Add(typedEntity);
            }
        }

        /// <summary>
        /// A data condition uses no state entities, so the list is left unchanged.
        /// </summary>
        internal override void GetUsedStateEntities(List<ILantariaStateEntity> list)
        {
        }

        private int? _readEntityId;
        /// <summary>
        /// These four fields hold the cached results of the first conversion in Evaluate and are
        /// copied by Clone.
        /// </summary>
        private bool _areReferenceValuesCalculated;
        private float _referenceValue;
        private float _referenceMax;
        private float _referenceMin;
    }
}
