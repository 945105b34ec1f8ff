using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring
{
	internal static class XmlResources
	{
		public const string XML_DOC_ELEMENT_NAME_OBJECT = XmlObject.OBJECT;

		public const string XML_DOC_GENERIC_TYPE = XmlObject.NODE_TYPE;

		public const string XML_DOC_CLSID_ATTRIBUTE = XmlObject.NODE_IDENTIFIER;

		public const string XML_DOC_NAME_ELEMENT = XmlObject.NAME;

		public const string XML_DOC_DESCRIPTION_ELEMENT = XmlUpgradeNodeTypeHelper.DESCRIPTION_PROPERTY_NAME;

		public const string XML_DOC_DISABLED_ELEMENT = XmlUpgradeNodeTypeHelper.IS_DISABLED_PROPERTY_NAME;

		public const string XML_DOC_CLASS_ELEMENT = "Class";

		public const string XML_DOC_CLASSNAME_ATTRIBUTE = "ClassName";

		public const string XML_DOC_NODE_TYPE_DATA_ENTITY = "DataEntity";

		public const string XML_DOC_NODE_TYPE_PROCESSING = "Processing";

		public const string XML_DOC_NODE_TYPE_PROCESSING_BLOCK = "ProcessingBlock";

		public const string XML_DOC_PROCESSING_CLASSNAME = "Processing";

		public const string XML_DOC_CM_NON_VIRTUAL_CHANNEL_PROCESSING_BLOCK_CLASSNAME = "CombustionMonitoringProcessingBlock";

		public const string XML_DOC_CM_DOMINANT_BASKET_DATA_ENTITY_CLASSNAME = "CMDominantBasket";

		public const string XML_DOC_CM_PEAK_HOLD_PROCESSING_CLASSNAME = "CmPeakHoldProcessing";

		public const string XML_DOC_CM_PEAK_HOLD_SPECTRUM_DATA_ENTITY_CLASSNAME = "CmPeakHoldSpectrum";

		public const string XML_DOC_CM_SPECTRAL_BANDS_PROCESSING_CLASSNAME = "CMSpectralBands";

		public const string XML_DOC_CM_SPECTRAL_LINES_PROCESSING_CLASSNAME = "CMSpectralLines";

		public const string XML_DOC_CM_PROCESSING_BLOCKS_FIELD_NAME = "Processings";

		public const string XML_DOC_CM_PEAK_HOLD_DURATION_FIELD_NAME = "PeakHoldDuration";

		public const string XML_DOC_CM_PEAK_HOLD_FUNCTION_FIELD_NAME = "Function";

		public const string XML_DOC_CM_PEAK_HOLD_MIN_LOW_FREQUENCY_FIELD_NAME = "MinLowFrequency";

		public const string XML_DOC_CM_SPECTRUM_DATA_ENTITIES_FIELD_NAME = "SpectrumDataEntities";

		public const string XML_DOC_CM_SPECTRUM_DATA_ENTITY_ENTRIES_FIELD_NAME = "SpectrumDataEntityEntries";

		public const string XML_DOC_CM_SPECTRUM_DATA_ENTITY_ENTRY_SPECTRUM_DATA_ENTITY_FIELD_NAME = "SpectrumDataEntity";

		public const string XML_DOC_CONFIGURATION_NODE_CM_PEAK_HOLD_PROCESSING_INPUT_SPECTRUM_DATA_ENTITY_FIELD_NAME = "InputSpectrumDataEntity";

		public const string XML_DOC_CUSTOM_MIN_DISPLAY_VALUE_USE_NOT_STANDARD_DISPLAY_VALUES_ELEMENT = "UseCustomFullDisplayValues";

		public const string XML_DOC_STAT_PARAMS_FIELD_NAME = "StatParams";

		public const string XML_DOC_NONVIRTUAL_CHANNEL_NATURAL_ID_ELEMENT = "PointName";

		public const string XML_DOC_NONVIRTUAL_CHANNEL_CONFIGURATION_NODE_ASSOCIATED_MACHINERY_REFERENCE = "AssociatedMachinery";

		public const string XML_DOC_USER_ID_ELEMENT_NAME = "UserId";
	}
}
