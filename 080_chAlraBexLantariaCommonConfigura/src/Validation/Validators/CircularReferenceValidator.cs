using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    /// <summary>
    /// This validator can be used to detect circular references between configuration nodes of the same type.
    /// This Validator returns an error as soon as it detects a node tree that loops with itself.
    /// </summary>
    /// <typeparam name="TValidable">The type of nodes, to which the circular reference validator will be applied.</typeparam>
    public class CircularReferenceValidator<TValidable> : ConfigurationValidatorBase<TValidable, TValidable>
        where TValidable : class
    {
        #region Private Fields

        /// <summary>
        /// When null, every node is treated as holding a followable reference.
        /// </summary>
        private readonly Predicate<TValidable> m_referencePredicate;

        #endregion

        #region Public Constructors

        /// <param name="referencePredicate">This predicate is executed before calling the property getter function to verify if it contains a valid reference to the next node.</param>
        public CircularReferenceValidator(Predicate<TValidable> referencePredicate)
        {
            m_referencePredicate = referencePredicate;
        }

        public CircularReferenceValidator()
        {
            m_referencePredicate = null;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns true when the chain ends, either at a null reference or at a node the predicate
        /// rejects. Returns false on the first repeated node. For example, A to B to A fails, and A
        /// to B to null passes. Each step does a linear Contains, so a chain of n nodes costs O(n
        /// squared) comparisons.
        /// </summary>
        public override bool IsValid(TValidable validable, Func<TValidable, TValidable> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException("propertyGetter");
            }

            // The start node is seeded into the list so that a chain returning to it, including a
            // self-reference, is detected.
            List<TValidable> checkedNodes = new List<TValidable> { validable };

            TValidable current = validable;
            while (true)
            {
                // The predicate is checked before the getter, so the getter is never called on a
                // node without a valid reference.
                if (!ExecuteReferencePredicate(current))
                {
                    return true;
                }

                current = propertyGetter(current);
                if (current == null)
                {
                    break;
                }

                // Contains uses the type's Equals. A type that overrides Equals may report a loop
                // between distinct but equal instances.
                if (checkedNodes.Contains(current))
                {
                    return false;
                }

                checkedNodes.Add(current);
            }

            return true;
        }

        #endregion

        #region Private Methods

        private bool ExecuteReferencePredicate(TValidable validable)
        {
            return m_referencePredicate == null || m_referencePredicate(validable);
        }

        #endregion
    }
}
