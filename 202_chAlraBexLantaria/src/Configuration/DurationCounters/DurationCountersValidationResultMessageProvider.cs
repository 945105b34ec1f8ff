using System;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.DurationCounters.Properties;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    /// <summary>
    /// This <see cref="ValidationResultMessageProvider"/> implementation provides the texts resulting from the <see cref="ConfigurationValidatorBase{TValidable,TType}"/> classes' <see cref="IConfigurationValidationResult"/>.
    /// </summary>
    internal static class DurationCountersValidationResultMessageProvider
    {
        #region --- FIELDS ---
        /// <summary>
        /// Message for the result message of <see cref="EntitiesWithSameThresholdDoNotHaveTheSamePhysicalQuantityValidator"/>.
        /// </summary>
        public static readonly Guid EntitiesWithDifferentPhysicalQuantities = new Guid("b6c7754a-d26e-11e3-bc6e-6cf049a20123");

        /// <summary>
        /// Message for the result message of <see cref="NoEntitiesForGroupValidator"/>.
        /// </summary>
        public static readonly Guid NoEntitiesForGroup = new Guid("5483817f-5552-4fc4-b4e7-f9407ef5da87");

        /// <summary>
        /// Message for the result message of <see cref="DuplicateInputEntitiesValidator"/>.
        /// </summary>
        public static readonly Guid DuplicateInputDataEntities = new Guid("d259bf5c-60c4-42d0-b68b-434fb900d93d");

        /// <summary>
        /// Message for the result message of <see cref="DuplicateThresholdsValidator"/>.
        /// </summary>
        public static readonly Guid DuplicateThresholds = new Guid("605fecc4-c232-44cd-9c7f-0aa00e9b6493");

        /// <summary>
        /// Message for the result message of <see cref="TooManyThresholdsWithinSameDurationCounterProcessingBlockValidator"/>.
        /// </summary>
        public static readonly Guid TooManyThresholdsPerDataCountersGroup = new Guid("2621aaaa-e518-49fd-a309-8977bcfa1226");

        /// <summary>
        /// Message for the result message of <see cref="IncompatibleInputEntityRectifiersValidator"/>.
        /// </summary>
        public static readonly Guid IncompatibleInputRectifiers = new Guid("d8d551bd-4b8b-4bdb-b6bb-0d28c439a46b");

        /// <summary>
        /// Message for the result message of <see cref="DurationCounterEntitiesGroupRectifierValidator"/>.
        /// </summary>
        public static readonly Guid IncompatibleRectifier = new Guid("310e7c27-6fe5-4ab2-8e93-7a937d5f9a76");

        /// <summary>
        /// Message for the result message of <see cref="DurationCounterEntitiesGroupUnitValidator"/>.
        /// </summary>
        public static readonly Guid IncompatibleUnit = new Guid("bb33a892-ff47-467a-832a-38f09d58b647");

        /// <summary>
        /// Message shown when a <see cref="DurationCountersProcessingBlock"/> has no duration counters group defined.
        /// </summary>
        public static readonly Guid NoDurationCountersGroupDefined = new Guid("25b10ad5-b7e9-4354-9e8e-2a7cebbf3323");

        /// <summary>
        /// Message shown when no duration counters are defined.
        /// </summary>
        public static readonly Guid NoDurationCountersDefined = new Guid("6595856a-09ed-48be-ac17-7fdcd5baf785");
        #endregion

        /// <summary>
        /// Initializes the <see cref="DurationCountersValidationResultMessageProvider"/> class.
        /// </summary>
        static DurationCountersValidationResultMessageProvider()
        {
            // Registers the validation message provider as a resource provider.
            LantariaResourceHelper.RegisterResourceProvider("DurationCounters", new ResourceManager(typeof(DurationCountersValidationResultMessageProvider)));
        }

        /// <summary>
        /// Ensures the validation result messages are registered.
        /// </summary>
        public static void Register()
        {
        }
    }
}
