/*
 * Gives each DMS configuration validation outcome a fixed Guid identifier (plus one plain string
 * and one string constant), and registers the resource set for this class with
 * LantariaResourceHelper. Nearly every Guid is parsed from the same-named string in
 * DmsValidationMessageIds, and a few come from literals written here. Eight fields are parsed by
 * their own initializers and the rest in the static constructor. That constructor then hands a
 * ResourceManager for this type to LantariaResourceHelper under
 * DmsValidationMessageIds.ResourceProviderKey. Register has an empty body, and calling it only
 * forces that one-time setup to run.
 */
using ch.AlraBex.Lantaria.Resources;
using System;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// The class is static and has an explicit static constructor. The runtime therefore runs that
    /// constructor exactly once, thread-safely, just before the first access to any non-constant
    /// static member. Code reading a readonly Guid below always sees the constructed value. If the
    /// constructor threw, that read and every later access to the type throw
    /// TypeInitializationException instead.
    /// </summary>
    internal static class DmsValidationResultMessageProvider
    {
        /// <summary>
        /// Fields declared without an initializer, like this one, are assigned in the static
        /// constructor. Because they are readonly, only an initializer or that constructor can
        /// write them. A field that is declared but never assigned keeps default(Guid) for the life
        /// of the process, since nothing else may change it.
        /// </summary>
        public static readonly Guid SlotIdNotUniqueOnMeasurementBlock;
        public static readonly Guid HighPassMustBeEnabled;
        public static readonly Guid NotUniqueOnModuleActiveOnes;
        public static readonly Guid DsiMasterModuleNotActive;
        public static readonly Guid HpLpRatioNotRespected;
        public static readonly Guid NameValidationMessage;
        /// <summary>
        /// Unlike its neighbours, this field is a plain string copied unparsed from
        /// DmsValidationMessageIds.SlotIdOutOfRange, and it is not readonly. Code comparing it with
        /// the Guid identifiers has to parse it first, for example with Guid.Parse. Since it is
        /// writable, code inside the assembly can assign it after the static constructor has run.
        /// </summary>
        public static string SlotIdOutOfRange;
        public static readonly Guid LogicalFunctionContainsUnsupportedInputs;
        public static readonly Guid LogicalFunctionVotingNumberGreaterThanInputCount;
        public static readonly Guid LogicalFunctionActiveMinInputsCount;
        public static readonly Guid XtranLogicalFunctionActiveMaxInputsCount;
        public static readonly Guid XmsiLogicalFunctionActiveMaxInputsCount;
        public static readonly Guid XtranAdvancedLogicalFunctionActiveMaxInputsCount;
        public static readonly Guid XmsiAdvancedLogicalFunctionActiveMaxInputsCount;
        public static readonly Guid WrongAmountInputChannels;
        public static readonly Guid DualProcessingBlocks;
        public static readonly Guid WrongAmountOfXtranDynamicInputChannels;
        public static readonly Guid WrongAmountOfXtranAuxiliaryInputChannels;
        public static readonly Guid WrongAmountOfMainPathExtraction;
        public static readonly Guid WrongAmountOfDualShaftRelativeProcessingBlocks;
        public static readonly Guid RelayNotEnergized;
        public static readonly Guid RelayNotLatched;
        public static readonly Guid ActiveAlarmsMustBeAssignedToActiveRelayOutput;
        public static readonly Guid AnalogOutputsOutputTypeNotAllowed;
        public static readonly Guid MoreThanTwoDynamicProcessingBlocks;
        public static readonly Guid MoreThanOneDcProcessingBlocks;
        public static readonly Guid MoreThanTwoTachoProcessingBlocks;
        public static readonly Guid GearboxDividerOutOfRange;
        public static readonly Guid GearboxMultiplierOutOfRange;
        /// <summary>
        /// The eight fields from here to WrongStdUpdateRate are parsed by field initializers
        /// instead of in the constructor body. C# runs static field initializers in textual order
        /// before the static constructor body, so these values already exist when that body starts.
        /// A malformed source string throws here, and like a throw in the body, it leaves the whole
        /// type unusable.
        /// </summary>
        public static readonly Guid WrongHostNameOrIpAddress = new Guid(DmsValidationMessageIds.WrongHostNameOrIpAddress);
        public static readonly Guid WrongSerialNumber = new Guid(DmsValidationMessageIds.WrongSerialNumber);
        public static readonly Guid ScalarComponentNotSet = new Guid(DmsValidationMessageIds.ScalarComponentNotSet);
        public static readonly Guid ScalarComponentFieldbusRegisterHasNoScalarComponent = new Guid(DmsValidationMessageIds.ScalarComponentFieldbusRegisterHasNoScalarComponent);
        public static readonly Guid MoreThanTwoRelaysConfigured = new Guid(DmsValidationMessageIds.MoreThanTwoRelaysConfigured);
        public static readonly Guid FieldbusScalarComponentRefreshRelatedToOkRegistersRefresh = new Guid(DmsValidationMessageIds.FieldbusScalarComponentRefreshRelatedToOkRegistersRefresh);
        public static readonly Guid ScalarComponentRefreshFieldbusHasNoRefreshOkScalarComponentFieldbusVar = new Guid(DmsValidationMessageIds.ScalarComponentRefreshFieldbusHasNoRefreshOkScalarComponentFieldbusVar);
        public static readonly Guid WrongStdUpdateRate = new Guid(DmsValidationMessageIds.WrongStdUpdateRate);
        /// <summary>
        /// From here on, fields are again left for the static constructor to fill.
        /// </summary>
        public static readonly Guid RealTimeNetworkChannelIdNotInRange;
        public static readonly Guid ShaftProjectionOrNotchLengthMultipliedByPulsesPerRevolutionSmallerThanShaftCircumference;
        public static readonly Guid DmsXtranDynamicInputIdNotUnique;
        public static readonly Guid DefaultDmsXtranInputChannelModuleValidation;
        public static readonly Guid BandwidthTooBig;
        public static readonly Guid PositionExtractionAndEntityMuseBeActive;
        public static readonly Guid GapExtractionAndEntityMuseBeActive;
        public static readonly Guid SpeedReferenceNotActive;
        public static readonly Guid SpeedReferenceNotOnSameModule;
        public static readonly Guid InvalidInputChannelCouplingNotEqualToAc;
        public static readonly Guid InvalidAnalogHpFilterForIso;
        public static readonly Guid InsuffiscientAngleBetweenTwoInputChannel;
        public static readonly Guid NoIntegrationPossibleWhenHpDisabled;
        public static readonly Guid FrequencyDomainExtractionHarmonicNumberInt;
        public static readonly Guid FrequencyDomainExtractionTachoInputNeeded;
        public static readonly Guid FrequencyExtractionHaveNotTheSameBandStartStopUnitGroup;
        public static readonly Guid BandStartStopExpressedInOrderMustHaveSpeedReference;
        /// <summary>
        /// Guid is a value type, so each reader gets its own copy of the 16 bytes, and == compares
        /// by value rather than by field. Nothing here keeps the identifiers distinct. Two source
        /// strings with the same value would give fields that no consumer can tell apart.
        /// </summary>
        public static readonly Guid AlarmLimitLimitNotNull;
        public static readonly Guid AlarmLimitHysteresisNotNull;
        public static readonly Guid AlarmLimitTimeDelayBetweenZeroAndSixty;
        public static readonly Guid AlarmLimitLimitPhysicalQuantity;
        public static readonly Guid AlarmLimitHysteresisPhysicalQuantity;
        public static readonly Guid AlarmRealTimeNetworkSlotIdNotUnique;
        public static readonly Guid AlarmLimitNotInOrder;
        public static readonly Guid AlarmLimitHysteresisNotGreater;
        public static readonly Guid AdaptiveMonitoringLimitsCoefficientOutOfRange;
        public static readonly Guid AdaptiveMonitoringLimitsLowerLimitOutOfRange;
        public static readonly Guid AdaptiveMonitoringLimitsUpperLimitOutOfRange;
        public static readonly Guid AdaptiveMonitoringInputNotSelected;
        public static readonly Guid AdaptiveMonitoringInputNotActive;
        public static readonly Guid AlarmMonitoringInputNotUnique;
        public static readonly Guid LimitOutOfRange;
        public static readonly Guid LimitOutOfRangeTripMultiplier;
        public static readonly Guid LimitOutOfRangeAdaptive;
        public static readonly Guid TripMultiplierAndAdaptiveMonitoringEnabled;
        public static readonly Guid AlarmNotAssignedToActiveRelayOutput;
        public static readonly Guid OverlappingAlarmLimits;
        public static readonly Guid DuplicateAdaptiveMonitoringCoefficientValue;
        public static readonly Guid OverlappingAdaptiveMonitoringAlarmLimit;
        public static readonly Guid HysteresisValidationMessage;
        /// <summary>
        /// This is a const string, not a Guid. The compiler copies the literal into every place
        /// that uses it, so reading it never triggers the static constructor or the resource
        /// registration. Callers that need a Guid must parse it themselves. Its value is written
        /// here rather than taken from DmsValidationMessageIds, and the static constructor has no
        /// line for it, because a const cannot be assigned.
        /// </summary>
        public const string ExtractionNameNotUnique = "B4F05EDB-4CBB-42E6-9AAB-2B7641655A6F";
        public static readonly Guid TimeDomainExtractionDecayTimeOutofRange;
        public static readonly Guid TimeDomainExtractionDecayTimeNotInStep;
        public static readonly Guid DataEntityTypeNotValidComparingToExtractionType;
        public static readonly Guid DataEntityOutputNumberUsedMoreThanOnce;
        public static readonly Guid XVectorAndYVectorPhysicalQuantityNotEqual;
        public static readonly Guid XVectorAndYVectorPreferredRectifierNotEqual;
        public static readonly Guid XVectorAndYVectorWaveformSizeNotEqual;
        public static readonly Guid XVectorAndYVectorExtractionBandStartNotEqual;
        public static readonly Guid XVectorAndYVectorExtractionBandStopNotEqual;
        public static readonly Guid XVectorAndYVectorExtractionRectifierNotEqual;
        public static readonly Guid XVectorExtractionTypeRectifierNotEqualToHarmonics;
        public static readonly Guid YVectorExtractionTypeRectifierNotEqualToHarmonics;
        public static readonly Guid MinimumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing;
        public static readonly Guid MaximumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing;
        public static readonly Guid XSpectrumHasPhase;
        public static readonly Guid YSpectrumHasPhase;
        public static readonly Guid DcInputSignalNonExistent;
        public static readonly Guid AcInputSignalNonExistent;
        public static readonly Guid AcInputSignalInvalidUnits;
        public static readonly Guid AcInputAPhysicalQuantityNotEqualsToAcInputBPhysicalQuantity;
        public static readonly Guid AcInputAProcessingBlockNotActive;
        public static readonly Guid AcInputBProcessingBlockNotActive;
        public static readonly Guid MultipleUsageOfProcessedWaveforms;
        public static readonly Guid RelayInputNotActive;
        public static readonly Guid XstatModuleDoesNotSupportBbpProcessingBlock;
        public static readonly Guid MaximumActiveXmsiModule;
        /// <summary>
        /// The class holds no message text itself. The only text-related step is the resource
        /// provider registered at the end of the static constructor, so the link from these
        /// identifiers to any wording lies outside this class.
        /// </summary>
        public static readonly Guid FieldbusAddressesUsageInvalid;
        public static readonly Guid FieldbusDuplicatedBit;
        public static readonly Guid FieldbusMaxMappingDuplications;
        public static readonly Guid ScalarComponentFieldbusRegisterHasNotActiveScalarComponent;
        public static readonly Guid AlarmFieldbusRegisterContainsNoActiveAlarm;
        public static readonly Guid AlarmValidityFieldbusRegisterContainsNoActiveAlarmLimits;
        public static readonly Guid FixedLimitAlarmContainsNoActiveLimits;
        public static readonly Guid ModbusModuleFieldbusRegisterContainsNoActiveModule;
        public static readonly Guid FieldbusBooleanEntityRegisterInactive;
        public static readonly Guid FieldbusRefreshOkRegisterInvalid;
        public static readonly Guid ModuleActivePortsCount;
        public static readonly Guid ModuleActiveGooseInterfaceCount;
        public static readonly Guid ModuleActiveModbusEthernetPortsCount;
        public static readonly Guid ModuleModbusEthernetAndSerialPortsNotSupported;
        public static readonly Guid FieldbusSignOfLifeCount;
        public static readonly Guid FieldbusExtractedDataCount;
        public static readonly Guid FieldbusExtractedDataValidityFlagCount;
        public static readonly Guid FieldbusDsiStatusCount;
        public static readonly Guid FieldbusOperatingModeStatusCount;
        public static readonly Guid FieldbusSensorStatusCount;
        public static readonly Guid FieldbusLogicalFunctionCount;
        public static readonly Guid FieldbusAlarmCount;
        public static readonly Guid FieldbusConstantCount;
        public static readonly Guid ModuleConstantsCount;
        public static readonly Guid MeasurementBlockUniqueProfibusPortBusAddresses;
        public static readonly Guid ModuleUniqueProfibusSerialPortIds;
        public static readonly Guid ProfibusPortBusAddressRange;
        public static readonly Guid SlotLengthValue;
        public static readonly Guid ProfibusInputSlotsTotalLength;
        public static readonly Guid ProfinetSlotsTotalLength;
        public static readonly Guid ProfibusOutputSlotsTotalLength;
        public static readonly Guid RedundancyPrimaryModuleCircularReference;
        public static readonly Guid MinimumActiveSlotsCount;
        public static readonly Guid MaximumActiveInputSlotsCount;
        public static readonly Guid MaximumProfibusActiveOutputSlotsCount;
        public static readonly Guid MaximumProfinetActiveOutputSlotsCount;
        public static readonly Guid MaximumActiveOutputProfiSafeSlotsCount;
        public static readonly Guid ProfiSafeFieldbusMemoryMapInvalid;
        public static readonly Guid SlotNumberInvalidRange;
        public static readonly Guid SlotDestinationAddressInvalidRange;
        public static readonly Guid ModuleMustBeSame;
        public static readonly Guid SamplingSettingsMustBeSame;
        public static readonly Guid TachoReferenceSettingsMustBeSame;
        public static readonly Guid WaveformSizeMustBeSame;
        public static readonly Guid PhysicalQuantityMustBeSame;
        public static readonly Guid MaxOneSelteToEntity;
        public static readonly Guid MaxOneShaftCenterlineDataEntity;
        public static readonly Guid MaxOneFUllSpectrumDataEntity;
        public static readonly Guid FilterAreNotEquals;
        public static readonly Guid XmsiModbusPortSerialInterfacePortIdNotUnique;
        public static readonly Guid XmsiProfibusModbusPortConflict;
        /// <summary>
        /// An identifier added to this list needs a matching assignment in the static constructor.
        /// Otherwise it stays default(Guid). Place that assignment before the registration call, so
        /// that a parse failure still prevents registration.
        /// </summary>
        public static readonly Guid HighPassCutOffFrequencyValidationWarning;
        public static readonly Guid GooseAddressConsecutive;
        public static readonly Guid GooseDeadBandEqualOrGreaterThanZero;

        static DmsValidationResultMessageProvider()
        {
            // Each assignment parses one identifier string with new Guid(string). One accepted
            // layout is 32 hex digits in hyphenated 8-4-4-4-12 groups, in either letter case: 36
            // characters in all, yielding 16 bytes. A null source throws ArgumentNullException and
            // a badly formed one throws FormatException, and either aborts the rest of this
            // constructor.
            SlotIdNotUniqueOnMeasurementBlock = new Guid(DmsValidationMessageIds.SlotIdNotUniqueOnMeasurementBlock);
            // This is copied as a string with no parsing, so a bad value here does not stop type
            // initialization. Any format problem shows up only where a consumer parses it.
            // Assignment order in this body does not follow the declaration order, which is
            // harmless, since no assignment reads another field.
            SlotIdOutOfRange = DmsValidationMessageIds.SlotIdOutOfRange;
            // Unlike most assignments here, the value is a literal in this class, so it changes
            // only by editing this line. It does not track any member of DmsValidationMessageIds.
            HighPassMustBeEnabled = new Guid("86D5F7F1-ECF0-46FD-9176-887EC9E6D5EB");
            NotUniqueOnModuleActiveOnes = new Guid(DmsValidationMessageIds.NotUniqueOnModuleActiveOnes);
            // This is another literal, like HighPassMustBeEnabled, and so are
            // HpLpRatioNotRespected and LogicalFunctionVotingNumberGreaterThanInputCount below.
            DsiMasterModuleNotActive = new Guid("FBE0430E-A045-4713-8E61-6E99376C8310");
            HpLpRatioNotRespected = new Guid("88F2005F-2A95-4693-A7F5-94BF4CF516A2");
            NameValidationMessage = new Guid(DmsValidationMessageIds.NameValidationMessage);
            LogicalFunctionContainsUnsupportedInputs = new Guid(DmsValidationMessageIds.LogicalFunctionContainsUnsupportedInputs);
            LogicalFunctionVotingNumberGreaterThanInputCount = new Guid("0A63368F-063E-4DC8-B0A1-EF8BA436FB38");
            LogicalFunctionActiveMinInputsCount = new Guid(DmsValidationMessageIds.LogicalFunctionActiveMinInputsCount);
            XtranLogicalFunctionActiveMaxInputsCount = new Guid(DmsValidationMessageIds.XtranLogicalFunctionActiveMaxInputsCount);
            XmsiLogicalFunctionActiveMaxInputsCount = new Guid(DmsValidationMessageIds.XmsiLogicalFunctionActiveMaxInputsCount);
            XtranAdvancedLogicalFunctionActiveMaxInputsCount = new Guid(DmsValidationMessageIds.XtranAdvancedLogicalFunctionActiveMaxInputsCount);
            XmsiAdvancedLogicalFunctionActiveMaxInputsCount = new Guid(DmsValidationMessageIds.XmsiAdvancedLogicalFunctionActiveMaxInputsCount);
            WrongAmountInputChannels = new Guid(DmsValidationMessageIds.WrongAmountInputChannels);
            DualProcessingBlocks = new Guid(DmsValidationMessageIds.DualProcessingBlocks);
            WrongAmountOfXtranDynamicInputChannels = new Guid(DmsValidationMessageIds.WrongAmountOfXtranDynamicInputChannels);
            WrongAmountOfXtranAuxiliaryInputChannels = new Guid(DmsValidationMessageIds.WrongAmountOfXtranAuxiliaryInputChannels);
            WrongAmountOfMainPathExtraction = new Guid(DmsValidationMessageIds.WrongAmountOfMainPathExtraction);
            WrongAmountOfDualShaftRelativeProcessingBlocks = new Guid(DmsValidationMessageIds.WrongAmountOfDualShaftRelativeProcessingBlocks);
            RelayNotEnergized = new Guid(DmsValidationMessageIds.RelayNotEnergized);
            RelayNotLatched = new Guid(DmsValidationMessageIds.RelayNotLatched);
            ActiveAlarmsMustBeAssignedToActiveRelayOutput = new Guid(DmsValidationMessageIds.ActiveAlarmsMustBeAssignedToActiveRelayOutput);
            AnalogOutputsOutputTypeNotAllowed = new Guid(DmsValidationMessageIds.AnalogOutputsOutputTypeNotAllowed);
            MoreThanTwoDynamicProcessingBlocks = new Guid(DmsValidationMessageIds.MoreThanTwoDynamicProcessingBlocks);
            MoreThanOneDcProcessingBlocks = new Guid(DmsValidationMessageIds.MoreThanOneDcProcessingBlocks);
            MoreThanTwoTachoProcessingBlocks = new Guid(DmsValidationMessageIds.MoreThanTwoTachoProcessingBlocks);
            GearboxDividerOutOfRange = new Guid(DmsValidationMessageIds.GearboxDividerOutOfRange);
            GearboxMultiplierOutOfRange = new Guid(DmsValidationMessageIds.GearboxMultiplierOutOfRange);
            // The eight identifiers declared between GearboxMultiplierOutOfRange and this field
            // were already set by their initializers, so they are skipped here. Assigning one
            // again inside this constructor would compile, but it would overwrite the
            // initializer's value.
            RealTimeNetworkChannelIdNotInRange = new Guid(DmsValidationMessageIds.RealTimeNetworkChannelIdNotInRange);
            ShaftProjectionOrNotchLengthMultipliedByPulsesPerRevolutionSmallerThanShaftCircumference = new Guid(DmsValidationMessageIds.ShaftProjectionOrNotchLengthMultipliedByPulsesPerRevolutionSmallerThanShaftCircumference);
            DmsXtranDynamicInputIdNotUnique = new Guid(DmsValidationMessageIds.DmsXtranDynamicInputIdNotUnique);
            DefaultDmsXtranInputChannelModuleValidation = new Guid(DmsValidationMessageIds.DefaultDmsXtranInputChannelModuleValidation);
            BandwidthTooBig = new Guid(DmsValidationMessageIds.BandwidthTooBig);
            PositionExtractionAndEntityMuseBeActive = new Guid(DmsValidationMessageIds.PositionExtractionAndEntityMuseBeActive);
            GapExtractionAndEntityMuseBeActive = new Guid(DmsValidationMessageIds.GapExtractionAndEntityMuseBeActive);
            SpeedReferenceNotActive = new Guid(DmsValidationMessageIds.SpeedReferenceNotActive);
            SpeedReferenceNotOnSameModule = new Guid(DmsValidationMessageIds.SpeedReferenceNotOnSameModule);
            InvalidInputChannelCouplingNotEqualToAc = new Guid(DmsValidationMessageIds.InvalidInputChannelCouplingNotEqualToAc);
            InvalidAnalogHpFilterForIso = new Guid(DmsValidationMessageIds.InvalidAnalogHpFilterForIso);
            InsuffiscientAngleBetweenTwoInputChannel = new Guid(DmsValidationMessageIds.InsuffiscientAngleBetweenTwoInputChannel);
            NoIntegrationPossibleWhenHpDisabled = new Guid(DmsValidationMessageIds.NoIntegrationPossibleWhenHpDisabled);
            FrequencyDomainExtractionHarmonicNumberInt = new Guid(DmsValidationMessageIds.FrequencyDomainExtractionHarmonicNumberInt);
            FrequencyDomainExtractionTachoInputNeeded = new Guid(DmsValidationMessageIds.FrequencyDomainExtractionTachoInputNeeded);
            FrequencyExtractionHaveNotTheSameBandStartStopUnitGroup = new Guid(DmsValidationMessageIds.FrequencyExtractionHaveNotTheSameBandStartStopUnitGroup);
            BandStartStopExpressedInOrderMustHaveSpeedReference = new Guid(DmsValidationMessageIds.BandStartStopExpressedInOrderMustHaveSpeedReference);
            AlarmLimitLimitNotNull = new Guid(DmsValidationMessageIds.AlarmLimitLimitNotNull);
            AlarmLimitHysteresisNotNull = new Guid(DmsValidationMessageIds.AlarmLimitHysteresisNotNull);
            AlarmLimitTimeDelayBetweenZeroAndSixty = new Guid(DmsValidationMessageIds.AlarmLimitTimeDelayBetweenZeroAndSixty);
            AlarmLimitLimitPhysicalQuantity = new Guid(DmsValidationMessageIds.AlarmLimitLimitPhysicalQuantity);
            AlarmLimitHysteresisPhysicalQuantity = new Guid(DmsValidationMessageIds.AlarmLimitHysteresisPhysicalQuantity);
            AlarmRealTimeNetworkSlotIdNotUnique = new Guid(DmsValidationMessageIds.AlarmRealTimeNetworkSlotIdNotUnique);
            AlarmLimitNotInOrder = new Guid(DmsValidationMessageIds.AlarmLimitNotInOrder);
            AlarmLimitHysteresisNotGreater = new Guid(DmsValidationMessageIds.AlarmLimitHysteresisNotGreater);
            AdaptiveMonitoringLimitsCoefficientOutOfRange = new Guid(DmsValidationMessageIds.AdaptiveMonitoringLimitsCoefficientOutOfRange);
            AdaptiveMonitoringLimitsLowerLimitOutOfRange = new Guid(DmsValidationMessageIds.AdaptiveMonitoringLimitsLowerLimitOutOfRange);
            AdaptiveMonitoringLimitsUpperLimitOutOfRange = new Guid(DmsValidationMessageIds.AdaptiveMonitoringLimitsUpperLimitOutOfRange);
            AdaptiveMonitoringInputNotSelected = new Guid(DmsValidationMessageIds.AdaptiveMonitoringInputNotSelected);
            AdaptiveMonitoringInputNotActive = new Guid(DmsValidationMessageIds.AdaptiveMonitoringInputNotActive);
            AlarmMonitoringInputNotUnique = new Guid(DmsValidationMessageIds.AlarmMonitoringInputNotUnique);
            LimitOutOfRange = new Guid(DmsValidationMessageIds.LimitOutOfRange);
            LimitOutOfRangeTripMultiplier = new Guid(DmsValidationMessageIds.LimitOutOfRangeTripMultiplier);
            LimitOutOfRangeAdaptive = new Guid(DmsValidationMessageIds.LimitOutOfRangeAdaptive);
            TripMultiplierAndAdaptiveMonitoringEnabled = new Guid(DmsValidationMessageIds.TripMultiplierAndAdaptiveMonitoringEnabled);
            AlarmNotAssignedToActiveRelayOutput = new Guid(DmsValidationMessageIds.AlarmNotAssignedToActiveRelayOutput);
            OverlappingAlarmLimits = new Guid(DmsValidationMessageIds.OverlappingAlarmLimits);
            DuplicateAdaptiveMonitoringCoefficientValue = new Guid(DmsValidationMessageIds.DuplicateAdaptiveMonitoringCoefficientValue);
            OverlappingAdaptiveMonitoringAlarmLimit = new Guid(DmsValidationMessageIds.OverlappingAdaptiveMonitoringAlarmLimit);
            // ExtractionNameNotUnique, declared between this field and the next one assigned, is a
            // const and needs no line here.
            HysteresisValidationMessage = new Guid(DmsValidationMessageIds.HysteresisValidationMessage);
            TimeDomainExtractionDecayTimeOutofRange = new Guid(DmsValidationMessageIds.TimeDomainExtractionDecayTimeOutofRange);
            TimeDomainExtractionDecayTimeNotInStep = new Guid(DmsValidationMessageIds.TimeDomainExtractionDecayTimeNotInStep);
            DataEntityTypeNotValidComparingToExtractionType = new Guid(DmsValidationMessageIds.DataEntityTypeNotValidComparingToExtractionType);
            DataEntityOutputNumberUsedMoreThanOnce = new Guid(DmsValidationMessageIds.DataEntityOutputNumberUsedMoreThanOnce);
            XVectorAndYVectorPhysicalQuantityNotEqual = new Guid(DmsValidationMessageIds.XVectorAndYVectorPhysicalQuantityNotEqual);
            XVectorAndYVectorPreferredRectifierNotEqual = new Guid(DmsValidationMessageIds.XVectorAndYVectorPreferredRectifierNotEqual);
            XVectorAndYVectorWaveformSizeNotEqual = new Guid(DmsValidationMessageIds.XVectorAndYVectorWaveformSizeNotEqual);
            XVectorAndYVectorExtractionBandStartNotEqual = new Guid(DmsValidationMessageIds.XVectorAndYVectorExtractionBandStartNotEqual);
            XVectorAndYVectorExtractionBandStopNotEqual = new Guid(DmsValidationMessageIds.XVectorAndYVectorExtractionBandStopNotEqual);
            XVectorAndYVectorExtractionRectifierNotEqual = new Guid(DmsValidationMessageIds.XVectorAndYVectorExtractionRectifierNotEqual);
            XVectorExtractionTypeRectifierNotEqualToHarmonics = new Guid(DmsValidationMessageIds.XVectorExtractionTypeRectifierNotEqualToHarmonics);
            YVectorExtractionTypeRectifierNotEqualToHarmonics = new Guid(DmsValidationMessageIds.YVectorExtractionTypeRectifierNotEqualToHarmonics);
            // This assignment is split over two lines only because of the name's length. The
            // source member in DmsValidationMessageIds carries exactly the same name, as does the
            // Maximum counterpart that follows.
            MinimumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing =
                new Guid(DmsValidationMessageIds.MinimumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing);
            MaximumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing =
                new Guid(DmsValidationMessageIds.MaximumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing);
            XSpectrumHasPhase = new Guid(DmsValidationMessageIds.XSpectrumHasPhase);
            YSpectrumHasPhase = new Guid(DmsValidationMessageIds.YSpectrumHasPhase);
            DcInputSignalNonExistent = new Guid(DmsValidationMessageIds.DcInputSignalNonExistent);
            AcInputSignalNonExistent = new Guid(DmsValidationMessageIds.AcInputSignalNonExistent);
            AcInputSignalInvalidUnits = new Guid(DmsValidationMessageIds.AcInputSignalInvalidUnits);
            AcInputAPhysicalQuantityNotEqualsToAcInputBPhysicalQuantity = new Guid(DmsValidationMessageIds.AcInputAPhysicalQuantityNotEqualsToAcInputBPhysicalQuantity);
            AcInputAProcessingBlockNotActive = new Guid(DmsValidationMessageIds.AcInputAProcessingBlockNotActive);
            AcInputBProcessingBlockNotActive = new Guid(DmsValidationMessageIds.AcInputBProcessingBlockNotActive);
            MultipleUsageOfProcessedWaveforms = new Guid(DmsValidationMessageIds.MultipleUsageOfProcessedWaveforms);
            RelayInputNotActive = new Guid(DmsValidationMessageIds.RelayInputNotActive);
            XstatModuleDoesNotSupportBbpProcessingBlock = new Guid(DmsValidationMessageIds.XstatModuleDoesNotSupportBbpProcessingBlock);
            MaximumActiveXmsiModule = new Guid(DmsValidationMessageIds.MaximumActiveXmsiModule);
            FieldbusAddressesUsageInvalid = new Guid(DmsValidationMessageIds.FieldbusAddressesUsageInvalid);
            FieldbusDuplicatedBit = new Guid(DmsValidationMessageIds.FieldbusDuplicatedBit);
            FieldbusMaxMappingDuplications = new Guid(DmsValidationMessageIds.FieldbusMaxMappingDuplications);
            ScalarComponentFieldbusRegisterHasNotActiveScalarComponent = new Guid(DmsValidationMessageIds.ScalarComponentFieldbusRegisterHasNotActiveScalarComponent);
            AlarmFieldbusRegisterContainsNoActiveAlarm = new Guid(DmsValidationMessageIds.AlarmFieldbusRegisterContainsNoActiveAlarm);
            AlarmValidityFieldbusRegisterContainsNoActiveAlarmLimits = new Guid(DmsValidationMessageIds.AlarmValidityFieldbusRegisterContainsNoActiveAlarmLimits);
            FixedLimitAlarmContainsNoActiveLimits = new Guid(DmsValidationMessageIds.FixedLimitAlarmContainsNoActiveLimits);
            ModbusModuleFieldbusRegisterContainsNoActiveModule = new Guid(DmsValidationMessageIds.ModbusModuleFieldbusRegisterContainsNoActiveModule);
            FieldbusBooleanEntityRegisterInactive = new Guid(DmsValidationMessageIds.FieldbusBooleanEntityRegisterInactive);
            FieldbusRefreshOkRegisterInvalid = new Guid(DmsValidationMessageIds.FieldbusRefreshOkRegisterInvalid);
            ModuleActivePortsCount = new Guid(DmsValidationMessageIds.ModuleActivePortsCount);
            ModuleActiveGooseInterfaceCount = new Guid(DmsValidationMessageIds.ModuleActiveGooseInterfaceCount);
            ModuleActiveModbusEthernetPortsCount = new Guid(DmsValidationMessageIds.ModuleActiveModbusEthernetPortsCount);
            ModuleModbusEthernetAndSerialPortsNotSupported = new Guid(DmsValidationMessageIds.ModuleModbusEthernetAndSerialPortsNotSupported);
            // Reading any identifier elsewhere, for example FieldbusAlarmCount, triggers this
            // constructor if it has not yet run. The resource registration below can therefore
            // happen as a side effect of the first identifier some code touches, not only through
            // Register.
            FieldbusSignOfLifeCount = new Guid(DmsValidationMessageIds.FieldbusSignOfLifeCount);
            FieldbusExtractedDataCount = new Guid(DmsValidationMessageIds.FieldbusExtractedDataCount);
            FieldbusExtractedDataValidityFlagCount = new Guid(DmsValidationMessageIds.FieldbusExtractedDataValidityFlagCount);
            FieldbusDsiStatusCount = new Guid(DmsValidationMessageIds.FieldbusDsiStatusCount);
            FieldbusOperatingModeStatusCount = new Guid(DmsValidationMessageIds.FieldbusOperatingModeStatusCount);
            FieldbusSensorStatusCount = new Guid(DmsValidationMessageIds.FieldbusSensorStatusCount);
            FieldbusLogicalFunctionCount = new Guid(DmsValidationMessageIds.FieldbusLogicalFunctionCount);
            FieldbusAlarmCount = new Guid(DmsValidationMessageIds.FieldbusAlarmCount);
            FieldbusConstantCount = new Guid(DmsValidationMessageIds.FieldbusConstantCount);
            ModuleConstantsCount = new Guid(DmsValidationMessageIds.ModuleConstantsCount);
            MeasurementBlockUniqueProfibusPortBusAddresses = new Guid(DmsValidationMessageIds.MeasurementBlockUniqueProfibusPortBusAddresses);
            ModuleUniqueProfibusSerialPortIds = new Guid(DmsValidationMessageIds.ModuleUniqueProfibusSerialPortIds);
            ProfibusPortBusAddressRange = new Guid(DmsValidationMessageIds.ProfibusPortBusAddressRange);
            SlotLengthValue = new Guid(DmsValidationMessageIds.SlotLengthValue);
            ProfibusInputSlotsTotalLength = new Guid(DmsValidationMessageIds.ProfibusInputSlotsTotalLength);
            ProfinetSlotsTotalLength = new Guid(DmsValidationMessageIds.ProfinetSlotsTotalLength);
            ProfibusOutputSlotsTotalLength = new Guid(DmsValidationMessageIds.ProfibusOutputSlotsTotalLength);
            RedundancyPrimaryModuleCircularReference = new Guid(DmsValidationMessageIds.RedundancyPrimaryModuleCircularReference);
            MinimumActiveSlotsCount = new Guid(DmsValidationMessageIds.MinimumActiveSlotsCount);
            MaximumActiveInputSlotsCount = new Guid(DmsValidationMessageIds.MaximumActiveInputSlotsCount);
            MaximumProfibusActiveOutputSlotsCount = new Guid(DmsValidationMessageIds.MaximumProfibusActiveOutputSlotsCount);
            MaximumProfinetActiveOutputSlotsCount = new Guid(DmsValidationMessageIds.MaximumProfinetActiveOutputSlotsCount);
            MaximumActiveOutputProfiSafeSlotsCount = new Guid(DmsValidationMessageIds.MaximumActiveOutputProfiSafeSlotsCount);
            ProfiSafeFieldbusMemoryMapInvalid = new Guid(DmsValidationMessageIds.ProfiSafeFieldbusMemoryMapInvalid);
            SlotNumberInvalidRange = new Guid(DmsValidationMessageIds.SlotNumberInvalidRange);
            SlotDestinationAddressInvalidRange = new Guid(DmsValidationMessageIds.SlotDestinationAddressInvalidRange);
            ModuleMustBeSame = new Guid(DmsValidationMessageIds.ModuleMustBeSame);
            SamplingSettingsMustBeSame = new Guid(DmsValidationMessageIds.SamplingSettingsMustBeSame);
            TachoReferenceSettingsMustBeSame = new Guid(DmsValidationMessageIds.TachoReferenceSettingsMustBeSame);
            WaveformSizeMustBeSame = new Guid(DmsValidationMessageIds.WaveformSizeMustBeSame);
            PhysicalQuantityMustBeSame = new Guid(DmsValidationMessageIds.PhysicalQuantityMustBeSame);
            // Names such as MaxOneSelteToEntity and MaxOneFUllSpectrumDataEntity must match the
            // DmsValidationMessageIds members exactly, including letter case, because C#
            // identifiers are case-sensitive.
            MaxOneSelteToEntity = new Guid(DmsValidationMessageIds.MaxOneSelteToEntity);
            MaxOneShaftCenterlineDataEntity = new Guid(DmsValidationMessageIds.MaxOneShaftCenterlineDataEntity);
            MaxOneFUllSpectrumDataEntity = new Guid(DmsValidationMessageIds.MaxOneFUllSpectrumDataEntity);
            FilterAreNotEquals = new Guid(DmsValidationMessageIds.FilterAreNotEquals);
            XmsiModbusPortSerialInterfacePortIdNotUnique = new Guid(DmsValidationMessageIds.XmsiModbusPortSerialInterfacePortIdNotUnique);
            XmsiProfibusModbusPortConflict = new Guid(DmsValidationMessageIds.XmsiProfibusModbusPortConflict);
            HighPassCutOffFrequencyValidationWarning = new Guid(DmsValidationMessageIds.HighPassCutOffFrequencyValidationWarning);
            GooseAddressConsecutive = new Guid(DmsValidationMessageIds.GooseAddressConsecutive);
            GooseDeadBandEqualOrGreaterThanZero = new Guid(DmsValidationMessageIds.GooseDeadBandEqualOrGreaterThanZero);

            // This runs last, after every Guid has parsed, so the provider is registered only when
            // initialization has fully succeeded; a throw earlier in the body skips it.
            // ResourceManager(Type) looks up resources named after the type's full name,
            // ch.AlraBex.Lantaria.Configuration.Dms.DmsValidationResultMessageProvider, in the
            // type's own assembly. It loads them on first lookup, not at construction. Since the
            // static constructor runs once, registration happens once.
            LantariaResourceHelper.RegisterResourceProvider(DmsValidationMessageIds.ResourceProviderKey, new ResourceManager(typeof(DmsValidationResultMessageProvider)));
        }

        /// <summary>
        /// The body is empty. A call has effect only because invoking a static method runs the
        /// static constructor first if it has not run yet, which sets every identifier and
        /// registers the resource provider. Repeated calls do nothing further, and a call after a
        /// failed initialization throws TypeInitializationException.
        /// </summary>
        public static void Register()
        {
        }
    }
}
