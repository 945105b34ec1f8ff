/*
 * Attribute that carries a minimum publishing interval as text and hands it to a validator for
 * processing blocks.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Localization.Packages.OpcUa;
namespace ch.AlraBex.Lantaria.Configuration.Validation;

public class PublishingIntervalValidationAttribute : ValidationAttribute
{
    /// <summary>
    /// Kept as an unparsed string; PublishingIntervalValidator parses it as a TimeSpan.
    /// </summary>
    private readonly string _minimumPublishingInterval;

    public PublishingIntervalValidationAttribute(string resultMessageGuid, string minimumPublishingInterval)
        : base(resultMessageGuid)
    {
        _minimumPublishingInterval = minimumPublishingInterval;
    }

    public override Validator GetValidator()
    {
        return new PublishingIntervalValidator(_minimumPublishingInterval);
    }
}
