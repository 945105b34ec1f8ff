/*
 * Validates a node's timestamp placeholder precision against a minimum fixed at construction. The
 * property getter supplies the precision, and the node is valid when that precision is not below
 * the minimum. A failure reports the TimestampPlaceHolderPrecisionTooLow message, with the minimum
 * precision, localized, as its argument.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

public class TimestampPlaceHolderPrecisionValidator : ConfigurationValidatorBase<IConfigurationNode, StampedFileNamePrecision>
{
    /// <summary>
    /// Set once in the constructor and used both for the comparison and for the failure message.
    /// </summary>
    private readonly StampedFileNamePrecision _minimumPrecision;

    public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.TimestampPlaceHolderPrecisionTooLow;

    public TimestampPlaceHolderPrecisionValidator(StampedFileNamePrecision minimumPrecision)
    {
        _minimumPrecision = minimumPrecision;
    }

    public override bool IsValid(IConfigurationNode validable, Func<IConfigurationNode, StampedFileNamePrecision> propertyGetter, IConfigurationValidationSession validationSession)
    {
        // A non-negative CompareTo result passes, so a precision equal to the minimum is accepted
        // and only a lower one fails.
        return propertyGetter(validable).CompareTo(_minimumPrecision) >= 0;
    }

    protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode validable, Func<IConfigurationNode, StampedFileNamePrecision> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
    {
        // Supplies the localized minimum as the only message argument, whatever precision the node
        // actually has.
        return [_minimumPrecision.ToLocalizedString()];
    }
}
