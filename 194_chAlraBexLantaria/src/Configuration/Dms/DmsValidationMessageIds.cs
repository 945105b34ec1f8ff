namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	internal static class DmsValidationMessageIds
	{
		public const string SlotIdNotUniqueOnMeasurementBlock = "1710B106-FF01-4744-B30C-44CA85C1E08A";

		public const string SlotIdOutOfRange = "AE8A1C57-3C10-4E2F-80ED-6F2D5FB46B5E";

		public const string NotUniqueOnModuleActiveOnes = "D011F91B-0D29-4E12-BBE9-71FBBF4271E5";

		public const string NameValidationMessage = "EE881BDE-A8D4-4120-AFD4-76917324D928";

		public const string LogicalFunctionContainsUnsupportedInputs = "AA3BB72D-E93B-4E21-B29A-18283E51154D";

		public const string LogicalFunctionActiveMinInputsCount = "2113F6C8-D6D1-493C-A9CE-6896C1190BAF";

		public const string XtranLogicalFunctionActiveMaxInputsCount = "72E68EB0-3831-4B3B-8B0C-911482087E98";

		public const string XmsiLogicalFunctionActiveMaxInputsCount = "6B49616B-0F81-46BA-897B-6A30A17EB842";

		public const string XtranAdvancedLogicalFunctionActiveMaxInputsCount = "88B0A358-4A73-49BE-8DD0-B119EFEEB147";

		public const string XmsiAdvancedLogicalFunctionActiveMaxInputsCount = "DF518693-18A0-45B1-97FE-140B271B9F36";

		public const string WrongAmountInputChannels = "B4011C88-CBA6-45AE-B96C-3C5590216E49";

		public const string DualProcessingBlocks = "25D2A0D1-C1B2-417E-A271-49D7C400252B";

		public const string WrongAmountOfXtranDynamicInputChannels = "21324DF8-130C-4631-9E0C-E87D8AE454CC";

		public const string WrongAmountOfXtranAuxiliaryInputChannels = "E2CFD713-C7A3-40BD-82B4-45349D32667E";

		public const string WrongAmountOfMainPathExtraction = "0AF997B1-B4F6-4184-A658-18E7A4D67F38";

		public const string WrongAmountOfDualShaftRelativeProcessingBlocks = "3A6E3CCC-8158-4D04-BCC4-7A21A9254713";

		public const string RelayNotEnergized = "BC644C38-7D52-4550-8BC3-9417D34C30FF";

		public const string RelayNotLatched = "C0B388CD-19B6-4E35-9186-70E48E8CFFA2";

		public const string ActiveAlarmsMustBeAssignedToActiveRelayOutput = "B41CB86F-74C4-4A29-B9B4-CECCC338FDE1";

		public const string AnalogOutputsOutputTypeNotAllowed = "12FDE58F-A8FA-4976-A213-3906FD3B1A8F";

		public const string MoreThanTwoDynamicProcessingBlocks = "20F6C4A6-F1BA-4FB3-BCF6-C1A6078FD5EF";

		public const string MoreThanOneDcProcessingBlocks = "930EF58A-C94F-4C47-9A51-4BDBBF83D7EF";

		public const string MoreThanTwoTachoProcessingBlocks = "6EE6AE06-0F14-40B6-9212-5F4C703985C7";

		public const string GearboxDividerOutOfRange = "AB8C79F3-F4E5-4BDE-AE84-207E1BF1E447";

		public const string GearboxMultiplierOutOfRange = "DC9EA8DC-CF11-402E-855D-0F94701F509C";

		public const string RealTimeNetworkChannelIdNotInRange = "A166BDF5-EE23-420D-A3BA-03B70F29F339";

		public const string ShaftProjectionOrNotchLengthMultipliedByPulsesPerRevolutionSmallerThanShaftCircumference = "EC0B6996-2EF0-4957-BEFD-FCC8AB6CAD31";

		public const string DmsXtranDynamicInputIdNotUnique = "DC514124-942C-49D2-9407-ABA336B60C6B";

		public const string DefaultDmsXtranInputChannelModuleValidation = "444133E8-FE91-4E86-897E-60CD41030ABE";

		public const string BandwidthTooBig = "769D172C-BAE1-43A1-A558-E54E89FB9D9E";

		public const string PositionExtractionAndEntityMuseBeActive = "3311E36F-7C1A-430A-8B50-9BFFDAED8CED";

		public const string GapExtractionAndEntityMuseBeActive = "08DB19E7-8BCB-42AF-841E-88587245E887";

		public const string SpeedReferenceNotActive = "62CFCFB4-8FAF-4722-8576-EE475827B87A";

		public const string SpeedReferenceNotOnSameModule = "40245583-EEAE-4357-8273-611FC958CB4A";

		public const string InvalidInputChannelCouplingNotEqualToAc = "4A6F659A-25EA-482A-8ADA-965AF90CDBC1";

		public const string InvalidAnalogHpFilterForIso = "7A6AF668-3769-4456-AF67-35A23ABE5A2E";

		public const string InsuffiscientAngleBetweenTwoInputChannel = "D55F7363-0F97-4D85-B859-EF9A21D5A3D0";

		public const string NoIntegrationPossibleWhenHpDisabled = "8A98A81E-BB19-4774-95BC-2BFE68F18F21";

		public const string FrequencyDomainExtractionHarmonicNumberInt = "7ADAA423-122D-44AF-96B1-35B56014DF8C";

		public const string FrequencyDomainExtractionTachoInputNeeded = "A2F48F5F-3B66-44B7-87DA-4B3586A292C3";

		public const string FrequencyExtractionHaveNotTheSameBandStartStopUnitGroup = "05102D8A-91B8-499C-93FC-0BCB4F05998C";

		public const string BandStartStopExpressedInOrderMustHaveSpeedReference = "0BFC5CBA-E38F-45CD-A0A5-983957F17D3B";

		public const string AlarmLimitLimitNotNull = "3F1B2556-6665-442D-8FDD-1FDC4B681734";

		public const string AlarmLimitHysteresisNotNull = "56CFDD53-9BF1-4F25-9C56-86BB4DE599A9";

		public const string AlarmLimitTimeDelayBetweenZeroAndSixty = "9B7DECEA-868F-4615-B03F-B96F4BC0AD9A";

		public const string AlarmLimitLimitPhysicalQuantity = "E101EF2C-51D2-4118-9BC1-6485CC1745FC";

		public const string AlarmLimitHysteresisPhysicalQuantity = "26B1C7BA-0268-4B8A-839B-B0272F783812";

		public const string AlarmRealTimeNetworkSlotIdNotUnique = "86A89BE8-78F2-4934-98A3-13DCBF02CA3A";

		public const string AlarmLimitNotInOrder = "717D55A7-3464-47DB-8CD5-1DF5DB94DFD3";

		public const string AlarmLimitHysteresisNotGreater = "2D634615-66EA-4EA2-9F8B-5E11E7C1C6E9";

		public const string AdaptiveMonitoringLimitsCoefficientOutOfRange = "1A18F88B-235A-4ECE-9B56-771B42F77D98";

		public const string AdaptiveMonitoringLimitsLowerLimitOutOfRange = "71174085-822A-4E43-A3A8-DE8A988E1C97";

		public const string AdaptiveMonitoringLimitsUpperLimitOutOfRange = "FA039848-21BE-41F0-97B6-B872174FAFDC";

		public const string AdaptiveMonitoringInputNotSelected = "A84095E0-02CB-4E44-899F-497FC38423B6";

		public const string AdaptiveMonitoringInputNotActive = "7F1D1C4A-3290-4EB5-9CB2-EA8F2B808D79";

		public const string AlarmMonitoringInputNotUnique = "AFC12E4C-103D-4010-B104-9C5FDD9FB6B1";

		public const string LimitOutOfRange = "2895E31F-EC71-4419-87C8-C663B4C38A56";

		public const string LimitOutOfRangeTripMultiplier = "EFF1D6D5-017E-425F-B6AD-9C9F2D0914EC";

		public const string LimitOutOfRangeAdaptive = "CEE3104B-D29D-4D35-B53D-CC772163710D";

		public const string TripMultiplierAndAdaptiveMonitoringEnabled = "54A26DFE-259D-4F66-BE8E-5963007D3962";

		public const string AlarmNotAssignedToActiveRelayOutput = "81BD5A91-DCF6-42D9-BB4C-279A4A5F13A8";

		public const string OverlappingAlarmLimits = "72C20CE5-80BA-4477-B0F3-48F99FE270F0";

		public const string DuplicateAdaptiveMonitoringCoefficientValue = "5678ECF1-4835-46A1-A09F-4A4733974492";

		public const string OverlappingAdaptiveMonitoringAlarmLimit = "F033E748-79BC-4E51-B6C2-683531B69207";

		public const string HysteresisValidationMessage = "90F7D00A-30E0-4548-B948-DF7302AF0250";

		public const string TimeDomainExtractionDecayTimeOutofRange = "8AF408B3-C335-4671-9F03-F1B49DC9D8CB";

		public const string TimeDomainExtractionDecayTimeNotInStep = "3C2DBBBB-C083-4A17-B2F8-C9D67A5CD0A0";

		public const string DataEntityTypeNotValidComparingToExtractionType = "83AF70CB-048A-442E-995F-B8AA37354B65";

		public const string DataEntityOutputNumberUsedMoreThanOnce = "4FE3550A-931E-4D5B-B33B-B8CB6DD0A31C";

		public const string XVectorAndYVectorPhysicalQuantityNotEqual = "1DCD74B3-B28F-4684-91AB-490548228DAC";

		public const string XVectorAndYVectorPreferredRectifierNotEqual = "7C62D3E6-1B76-47AC-9E68-BCA78A637A37";

		public const string XVectorAndYVectorWaveformSizeNotEqual = "F4ECAA7F-293E-40E2-B137-23E294DE6253";

		public const string XVectorAndYVectorExtractionBandStartNotEqual = "C4ADC715-8733-4D03-A991-B9297C49F9E2";

		public const string XVectorAndYVectorExtractionBandStopNotEqual = "3408D35C-D12F-4396-9296-F2E44631B47C";

		public const string XVectorAndYVectorExtractionRectifierNotEqual = "5C6F4E5F-4A85-46EE-9806-12E3ECCB9364";

		public const string XVectorExtractionTypeRectifierNotEqualToHarmonics = "AB4D5BF1-5AD4-4F8B-A10C-3E75CC297F9C";

		public const string YVectorExtractionTypeRectifierNotEqualToHarmonics = "46ADB902-4EF0-4D53-A381-DA507F2D9F4B";

		public const string MinimumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing = "5E897B24-6344-4E03-9F8A-6E6B4F00D94C";

		public const string MaximumFullDisplayRangeCannotBeDeterminedBasedOnXAndYChannelsBecauseSomeDataAreMissing = "F422F8C4-5CD4-49E8-96BE-692F5FD2F6BF";

		public const string XSpectrumHasPhase = "37B418D7-E089-43C4-9657-A690D9F0A3F2";

		public const string YSpectrumHasPhase = "6A7F3102-8ECC-4BC9-841A-DCC3317B3712";

		public const string DcInputSignalNonExistent = "84B8116C-E31F-4A07-BFD9-7D536B49F693";

		public const string AcInputSignalNonExistent = "17C983EC-02D0-4697-803A-DB5D03255345";

		public const string AcInputSignalInvalidUnits = "DD98B845-672C-45C4-A3B0-FC0D73D4886A";

		public const string AcInputAPhysicalQuantityNotEqualsToAcInputBPhysicalQuantity = "CC5727BC-238B-4C14-8E5F-4E54F1F875A6";

		public const string AcInputAProcessingBlockNotActive = "FCFB3EF2-6790-45A4-A139-DA27F7F914E8";

		public const string AcInputBProcessingBlockNotActive = "53AE2402-3902-4CE6-B7EE-7D086233C1DF";

		public const string MultipleUsageOfProcessedWaveforms = "64BBA7F4-1D96-419A-88F4-DA0E7A1CAE7B";

		public const string RelayInputNotActive = "C0CBF7D8-65EE-4A16-876A-4BFC33D517E9";

		public const string XstatModuleDoesNotSupportBbpProcessingBlock = "812FB1B0-5175-4299-98D9-8D6928EF1BF7";

		public const string MaximumActiveXmsiModule = "566455B0-8F15-452F-AEB3-A78EEEA3A355";

		public const string FieldbusAddressesUsageInvalid = "9297749D-C501-4B3E-85BC-37A6E37CD5B5";

		public const string FieldbusDuplicatedBit = "F843EB44-8118-44AA-8449-887A51284D0B";

		public const string FieldbusMaxMappingDuplications = "8EA6FEDB-696B-49BF-83FA-758E17E24D1B";

		public const string ScalarComponentFieldbusRegisterHasNotActiveScalarComponent = "165BA936-2EAA-49B2-A4E8-AAFB8EE3391B";

		public const string AlarmFieldbusRegisterContainsNoActiveAlarm = "330EC6DA-FB96-4270-882A-C7CDB90318EF";

		public const string AlarmValidityFieldbusRegisterContainsNoActiveAlarmLimits = "F50C9FB2-789A-4A0E-BFC5-F41B6616628E";

		public const string FixedLimitAlarmContainsNoActiveLimits = "CF1D2827-9ADB-43CD-BB3A-D3B2E25B5BDE";

		public const string ModbusModuleFieldbusRegisterContainsNoActiveModule = "D8AAAD9E-E499-4341-B9F3-F58E1DA79B11";

		public const string FieldbusBooleanEntityRegisterInactive = "CC5797FD-7CC3-48D3-8A9C-12D301B9E75E";

		public const string FieldbusRefreshOkRegisterInvalid = "CC0747C5-B531-4E38-BB4F-0603BD74540C";

		public const string ModuleActivePortsCount = "5B660326-AF99-4BD7-9BDC-7A01248BD144";

		public const string ModuleActiveGooseInterfaceCount = "1D30A2DC-6FAB-49B3-A6D8-10FF1CEF1BE3";

		public const string ModuleActiveModbusEthernetPortsCount = "ACD7D665-F8DD-4CD7-B5BE-100DF4777EE6";

		public const string ModuleModbusEthernetAndSerialPortsNotSupported = "B7865688-2170-446F-A880-DF1355A2BBA1";

		public const string FieldbusSignOfLifeCount = "EC33B16B-33E0-48A4-8898-59DE498AED5E";

		public const string FieldbusExtractedDataCount = "30DB1B31-2229-4EC7-8D6E-16A2256FA0E2";

		public const string FieldbusExtractedDataValidityFlagCount = "DCAFFCD4-CF8C-4A8B-924D-4A69D1ADD033";

		public const string FieldbusDsiStatusCount = "D8B296AF-73C8-4F77-954A-EF215C34A883";

		public const string FieldbusOperatingModeStatusCount = "C21113A6-F4FC-425D-8B6F-6F03E4328B1A";

		public const string FieldbusSensorStatusCount = "274BDE1D-0309-4E1F-AEED-0B5FE0ECF3F3";

		public const string FieldbusLogicalFunctionCount = "51B08F6C-3261-4BDD-B54A-924C05FB99A5";

		public const string FieldbusAlarmCount = "B2DE06E7-CCC6-4D71-8A8B-2BC4372C8A02";

		public const string FieldbusConstantCount = "F8298442-7E98-4CC8-AF7E-5D59E09D10E9";

		public const string ModuleConstantsCount = "93EDDC87-3D6E-447A-854D-A7699ADAED02";

		public const string MeasurementBlockUniqueProfibusPortBusAddresses = "A5CD23AC-98B9-432A-9E2B-0D9EB70884A8";

		public const string ModuleUniqueProfibusSerialPortIds = "E6522B0E-C6D3-4269-B3BA-7725751248BB";

		public const string ProfibusPortBusAddressRange = "73EBEDB3-7658-4801-8F29-19D401FA0AB8";

		public const string SlotLengthValue = "9B4445AD-59BE-4BE5-8975-098B7EDB72CD";

		public const string ProfibusInputSlotsTotalLength = "7CD3AE60-48A7-404D-B3F9-0FF54A228705";

		public const string ProfinetSlotsTotalLength = "6CBCD815-25BC-4DB7-96AB-5C809683C3C3";

		public const string ProfibusOutputSlotsTotalLength = "6DAD0765-04CB-4384-9FD0-7EC5CBF4A93A";

		public const string RedundancyPrimaryModuleCircularReference = "04DC9D8B-E3BA-4928-B60A-8EF7A97D910A";

		public const string MinimumActiveSlotsCount = "CB0F8D4C-BBB8-4D32-8474-D0400AF1EC8D";

		public const string MaximumActiveInputSlotsCount = "850D7E04-1300-4B16-9DBB-8B1E2D69017D";

		public const string MaximumProfibusActiveOutputSlotsCount = "54BAC6AA-2661-40B4-ABEC-5B17AFC466C2";

		public const string MaximumProfinetActiveOutputSlotsCount = "0BF845BE-34A2-4555-8EFC-087D9FF5F5EF";

		public const string MaximumActiveOutputProfiSafeSlotsCount = "7591A881-1E65-46DB-8E84-117928D5C56E";

		public const string ProfiSafeFieldbusMemoryMapInvalid = "EB4ABF41-FA4D-4143-BBFD-218216DF7891";

		public const string SlotNumberInvalidRange = "2E1CA0D0-3A06-4968-9D51-2E8498E28191";

		public const string SlotDestinationAddressInvalidRange = "4AE8275C-CCBA-403E-AA3B-8FD869AAC439";

		public const string ModuleMustBeSame = "3F555054-EBE3-4C2E-A8C8-978B0AEE9308";

		public const string SamplingSettingsMustBeSame = "8B5C81D6-0461-4A86-AFAC-73A6E7F946C5";

		public const string TachoReferenceSettingsMustBeSame = "FE15ACEC-7C8E-488F-ABF9-0BD6A700CA09";

		public const string WaveformSizeMustBeSame = "72FE5EFF-5B57-4145-B894-F19591193F81";

		public const string PhysicalQuantityMustBeSame = "DACCA218-A17E-4FF9-958B-056CAC915EB9";

		public const string MaxOneSelteToEntity = "4FCED969-FD63-45E2-AEC4-8EE842DE2828";

		public const string MaxOneShaftCenterlineDataEntity = "514CB095-19D6-4191-9FDF-733C1E391053";

		public const string MaxOneFUllSpectrumDataEntity = "911F7865-5579-4689-A420-D2933E582F6F";

		public const string FilterAreNotEquals = "12C90FDD-BCC3-4C24-88B5-BA95E9F75AF2";

		public const string XmsiModbusPortSerialInterfacePortIdNotUnique = "06374AF9-E091-4BAB-9E9F-3E1A4A6E8511";

		public const string XmsiProfibusModbusPortConflict = "4F308438-BD4F-4E95-81CA-672AD5706636";

		public const string HighPassCutOffFrequencyValidationWarning = "BB8CAE62-F4BF-44F8-B93A-421C98D4E122";

		public const string GooseAddressConsecutive = "248C8D50-DBF5-4093-AD5E-E32E694DF91A";

		public const string GooseDeadBandEqualOrGreaterThanZero = "990E16E8-6A5C-4CDE-81F0-BA0CA09CA5D4";

		public const string WrongSerialNumber = "F082B99E-7798-4B0C-8EA0-CDDB85AC5FFF";

		public const string ScalarComponentNotSet = "77FCB0EE-F695-4794-9C7A-84104F29A3BC";

		public const string ScalarComponentFieldbusRegisterHasNoScalarComponent = "46D23E51-41BF-4237-9878-4527A23F68F8";

		public const string MoreThanTwoRelaysConfigured = "F5D3D45B-074A-4EFC-AC8A-E6DB2A192FD0";

		public const string FieldbusScalarComponentRefreshRelatedToOkRegistersRefresh = "6A7CC724-699D-442A-8598-532B1FEEC1A3";

		public const string ScalarComponentRefreshFieldbusHasNoRefreshOkScalarComponentFieldbusVar = "CB7037B8-9417-450A-A491-A4236F8C22DE";

		public const string WrongStdUpdateRate = "DF2DC5B1-DA69-4DDA-A6A2-1739BEC785B4";

		public const string WrongHostNameOrIpAddress = "F76A235E-11DD-4A5B-BA25-9546CD7231A8";

		public const string ResourceProviderKey = "BADB1FF7-0124-4813-85E2-CDFC54CC8E7B";
	}
}
