using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    /// <summary>
    /// Holds the message identifiers for validation results. Some are string constants and some are
    /// Guid fields. Consumers comparing them with a Guid must parse the string form, since the two
    /// types are not interchangeable.
    /// </summary>
    public static partial class LantariaValidationResultMessageProvider
    {
        #region Public Fields

        /// <summary>
        /// String constants are compile-time values and are copied into callers at build time.
        /// Changing one requires rebuilding the dependent assemblies.
        /// </summary>
        public const string MissingMessage = "FD2BE6B1-4D44-4f53-BD3A-03A04AB4503C";
        public const string LocationNameNotUnique = "C3C4381D-53E7-4395-B9AB-5F7A04EF40A0";

        /// <summary>
        /// The length of the configuration name or description is too long ({1}/{2} characters).
        /// </summary>
        public const string NameLengthError = "0D30E6A4-7F0E-4369-AE8C-3EC0A67C89B0";
        public const string DescriptionLengthError = "4655EA37-0DE3-47e2-8EFF-8F58E78A042F";

        /// <summary>
        /// The {0} {1} is used by another {0}.
        /// </summary>
        public const string CardSlotUnique = "189BF0E3-040E-4877-A8A0-E20E8F9FC7BB";

        /// <summary>
        /// The {0} {1} must be in the range between {2} and {3}.
        /// </summary>
        public const string CardSlotOutOfRange = "37ECDFB6-0A1E-4819-9045-6B64789FC4FE";

        /// <summary>
        /// The number of {0} is {1} but must be between {2} and {3}.
        /// </summary>
        public const string CardCountOutOfRange = "D537933F-9266-4d4a-A9B4-CACED2BBF699";

        /// <summary>
        /// It is not possible to access the module named {2} via the hostname {1} from module {0}.
        /// </summary>
        public static readonly Guid WrongHostNameOrAddress = new Guid("BA04C526-775F-42e8-A8D4-E212F4B5159B");

        /// <summary>
        /// The hostname or IP address {1} is used by another {0}.
        /// </summary>
        public static readonly Guid HostNameOrIpAddressNotUnique = new Guid("0FA8180F-5139-4e10-8214-CFE857ADA8F1");

        /// <summary>
        /// Setting a condition indicator in a PBlock requires that this block has one or more defined event filter and one or more defined alarm filter.
        /// </summary>
        public const string PointProcessingBlocksCannotBeEmpty = "dbb6d468-3692-47d2-95a5-bdad42a17497";

        /// <summary>
        /// The machine train name must be unique within a entity
        /// </summary>
        public const string MachineTrainNameNotUnique = "86396af3-ca24-4c8b-a30d-1fdb902fef12";

        /// <summary>
        /// Group Rules is empty
        /// </summary>
        public const string GroupRulesIsEmpty = "f2c599b4-3330-4967-9c4b-53c505eb0bba";
        public const string RegexValidator = "9a785fe2-7c32-41ae-90c9-accdabd5b91e";

        /// <summary>
        /// Data logging rate should be greater than zero
        /// </summary>
        public const string DataLoggingRateGreaterThanZero = "a51a8f96-5f41-413f-b645-72dee73a4667";

        /// <summary>
        /// LoggingRule Entity is null
        /// </summary>
        public const string LoggingRuleEntityIsNull = "45ef81f4-93eb-46e5-937c-2a06a1315fab";

        /// <summary>
        /// Operator in conditional logging rule is null
        /// </summary>
        public const string ConditionalLoggingRuleOperatorIsNull = "3c4417f4-c071-4187-be63-b079e536c4ad";

        /// <summary>
        /// Data Entity Group is Empty
        /// </summary>
        public const string DataEntityGroupIsEmpty = "8cb3e843-8358-4f25-bba6-24f4b7de4047";

        /// <summary>
        /// Events Entity Group is Empty
        /// </summary>
        public const string EventsEntityGroupIsEmpty = "679B553E-405F-4759-8761-5F404EBEF5B7";

        /// <summary>
        /// Decimation Steps List is Empty
        /// </summary>
        public static readonly Guid DecimationStepsAreEmpty = new Guid("b700a2c4-c4f0-4cdd-822b-f9d86521b951");

        /// <summary>
        /// The minimum constant rate and maximum constant rate for conditional
        /// fix rate logging rule should not be the same
        /// </summary>
        public const string ValuesAreSameInConditionalFixRateDataLoggingRule = "65E51BB8-5BB4-4b35-9F3F-522A9034A9D0";

        /// <summary>
        /// Time from now is zero in decimation step
        /// </summary>
        public static readonly Guid DecimationStepTimeFromNowZero = new Guid("860321e0-970d-4b38-8363-926986fbdb21");

        /// <summary>
        /// Time range is zero in decimation step
        /// </summary>
        public static readonly Guid DecimationStepTimeRangeZero = new Guid("0ddd5d9a-e56f-4e34-8c39-d6ab3ebabf17");

        /// <summary>
        /// Atleast one decimation step should be marked as keep in decimation step
        /// </summary>
        public static readonly Guid DecimationStepAtLeastOneKeep = new Guid("d2ed1679-af82-428f-8ef8-51529412358b");

        /// <summary>
        /// Unused min or max or both is selected for decimation
        /// </summary>
        public static readonly Guid UnusedMinMaxDecimation = new Guid("89aa549d-aa4a-442c-b651-94fe77b00cfe");

        /// <summary>
        /// Recursive reference error in state options
        /// </summary>
        public static readonly Guid MachineStateRecursiveReferencesNotAllowed = new Guid("6BBFA8F2-2794-4be9-998F-B9D15DEFF47F");

        /// <summary>
        /// At least the first decimation step should keep atleas one
        /// </summary>
        public static readonly Guid DecimationStepsAtLeastKeepFirst = new Guid("E9493784-3281-462b-9E50-0BA977F5C510");

        /// <summary>
        /// Shaft length is out of range
        /// </summary>
        public const string ShaftLengthOutOfRange = "ec8a429e-3554-40a9-a73f-e5c4efb304d9";

        /// <summary>Wrong number of stages in the shaft</summary>
        public const string WrongNumberOfStagesInTheShaft = "b17b9883-ebd5-4342-8ce1-5a1d3f3e2f99";

        /// <summary>
        /// The default value of the property must be a multiple of a specific value.
        /// </summary>
        public const string DefaultNotMultipleOf = "36C5E1B2-E96A-4c66-AF5B-890E21EEC9BC";

        /// <summary>
        /// The value {2} does not respect the comparison operator {3}.
        /// </summary>
        public const string DefaultComparisonValidation = "8F21D6D3-DBE6-4262-A8B5-E77199446010";

        /// <summary>
        /// The value {2} does not respect the units group's comparison operator {3}.
        /// </summary>
        public const string DefaultUnitsGroupComparisonValidation = "40C5E4FC-5483-47c0-9C4E-BF9198F5F9CD";

        /// <summary>
        /// The element count of the property must be {2}.
        /// </summary>
        public const string DefaultCountValidation = "8D3834B9-C092-46fc-96E0-B2AFE0587244";

        /// <summary>
        /// The property value must be {3} the value of the property {2} on same node.
        /// </summary>
        public const string DefaultPropertyComparisonValidation = "5DBE3168-06C5-457f-AEC3-D5F2D9447CF7";

        /// <summary>
        /// The property value must not be null.
        /// </summary>
        public const string DefaultNotNullValidation = "0B272656-3950-4137-9BC5-CE6841381BBB";

        /// <summary>
        /// The numbered placeholders in these summaries are positions in the argument array built
        /// by ConfigurationValidatorBase.GetResultMessage. Position 0 is the node type name and
        /// position 1 is the property display name. Validator-specific arguments follow from
        /// position 2.
        /// </summary>
        public const string DefaultRealValueValidation = "494D5E65-13A2-450D-982F-A76DFB4F38C3";

        /// <summary>
        /// The value {0} of {1} has an invalid format (must match the regular expression {2}).
        /// </summary>
        public const string DefaultRegexValidation = "3C823E1B-52C1-4d37-9D00-5AD632A616FF";

        public const string DefaultEnumerationValidation = "13CBEDEA-D1F2-49ad-9176-B12F9E795F0D";

        /// <summary>
        /// The logging rate must not be smaller then $0ms.
        /// </summary>
        public const string EntitiesLoggingRateValidation = "C61C0776-A494-49ed-A9B8-54614EC8C7A2";

        /// <summary>
        /// The refinement logging rate must not be smaller then $0ms.
        /// </summary>
        public const string EntitiesRefinementLoggingRateValidation = "A1DAD78E-9B2A-4bc2-9086-43518412A410";

        public const string RingSectorAcceptanceRegionServerAlarmMinMaxAmplitude = "D33A8EB3-1453-41a7-B1E4-733B1D1ED129";

        /// <summary>
        /// Hystersis of the measurement engine level {0} should be below 50%
        /// </summary>
        public const string HysteresisMayBeTooHigh = "E4680D6F-0974-460a-A618-0964165C559E";

        /// <summary>
        /// The value {3} should be between {4} and {5}.
        /// </summary>
        public const string DefaultRangeValidation = "FFC4728C-F3A0-4724-A0A7-84836F048075";

        /// <summary>
        /// The value {3} should be between {4} and {5}.
        /// </summary>
        public const string DefaultRangeValidationMinAndMaxInclusive = "DD7D2C51-69AD-4359-891D-6570AAFD497D";

        /// <summary>
        /// The value {3} should be : <= "{5}" and > "{4}".
        /// </summary>
        public const string DefaultRangeValidationMinInclusive = "612792EF-4FCC-4a0b-BC06-87F4D69DA6EC";

        /// <summary>
        /// The value {3} should be : &gt;= "{4}" and &lt; "{5}.
        /// </summary>
        public const string DefaultRangeValidationMaxInclusive = "63399E8C-9BBD-4c13-82DC-9D731F4DEBB8";

        /// <summary>
        /// Condition not valid
        /// </summary>
        public static readonly Guid ConditionNotValid = new Guid("8a6e3e64-f229-4d4f-9c2a-f432b897e669");

        /// <summary>
        /// Logging Rule Entity not enabled
        /// </summary>
        public static readonly Guid LoggingRuleEntityNotEnabled = new Guid("fcfa2fbd-1c49-4e4d-a61a-3d0bd7613747");

        /// <summary>
        /// Condition have deactivated elements
        /// </summary>
        public static readonly Guid ConditionHasDeactivatedElements = new Guid("43D8FD81-0565-466d-8F34-FE6E831422C6");

        /// <summary>
        /// Value is not equatable to value ...
        /// </summary>
        public static readonly Guid DefaultEquatableValidation = new Guid("8776E9A9-1B23-4f2f-81FC-47C110E5C05B");

        public static readonly Guid DefaultNotEquatableValidation = new Guid("D3067DE6-316D-4edc-BFA4-E05B4CAD1248");

        /// <summary>
        /// Value is not valid
        /// </summary>
        public static readonly Guid DefaultUnitsGroupValidator = new Guid("0160DDC8-7DF2-494a-BFA2-135FDA96DD5E");

        /// <summary>
        /// The IP address can't parsed as a valid IP address.
        /// </summary>
        public static readonly Guid ManagementIpAddressValidator = new Guid("5475BE0E-E4C8-4b22-A943-915DC92549CD");

        /// <summary>
        /// The management card has been assigned a slot in the block of ips {0} - {1}.
        /// </summary>
        public static readonly Guid ManagedByOtherCardInRackValidator = new Guid("232514C6-B63C-4d7c-89D2-EDF80712DED8");

        /// <summary>
        /// You cannt manage cards that are not active.
        /// </summary>
        public static readonly Guid CannotManageCardsIfDisabled = new Guid("eb7f1c64-a447-4fee-bba5-7b71d3764268");

        /// <summary>
        /// The hostname {0} or ip address {1} can't be found.
        /// </summary>
        public static readonly Guid DefaultHostNameOrIpAddressValidator = new Guid("8B165C82-2142-4944-B75E-D8C8AE2EFF4E");

        /// <summary>
        /// Alarm/Event Logging Rule should atleast log one severity item
        /// </summary>
        public static readonly Guid AlarmEventLoggingRuleNoSeverities = new Guid("8234aa32-5c4e-4a01-851b-db2e54c7f214");

        /// <summary>
        /// Pre and post filter are not defined in the logging rule
        /// </summary>
        public static readonly Guid AlarmEventLoggingRuleNoPrePostLogging = new Guid("4b698972-fc83-4432-81dd-3fd32cd7b596");

        /// <summary>
        /// Neither of the Logger is used in the rule
        /// </summary>
        public static readonly Guid AlarmEventLoggingRuleNoUsedEventEntities = new Guid("60c5a568-7599-40c0-94b9-24d83fad03ee");

        /// <summary>
        /// Event level is not selected in the logging rule
        /// </summary>
        public static readonly Guid ConditionalEventsLoggingRuleNoEventLevel = new Guid("c933ce03-6f5e-497c-ba6d-821dda7ddf31");

        /// <summary>
        /// Severity is not selected in the rule
        /// </summary>
        public static readonly Guid ConditionalEventsLoggingRuleNoSeverityLevel = new Guid("2d6fdb0b-af3a-4ab6-83b4-575e696cfda0");

        /// <summary>
        /// Logging rate is not a multiple of maximum execution rate of transducer
        /// </summary>
        public static readonly Guid LoggingRateNotMultipleOfUpdateRate = new Guid("ed00917b-6df7-483f-885d-f5a9704302e6");

        /// <summary>
        /// Inactive alarm/event logging rules eperation timeout should be less than logging rate
        /// </summary>
        public static readonly Guid TimeoutLessThanLoggingRate = new Guid("36a6e779-fbd8-4019-96e1-c63b5a88968d");

        /// <summary>
        /// The user ID must be unique.
        /// </summary>
        public static readonly Guid UserIdNotUnique = new Guid("9ad5c60c-71f4-47fa-aa42-7ad11b4aa399");

        /// <summary>
        /// The value should be unique.
        /// </summary>
        public static readonly Guid DefaultNotUnique = new Guid("8D1D8054-9D83-41dd-AEC2-8C3594975119");

        /// <summary>
        /// The length of the string value is not between {3} and {2} characters.
        /// </summary>
        public static readonly Guid DefaultStringLenghtMinMax = new Guid("B21A8E10-1A34-45f4-9870-88F2480C89B7");

        /// <summary>
        /// The length of the string value is less than {3}.
        /// </summary>
        public static readonly Guid DefaultStringLenghtMin = new Guid("B7E2499C-2035-44b2-8E3A-46D5E5146D93");

        /// <summary>
        /// The length of the string value is bigger than {3}.
        /// </summary>
        public static readonly Guid DefaultStringLenghtMax = new Guid("BBE24160-F298-4bc0-8EDC-85C39B917779");

        /// <summary>
        /// SpectraLineCount values must be equal.
        /// </summary>
        public static readonly Guid SpectraLineCountEquality = new Guid("79E4D508-F617-460d-B8A1-C370521F589D");

        /// <summary>
        /// SpectraDataDomain values must be equal.
        /// </summary>
        public static readonly Guid SpectraDataDomainEquality = new Guid("DBF7AA48-8F4F-4392-AC9F-3C2ACB6917A7");

        /// <summary>
        /// SpectraMeasuredRectifier values must be equal.
        /// </summary>
        public static readonly Guid SpectraMeasuredRectifierEquality = new Guid("242249F0-879F-46eb-AC53-26EC2AFCC043");

        /// <summary>
        /// SpectraPhysicalQuantity values must be equal.
        /// </summary>
        public static readonly Guid SpectraPhysicalQuantityEquality = new Guid("DEC2B17B-AB47-4185-9DBB-E85F51B2DAAC");

        /// <summary>
        /// SpectraSpeedReference values must be equal.
        /// </summary>
        public static readonly Guid SpectraSpeedReferenceEquality = new Guid("7c4d5f13-4f05-477a-9bc8-c1334b26729c");

        /// <summary>
        /// ShaftCenterlineFullDisplayRange values must be equal.
        /// </summary>
        public static readonly Guid ShaftCenterlineFullDisplayRangeEquality = new Guid("64b3d412-90eb-4974-a80a-0c86c2b77f0c");

        /// <summary>
        /// ShaftCenterMeasuredRectifiers values must be equal.
        /// </summary>
        public static readonly Guid ShaftCenterMeasuredRectifiersEquality = new Guid("39b340c6-266b-4bb4-8d7a-0c3c4de55e50");

        /// <summary>
        /// No active outputs defined in the extraction
        /// </summary>
        public static readonly Guid ExtractionsHasNotActiveOutputs = new Guid("cdecb590-30a5-45e3-9534-94e34fac824a");

        /// <summary>
        /// Speed extraction with valid output (enabled and used at least in one channel) must be defined
        /// </summary>
        public static readonly Guid SpeedExtractionMustHaveOneValidOutput = new Guid("ce76b4af-e06c-4da6-8d89-ed1a52ff0e50");

        /// <summary>
        /// Input channel not used in any of the Extractions
        /// </summary>
        public static readonly Guid InputChannelNotUsed = new Guid("3d5c500e-63a2-449f-8ed1-8369c3a068b2");

        /// <summary>
        /// All input channel of the Processing Block has No Active Extraction
        /// </summary>
        public static readonly Guid ProcessingBlockHasNoActiveExtractions = new Guid("954ec8b0-afeb-488f-9161-1fa7ed37e282");

        /// <summary>
        /// DC measurement should not be used if any of the speed output or extraction is enabled and speed signal origin is tachobus
        /// </summary>
        public static readonly Guid DcMeasurementsAreNotSupportedWhenSpeedSignalOriginIsTachoBus = new Guid("f7bfe573-933c-46be-a00e-307537ef7abc");
        /// <summary>
        /// No logging rules defined for the measurement configuration
        /// </summary>
        public static readonly Guid NoLoggingRulesDefined = new Guid("12371186-17fc-432c-bf70-2326f7fb3607");

        /// <summary>
        /// Empty name in the configuration
        /// </summary>
        public static readonly Guid NameNotEmpty = new Guid("475e225d-f1d7-4459-ae1d-6fc8c401423b");

        /// <summary>
        /// Added for sample point name, name should not be empty
        /// </summary>
        public static readonly Guid PointNameNotEmpty = new Guid("c296c8d1-ced9-445c-89c1-fff1d358142c");

        /// <summary>
        /// Transient run up and run down limit is not properly sorted in Measurement Engine
        /// </summary>
        public static readonly Guid TransientStateUpperLimitShouldBeBigger = new Guid("b9ef6fe7-276f-4f73-8a25-2e22b0ae35b5");

        /// <summary>
        /// Datareduction should have alteast one option enabled
        /// </summary>
        public static readonly Guid DataReductionSelectAtLeastOneOption = new Guid("ecf4de00-8346-443b-8041-8a4a730b5287");

        public static readonly Guid DataFlaggingSelectAtLeastOneSeverityAndAlarm = new Guid("2168834a-17bb-438d-83ff-ae0bfb69bdbd");

        /// <summary>
        /// Folder
        /// </summary>
        public static readonly Guid FolderNotValid = new Guid("6ed4c50d-d356-4971-9fdd-9a112167ecac");

        /// <summary>
        /// Folder
        /// </summary>
        public static readonly Guid FilenameNotValid = new Guid("99ff0b93-a7e2-44ed-a569-da436e08e210");

        /// <summary>
        /// Timestamp place holder not valid
        /// </summary>
        public static readonly Guid TimestampPlaceHolderNotValid = new Guid("2e61b93b-87b4-4f3c-8948-7fee3108ba26");

        /// <summary>
        /// Timestamp place holder precision too low
        /// </summary>
        public static readonly Guid TimestampPlaceHolderPrecisionTooLow = new Guid("c70555d7-c579-459c-9b7b-c689712d9f88");

        /// <summary>
        /// The TimeSpan value should specified in proper unit(minutes and hours)
        /// </summary>
        public static readonly Guid DataFileTimeSpanValueTooSmall = new Guid("05ae18e6-33d0-4f87-994e-6d9cf4dfa932");

        /// <summary>
        /// The TimeSpan value should be grater than TimeResolution
        /// </summary>
        public static readonly Guid DataFileTimeSpanTooSmall = new Guid("b30920fc-c249-4fcb-88b3-b79cc266ddb8");

        /// <summary>
        /// The TimeSpan value should less than 1 hour
        /// </summary>
        public static readonly Guid DataFileTimeSpanTooBig = new Guid("339dbdd1-3ca9-491b-8682-33aa799837cf");

        /// <summary>
        /// The hostname {0} or ip address {1} is same as current configuration.
        /// </summary>
        public static readonly Guid SameHostNameOrIpAddress = new Guid("5fe11096-630f-4a18-9f34-6f4f94b058ee");

        /// <summary>
        /// The input directory should not be empty{0}.
        /// </summary>
        public static readonly Guid InputDirectoryIsEmpty = new Guid("aad44859-6c57-4507-b4f4-5b38fd007d81");

        /// <summary>
        /// The input directory's path should be valid in Linux file format{0}.
        /// </summary>
        public static readonly Guid InputDirectoryPathIsInvalid = new Guid("e72897c0-cf5e-42c8-8f91-a45f9a21724f");

        /// <summary>
        /// The input directory's should be unique{0}.
        /// </summary>
        public static readonly Guid InputDirectoryPathIsNonUnique = new Guid("3378f9af-ffdd-4087-aa2e-0b45e77e1a6b");

        /// <summary>
        /// The ConfigurationIdentifierIsEmpty{0}.
        /// </summary>
        public static readonly Guid ConfigurationIdentifierIsEmpty = new Guid("7821c7ef-669f-423c-8389-480c8d6253bf");

        /// <summary>
        /// The ConfigurationIdentifier should be unique{0}.
        /// </summary>
        public static readonly Guid GatewayConfigurationIdentifierIsNonUnique = new Guid("cfb96aaa-3670-41e7-91e5-53ab77f0a188");

        /// <summary>
        /// The hostname {0} or ip address {1} is same as current configuration.
        /// </summary>
        public static readonly Guid GatewayConfigurationIdentifierIsTheSameAsTheCurrentConfiguration = new Guid("bb071fda-9594-4c42-8d07-0e1b15931202");

        /// <summary>
        /// NotAuthorizedConfigurationIdentifier.
        /// </summary>
        public static readonly Guid NotAuthorizedConfigurationIdentifier = new Guid("ca22b869-edf1-4e89-ba50-ee3ea2bc73ea");

        public static readonly Guid SourceMeasurementIsDisabled = new Guid("862a306c-237c-4362-83a9-f3a0899ba17f");

        public static readonly Guid TheWaveFormMustBeEnabledWhenThereAreEnabledDemodulationSpectrumOrConditionIndicatorsInAabProcessingBlock = new Guid("2674cb69-7c56-4655-930d-4b5b6dac0af0");

        public static readonly Guid TheInputUnitMustBeAccelerationWhenDemodulationSpectrumIsEnabledInAabProcessingBlock = new Guid("b2385d57-d843-4bbe-aed6-48f89a7d0a2b");

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs once, before the first access to any static member. It registers the resource
        /// manager for this type under the given name, so localized texts can be looked up by
        /// identifier. Const fields are inlined at the call site and do not trigger it.
        /// </summary>
        static LantariaValidationResultMessageProvider()
        {
            // The resource manager is based on this type, so its resources must stay in the same
            // assembly under the type's full name.
            LantariaResourceHelper.RegisterResourceProvider("Lantaria.Resources.ConfigurationGuids.Validation", new System.Resources.ResourceManager(typeof(LantariaValidationResultMessageProvider)));
        }

        /// <summary>
        /// Deliberately empty. Calling it forces the static constructor to run and register the
        /// resources before any message is resolved by identifier.
        /// </summary>
        public static void Register()
        {
        }
        #endregion

        #region Guids for ValidationResultMessages

        /// <summary>
        /// The full display range of the trend {0} is not valid
        /// </summary>
        public const string INVALID_FULL_DISPLAY_RANGE = "9C217A7F-18FD-4d31-93E0-187DB39433A4";

        /// <summary>
        /// The length of the name entered exceeds the maximum size for this property 
        /// </summary>
        public const string NAME_MAXIMUM_LENGTH = "55F5BE16-7123-4534-B998-08368E46AB14";

        /// <summary>
        /// The length of the description entered exceeds the maximum size for this property 
        /// </summary>
        public const string DESCRIPTION_MAXIMUM_LENGTH = "FDE03DE7-3C38-4013-84AB-3BECC8346DA2";
        #endregion

    }
}
