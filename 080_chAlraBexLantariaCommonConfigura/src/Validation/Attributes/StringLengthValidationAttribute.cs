/*
 * Carries inclusive minimum and maximum string lengths and an optional Condition. It exposes them
 * through IStringLengthDefinition and hands itself to StringLengthValidator.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public class StringLengthValidationAttribute : ValidationAttribute, IStringLengthDefinition
    {
        #region Fields

        /// <summary>
        /// Both bounds are inclusive in StringLengthValidator.
        /// </summary>
        private readonly int m_min;
        private readonly int m_max;

        #endregion Fields

        #region Public Properties

        public int Min
        {
            get
            {
                return this.m_min;
            }
        }

        public int Max
        {
            get
            {
                return this.m_max;
            }
        }

        #endregion Public Properties

        #region Constructors and Destructors

        public StringLengthValidationAttribute(int min, int max, string resultMessageGuid)
            : base(resultMessageGuid)
        {
            this.m_min = min;
            this.m_max = max;
            this.Condition = null;
        }

        /// <summary>
        /// Adds a guard; the length is checked only on nodes where IsFulfilled returns true.
        /// </summary>
        public StringLengthValidationAttribute(int min, int max, string resultMessageGuid, string conditionProperty, object conditionValue, LogicalOperation conditionOperation)
            : base(resultMessageGuid)
        {
            this.m_min = min;
            this.m_max = max;
            this.Condition = new Condition(conditionProperty, conditionValue, conditionOperation);
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        /// <summary>
        /// The validator reads Min and Max from this attribute.
        /// </summary>
        public override Validator GetValidator()
        {
            return new StringLengthValidator(this, this.Condition);
        }

        #endregion Public Methods and Operators
    }
}
