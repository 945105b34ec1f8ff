/*
 * Declares the type that a property's runtime value must be assignable to, and creates a
 * TypeValidator for that type.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;

    public class TypeValidationAttribute : ValidationAttribute
    {
        private readonly Type m_type;

        public TypeValidationAttribute(Type type, string resultMessageGuid, ValidationResultLevel level)
            : base(resultMessageGuid, level)
        {
            this.m_type = type;
        }

        public override Validator GetValidator()
        {
            return new TypeValidator(this.m_type);
        }
    }
}
