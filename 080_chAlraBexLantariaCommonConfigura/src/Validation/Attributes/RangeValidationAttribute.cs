/*
 * Carries float bounds, each with its own inclusive flag, and an optional Condition. The attribute
 * implements IRangeDefinition and hands itself to RangeValidator, which reads the bounds from it
 * when it validates.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public class RangeValidationAttribute : ValidationAttribute, IRangeDefinition
    {
        #region Fields

        /// <summary>
        /// Lower bound; whether it is accepted itself depends on the matching inclusive flag.
        /// </summary>
        private readonly float m_min;
        private readonly bool m_isMinIncluded;
        private readonly float m_max;
        private readonly bool m_isMaxIncluded;

        #endregion Fields

        #region Public Properties

        public float Min
        {
            get
            {
                return this.m_min;
            }
        }

        public bool MinInclusive
        {
            get
            {
                return this.m_isMinIncluded;
            }
        }

        public float Max
        {
            get
            {
                return this.m_max;
            }
        }

        public bool MaxInclusive
        {
            get
            {
                return this.m_isMaxIncluded;
            }
        }

        #endregion Public Properties

        #region Constructors and Destructors

        /// <summary>
        /// Both bounds are exclusive here: with min 0 and max 10, the values 0 and 10 both fail.
        /// </summary>
        public RangeValidationAttribute(float min, float max, string resultMessageGuid)
            : this(min, false, max, false, resultMessageGuid)
        {
        }

        public RangeValidationAttribute(float min, bool minIncluded, float max, bool maxIncluded, string resultMessageGuid)
            : base(resultMessageGuid)
        {
            this.m_min = min;
            this.m_max = max;
            this.m_isMinIncluded = minIncluded;
            this.m_isMaxIncluded = maxIncluded;
            // No guard, so the validator checks the range on every node.
            this.Condition = null;
        }

        /// <summary>
        /// Builds the guard from the three condition arguments; a null property or
        /// LogicalOperation.None leaves it inactive.
        /// </summary>
        public RangeValidationAttribute(float min, bool minIncluded, float max, bool maxIncluded, string resultMessageGuid, string conditionProperty, object conditionValue, LogicalOperation conditionOperation)
            : base(resultMessageGuid)
        {
            this.m_min = min;
            this.m_max = max;
            this.m_isMinIncluded = minIncluded;
            this.m_isMaxIncluded = maxIncluded;
            this.Condition = new Condition(conditionProperty, conditionValue, conditionOperation);
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        /// <summary>
        /// Passes the attribute itself as the range definition, together with its current
        /// Condition.
        /// </summary>
        public override Validator GetValidator()
        {
            return new RangeValidator(this, this.Condition);
        }

        #endregion Public Methods and Operators
    }
}
