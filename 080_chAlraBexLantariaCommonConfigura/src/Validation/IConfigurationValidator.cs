using System;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    /// <summary>
    ///     The new interface make it possible for the validators to create their own result messages.
    /// </summary>
    /// <typeparam name="TValidable">The type of the validable object.</typeparam>
    /// <typeparam name="TProperty">The type of the property of the validable object.</typeparam>
    public interface IConfigurationValidator<TValidable, TProperty>
    {
        /// <summary>
        /// Message id to use when no other message is asked for.
        /// </summary>
        Guid DefaultResultMessageId { get; }

        /// <summary>
        /// The session lets validators keep cached work through one validation run.
        /// </summary>
        bool IsValid(
            TValidable validable,
            Func<TValidable, TProperty> propertyGetter,
            IConfigurationValidationSession validationSession);

        /// <summary>
        /// Builds the message for the given id together with the node and property that failed.
        /// </summary>
        ValidationResultMessage GetResultMessage(
            Guid resultMessageId,
            TValidable validable,
            Func<TValidable, TProperty> propertyGetter,
            IConfigurationNode configurationNode,
            PropertyInfo property,
            IConfigurationValidationSession validationSession);

        ValidationResultSource GetResultValueSource(
            IConfigurationNode configurationNode,
            PropertyInfo property);
    }
}
