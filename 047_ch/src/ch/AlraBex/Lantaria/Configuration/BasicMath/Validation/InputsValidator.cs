/*
 * Checks that the input entity chosen by a getter is accepted by the validable's ScalarDataEntity
 * through IsValidInput. A null getter, a null input or a missing ScalarDataEntity all pass, and
 * the message argument is the input's name or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath.Validation
{
    public class InputsValidator<TEntity> : ConfigurationValidatorBase<StaticVariable, TEntity>
        where TEntity : IDataEntity
    {
        public override Guid DefaultResultMessageId {
            get { return ValidationResultMessageProvider.StaticDataEntityInvalidInput; }
        }

        /// <summary>
        /// Every case that cannot be checked returns true, so only an input that IsValidInput
        /// rejects fails.
        /// </summary>
        public override bool IsValid(StaticVariable validable, Func<StaticVariable, TEntity> propertyGetter, IConfigurationValidationSession validationSession) {
            if (propertyGetter != null) {
                var input = propertyGetter(validable);
                if (input != null && validable.ScalarDataEntity != null) {
                    return validable.ScalarDataEntity.IsValidInput(input);
                }
            }
            return true;
        }

        /// <summary>
        /// Gives the input's name to the message; the argument array always has one element, an
        /// empty string when there is no input.
        /// </summary>
        protected override IEnumerable<object> GetSpecificMessageArguments(StaticVariable validable, Func<StaticVariable, TEntity> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession) {
            if (propertyGetter != null) {
                var entity = propertyGetter(validable);
                if (entity != null) {
                    return new object[] { entity.Name };
                }
            }
            return new object[] { string.Empty };
        }
    }
}
