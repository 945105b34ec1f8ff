/*
 * Serves as the abstract base for validation attributes placed on classes. Each one records the
 * name of the property it targets and passes the result message id, and optionally a result level,
 * to the base ValidationAttribute.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public abstract class ValidationClassAttribute : ValidationAttribute
    {
        private readonly string m_property;

        public string Property => m_property;

        protected ValidationClassAttribute(string property, string resultMessageGuid)
            : base(resultMessageGuid)
        {
            // A null property name is rejected, but an empty string is accepted.
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            m_property = property;
        }

        protected ValidationClassAttribute(string property, string resultMessageGuid, ValidationResultLevel level)
            : base(resultMessageGuid, level)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }
            m_property = property;
        }
    }
}
