/*
 * Declares class-level uniqueness of a named property within a scope path, with case sensitivity
 * and search depth as options. It serves as the IUniqueClassDefinition read by
 * UniqueClassValidator.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public class UniqueValidationClassAttribute : ValidationClassAttribute, IUniqueClassDefinition
    {
        private readonly string m_scope;
        private readonly bool m_caseSensitive;
        /// <summary>
        /// The only mutable setting, settable after construction.
        /// </summary>
        private bool m_searchRecursive;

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

        public bool SearchRecursive
        {
            get
            {
                return this.m_searchRecursive;
            }

            set
            {
                this.m_searchRecursive = value;
            }
        }

        /// <summary>
        /// Defaults to a case-insensitive comparison and a recursive search.
        /// </summary>
        public UniqueValidationClassAttribute(
            string propertyScope,
            string propertyName,
            string resultMessageGuid)
            : this(propertyScope, propertyName, false, true, resultMessageGuid)
        {
        }

        /// <summary>
        /// propertyName goes to the base constructor; UniqueClassValidator reads the compared
        /// property through IUniqueClassDefinition.Property.
        /// </summary>
        public UniqueValidationClassAttribute(
            string propertyScope,
            string propertyName,
            bool caseSensitive,
            bool searchRecursive,
            string resultMessageGuid)
            : base(propertyName, resultMessageGuid)
        {
            this.m_caseSensitive = caseSensitive;
            this.m_searchRecursive = searchRecursive;
            this.m_scope = propertyScope;
        }

        public override Validator GetValidator()
        {
            return new UniqueClassValidator(this);
        }
    }
}
