/*
 * Declares that a property's value must be unique within a scope path, ignoring case by default.
 * ActivationStates lists the activation states of peers that count, and GetValidator passes it
 * with this definition to UniqueValidator.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System.Collections.Generic;

    /// <summary>
    /// This attribute can be used to express that the value of the property should be unique 
    /// in the given scope.
    /// </summary>
    public class UniqueValidationAttribute : ValidationAttribute, IUniqueDefinition
    {
        #region Fields

        private readonly string m_scope;
        private readonly bool m_caseSensitive;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// UniqueValidator keeps only peers whose ActivationState is contained in this list, so a
        /// flag combination must appear as its own entry.
        /// </summary>
        public IEnumerable<ActivationState> ActivationStates { get; set; }

        public string Scope
        {
            get
            {
                return this.m_scope;
            }
        }

        public bool CaseSensitive
        {
            get
            {
                return this.m_caseSensitive;
            }
        }

        #endregion Public Properties

        #region Constructors and Destructors

        /// <summary>
        /// Defaults to case-insensitive comparison.
        /// </summary>
        public UniqueValidationAttribute(string propertyScope, string resultMessageGuid)
            : this(propertyScope, false, resultMessageGuid)
        {
        }

        public UniqueValidationAttribute(string propertyScope, bool caseSensitive, string resultMessageGuid)
            : base(resultMessageGuid)
        {
            this.m_caseSensitive = caseSensitive;
            this.m_scope = propertyScope;
            // NotActive and NotActive|New are separate entries because containment compares whole
            // values.
            ActivationStates = new List<ActivationState> { ActivationState.NotActive, ActivationState.NotActive|ActivationState.New};
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        public override Validator GetValidator()
        {
            return new UniqueValidator(this, ActivationStates);
        }

        #endregion Public Methods and Operators
    }
}
