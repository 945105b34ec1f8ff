/*
 * Obsolete validation contract: one overload appends results to a given collection, and the other
 * returns a result collection.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    [Obsolete]
    public interface IConfigurationValidable
    {
        [Obsolete]
        void Validate(ValidationResultCollection results);

        [Obsolete]
        ValidationResultCollection Validate();
    }
}
