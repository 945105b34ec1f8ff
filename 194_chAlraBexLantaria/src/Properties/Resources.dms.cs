namespace ch.AlraBex.Lantaria.Properties
{
	internal partial class Resources
	{
		internal static string DemodulationSpectrumDataEntity_Name
		{
			get { return ResourceManager.GetString(nameof(DemodulationSpectrumDataEntity_Name), resourceCulture); }
		}

		internal static string EntityName_FrequencySpectrum
		{
			get { return ResourceManager.GetString(nameof(EntityName_FrequencySpectrum), resourceCulture); }
		}

		internal static string EntityName_Waveform
		{
			get { return ResourceManager.GetString(nameof(EntityName_Waveform), resourceCulture); }
		}

		internal static string ProcessingBlockSecondary_SensitivityPhysicalUnit_ErrorMessage
		{
			get { return ResourceManager.GetString(nameof(ProcessingBlockSecondary_SensitivityPhysicalUnit_ErrorMessage), resourceCulture); }
		}

		internal static string ProcessingBlockSecondary_Waveform_IsActive
		{
			get { return ResourceManager.GetString(nameof(ProcessingBlockSecondary_Waveform_IsActive), resourceCulture); }
		}

		internal static string RedBoxDmsModuleNetworkNodeProvider_TryResolveService_Asked_type_is_not_compatible_with_deeDmsModule_RedBox_node
		{
			get { return ResourceManager.GetString(nameof(RedBoxDmsModuleNetworkNodeProvider_TryResolveService_Asked_type_is_not_compatible_with_deeDmsModule_RedBox_node), resourceCulture); }
		}

		internal static string RedboxDmsModuleNetworkNodeProvider_TryResolveService_Cannot_resolve_service_for_this_identifier__This_identifier_is_not_compatible_with_deeDmsModule_RedBox_node
		{
			get { return ResourceManager.GetString(nameof(RedboxDmsModuleNetworkNodeProvider_TryResolveService_Cannot_resolve_service_for_this_identifier__This_identifier_is_not_compatible_with_deeDmsModule_RedBox_node), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_XTRAN_BandStart
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_XTRAN_BandStart), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_XTRAN_BandStop
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_XTRAN_BandStop), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_XTRAN_FftLineCount
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_XTRAN_FftLineCount), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_XTRAN_FftSpectrumExponentialAverageNumber
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_XTRAN_FftSpectrumExponentialAverageNumber), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_XTRAN_FrequencyDomainExtractions
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_XTRAN_FrequencyDomainExtractions), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_XTRAN_LowPassFilterFrequency
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_XTRAN_LowPassFilterFrequency), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_XTRAN_Spectrum
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_XTRAN_Spectrum), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_XTRAN_TimeDomainExtractions
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_XTRAN_TimeDomainExtractions), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_XTRAN_Waveform
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_XTRAN_Waveform), resourceCulture); }
		}

		internal static string SLIC_MD_DMS_Xtran_BandLimitMinInclusive
		{
			get { return ResourceManager.GetString(nameof(SLIC_MD_DMS_Xtran_BandLimitMinInclusive), resourceCulture); }
		}

		internal static string SpectrumDataEntity_Name
		{
			get { return ResourceManager.GetString(nameof(SpectrumDataEntity_Name), resourceCulture); }
		}

		internal static string SpectrumDataEntity_SpectrumName
		{
			get { return ResourceManager.GetString(nameof(SpectrumDataEntity_SpectrumName), resourceCulture); }
		}

		internal static string WaveformDataEntity_Name
		{
			get { return ResourceManager.GetString(nameof(WaveformDataEntity_Name), resourceCulture); }
		}

		internal static string WaveformDataEntity_WaveformName
		{
			get { return ResourceManager.GetString(nameof(WaveformDataEntity_WaveformName), resourceCulture); }
		}

		internal static string FailedOrderToFrequencyConversionBecauseNoSpeed
		{
			get { return ResourceManager.GetString(nameof(FailedOrderToFrequencyConversionBecauseNoSpeed), resourceCulture); }
		}

		internal static string LstateResolverGetStateMachine_NotAnIncompatibilityOperatingModeStatus_Message
		{
			get { return ResourceManager.GetString(nameof(LstateResolverGetStateMachine_NotAnIncompatibilityOperatingModeStatus_Message), resourceCulture); }
		}

		internal static string AlarmBooleanEntityLimit_NormalLimit
		{
			get { return ResourceManager.GetString(nameof(AlarmBooleanEntityLimit_NormalLimit), resourceCulture); }
		}

		internal static string AlarmBooleanEntityLimit_OutOfRangeMinusLimit
		{
			get { return ResourceManager.GetString(nameof(AlarmBooleanEntityLimit_OutOfRangeMinusLimit), resourceCulture); }
		}

		internal static string AlarmBooleanEntityLimit_OutOfRangePlusLimit
		{
			get { return ResourceManager.GetString(nameof(AlarmBooleanEntityLimit_OutOfRangePlusLimit), resourceCulture); }
		}

		internal static string AlarmBooleanEntityLimit_InformationMinusLimit
		{
			get { return ResourceManager.GetString(nameof(AlarmBooleanEntityLimit_InformationMinusLimit), resourceCulture); }
		}

		internal static string AlarmBooleanEntityLimit_InformationPlusLimit
		{
			get { return ResourceManager.GetString(nameof(AlarmBooleanEntityLimit_InformationPlusLimit), resourceCulture); }
		}

		internal static string XmsiExtractedDataStatusBit_Overflow
		{
			get { return ResourceManager.GetString(nameof(XmsiExtractedDataStatusBit_Overflow), resourceCulture); }
		}

		internal static string XmsiExtractedDataStatusBit_DataHealthy
		{
			get { return ResourceManager.GetString(nameof(XmsiExtractedDataStatusBit_DataHealthy), resourceCulture); }
		}

		internal static string ProfibusIntegerFieldbusRegister_DataType_Exception_ValueNotAllowed
		{
			get { return ResourceManager.GetString(nameof(ProfibusIntegerFieldbusRegister_DataType_Exception_ValueNotAllowed), resourceCulture); }
		}
	}
}
