using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Conditions
{
    /// <summary>
    /// Implementation of a condition group
    /// This supports nested subconditions logically ANDed, ORed or NANDed.
    /// </summary>
    public class LantariaGroupCondition : LantariaCondition
    {
        #region Fields
        private readonly List<LantariaCondition> m_children;

        #endregion


        #region PublicProperties


        /// <summary> Condition Operator used for XML serialization</summary>
        public enum ConditionOperator
        {
            And,
            Or,
            Nand,
            Nor,
            Xor,
            NXor,
        }

        /// <summary>
        /// The logical operator combining the subconditions.
        /// </summary>
        public ConditionOperator Operator { get; set; }

        /// <summary>
        /// All the subconditions this group contains.
        /// </summary>
        public ICollection<LantariaCondition> Children
        {
            get
            {
                return m_children;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaGroupCondition"/> class.
        /// </summary>
        public LantariaGroupCondition()
        {
            m_children = new List<LantariaCondition>();
        }

        #region Methods

        /// <summary>
        /// Evaluates the condition.
        /// </summary>
        /// <param name="dataItems">The data items to take into account.</param>
        /// <param name="stateItems"> The state items to take into account.</param>
        /// <returns> Matching if condition is matching, NotMatching if not or Unknown if an error occured.</returns>
        public override LantariaConditionEvaluationResult Evaluate(IDictionary<ILantariaDataEntityIdentifier, ILantariaDataItem> dataItems,
            IDictionary<ILantariaStateEntityIdentifier, ILantariaStateItem> stateItems)
        {
            int nbMatching = 0;
            bool somethingUnknown = false;

            // Children are evaluated lazily, one at a time. An early return in the switch
            // therefore leaves the remaining children unevaluated, and their cached last results
            // are not updated.
            foreach (LantariaConditionEvaluationResult childCondition in m_children.Select(childCondition => childCondition.Evaluate(dataItems, stateItems)))
            {
                if (childCondition == LantariaConditionEvaluationResult.Matching)
                {
                    nbMatching++;
                }

                switch (Operator)
                {
                    // as soon as we have a child condition evaluating to not matching when having an "and" operator
                    // we know we can skip all other subconditions and return the condition as not matching
                    case ConditionOperator.And:
                        if (childCondition == LantariaConditionEvaluationResult.NotMatching)
                        {
                            return LantariaConditionEvaluationResult.NotMatching;
                        }
                        break;
                    // as soon as we have a child condition evaluating to matching when having an "or" operator
                    // we know we can skip all other subconditions and return the condition as matching
                    case ConditionOperator.Or:
                        if (childCondition == LantariaConditionEvaluationResult.Matching)
                        {
                            return LantariaConditionEvaluationResult.Matching;
                        }
                        break;
                    // as soon as we have a child condition evaluating to not matching when having a "nand" operator
                    // we know we can skip all other subconditions and return the condition as matching
                    case ConditionOperator.Nand:
                        if (childCondition == LantariaConditionEvaluationResult.NotMatching)
                        {
                            return LantariaConditionEvaluationResult.Matching;
                        }
                        break;
                    // as soon as we have a child condition evaluating to matching when having a "nor" operator
                    // we know we can skip all other subconditions and return the condition as not matching
                    case ConditionOperator.Nor:
                        if (childCondition == LantariaConditionEvaluationResult.Matching)
                        {
                            return LantariaConditionEvaluationResult.NotMatching;
                        }
                        break;
                    // as xor is true only if there is exactly one condition matching out of the subconditions
                    // we can abort if we already have two matching
                    case ConditionOperator.Xor:
                        // With Xor and NXor, two matches settle the result even if other children
                        // are Unknown.
                        if (nbMatching > 1)
                        {
                            return LantariaConditionEvaluationResult.NotMatching;
                        }
                        break;
                    // as nxor is true only if there is not exactly one condition matching out of the subconditions
                    // we can abort if we already have two matching
                    case ConditionOperator.NXor:
                        if (nbMatching > 1)
                        {
                            return LantariaConditionEvaluationResult.Matching;
                        }
                        break;
                    default:
                        throw new NotSupportedException();
                }

                // Unknown never stops the loop; it only affects the final result once no early
                // return has happened.
                if (childCondition == LantariaConditionEvaluationResult.Unknown)
                {
                    somethingUnknown = true;
                }
            }

            // With no children, the loop is skipped. And and Nor then give Matching, Or and Nand
            // give NotMatching, Xor gives NotMatching and NXor gives Matching.
            switch (Operator)
            { 
                // if we reached this point there is no group condition with a not matching value
                // and something unknown => Something unknown
                // if we reached this point there is no group condition with a not matching value
                // and nothing unknown => Matching
                case ConditionOperator.And:
                    return (!somethingUnknown ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.Unknown);
                // if we reached this point there is no group condition with a matching value
                // and something unknown => Something unknown
                // if we reached this point there is no group condition with a matching value
                // and nothing unknown => NotMatching
                case ConditionOperator.Or:
                    return (!somethingUnknown ? LantariaConditionEvaluationResult.NotMatching : LantariaConditionEvaluationResult.Unknown);
                // if we reached this point there is no group condition with a not matching value
                // and something unknown => Something unknown
                // if we reached this point there is no group condition with a not matching value
                // and nothing unknown => NotMatching
                case ConditionOperator.Nand:
                    return (!somethingUnknown ? LantariaConditionEvaluationResult.NotMatching : LantariaConditionEvaluationResult.Unknown);
                // if we reached this point there is no group condition with a matching value
                // and something unknown => Something unknown
                // if we reached this point there is no group condition with a matching value
                // and nothing unknown => Matching
                case ConditionOperator.Nor:
                    return (!somethingUnknown ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.Unknown);
                // if we reached this point there is either none or more than one condition that matches and somethingUnknown => Somethingunknown
                // if nbMatching equals to one and nothing is unknown => Matching
                // if nbMatching is not eqaul to one and nothing is unknown => NotMatching
                case ConditionOperator.Xor:
                    // Any Unknown child makes the result Unknown even when the count alone would
                    // decide it. For example, one match plus one Unknown gives Unknown, not
                    // Matching.
                    return (!somethingUnknown ? nbMatching == 1 ? LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.NotMatching : LantariaConditionEvaluationResult.Unknown);
                // if we reached this point there is either none or more than one condition that matches and somethingUnknown => Somethingunknown
                // if nbMatching equals to one and nothing is unknown => NotMatching
                // if nbMatching is not eqaul to one and nothing is unknown => Matching
                case ConditionOperator.NXor:
                    return (!somethingUnknown ? nbMatching == 1 ? LantariaConditionEvaluationResult.NotMatching : LantariaConditionEvaluationResult.Matching : LantariaConditionEvaluationResult.Unknown);
                default:
                    throw new NotSupportedException();
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is LantariaGroupCondition)
            {
                var other = (LantariaGroupCondition)obj;
                // Children are compared in order, so the same children in a different order are
                // not equal, whereas GetHashCode ignores order.
                if (Operator != other.Operator || m_children.Count != other.m_children.Count)
                {
                    return false;
                }
                for (int i = 0; i < m_children.Count; ++i)
                {
                    if (!m_children[i].Equals(other.m_children[i]))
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
            int hash = Operator.GetHashCode();
            foreach (LantariaCondition child in m_children)
            {
                // XOR of child hashes ignores order, and two equal children cancel each other out;
                // this stays consistent with Equals because equal groups hash equally.
                hash ^= child.GetHashCode();
            }
            return hash;
        }

        public override bool RemoveReference(ConfigurationNode objToRemove)
        {
            // A non-short-circuiting OR is used, so RemoveReference reaches every child even after
            // one has reported a removal.
            return m_children.Aggregate(false, (current, child) => current | child.RemoveReference(objToRemove));
        }

        public override bool IsWellConfigured()
        {
            // An empty group is never well configured.
            return m_children != null && m_children.Count > 0 && m_children.All(condition => condition.IsWellConfigured());
        }

        public override bool HasDeactivatedElements()
        {
            // An empty group reports no deactivated elements. During evaluation, a deactivated
            // child simply yields NotMatching.
            return m_children != null && m_children.Count > 0 && m_children.Any(condition => condition.HasDeactivatedElements());
        }

        public override LantariaCondition Clone(bool copyEntity)
        {
            var clonedGroupCondition = new LantariaGroupCondition {Operator = Operator};
            // The constructor already starts with an empty list; clearing it keeps the clone free
            // of anything but the copied children.
            clonedGroupCondition.m_children.Clear();
            // The children are deep-cloned recursively, so the clone shares no child conditions
            // with the original.
            clonedGroupCondition.m_children.AddRange(m_children.Select(c => c.Clone(copyEntity)));
            return clonedGroupCondition;
        }

        #endregion

        #endregion

        #region InternalMethods

        internal override void GetUsedDataEntities<T>(List<T> list)
        {
            foreach (var child in m_children)
            {
                child.GetUsedDataEntities(list);
            }
        }

        internal override void GetUsedStateEntities(List<ILantariaStateEntity> list)
        {
            foreach (var child in m_children)
            {
                child.GetUsedStateEntities(list);
            }
        }

        #endregion

        #region PersistanceDefinition

        public static readonly new PersistedElementDefinition<LantariaGroupCondition> PersistanceDefinition = new PersistedElementDefinition<LantariaGroupCondition>(ConditionTag.GROUP_CONDITION_KEY, new IPropertyDefinition<LantariaGroupCondition>[]
            {
                new ObjectDefinition<LantariaGroupCondition, ConditionOperator>(ConditionTag.GROUP_CONDITION_OPERATOR_TAG, gc => gc.Operator, (gc, v) => gc.Operator = v, true),
                new CollectionDefinition<LantariaGroupCondition, LantariaCondition>(ConditionTag.GROUP_CONDITION_CHILD_TAG, gc => gc.Children, (gc, v) => gc.Children.Add(v), (o,v)=>o.Children.Remove(v), true),
            }, () => new LantariaGroupCondition(), LantariaCondition.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion
    }
}
