using ch.AlraBex.Lantaria.Persistance;

namespace ch.AlraBex.Lantaria.LocalRepository.Demodulation
{
    internal static class WellKnownObjectId
    {
        public const string AlarmMinimumFilteredValueBlsid = "F832F1B9-02C6-42CD-B31E-F3347C3CB1AD";

        public const string AlarmMinimumSpectrumCarpetStartFrequencyBlsid = "77E0E005-35F5-4B90-95CC-AD0B369E14E6";

        public const string DemodulationFilterBand1FrequencyRangeId = "689EE3E7-7DDA-4146-B441-1323A740C561";

        public const string DemodulationFilterBand2FrequencyRangeId = "46245C21-3A25-45EE-885B-F6F3DACB3E06";

        public const string DemodulationFilterHighPassBlSublcassBlSubsubclass = "3BC490F7-B8CA-4E41-A741-EDE35079509D";

        public const string DemodulationFilterHighPassDmSublcassDmSubsubclass = "34C91E30-F495-4139-832F-539D237EE9F3";

        public const string DemodulationFilterHighPassSettingBlSublcassBlSubsubclass = "08807C7E-3EF0-4535-8682-EF00544B063F";

        public const string DemodulationFilterHighPassSettingDmSublcassDmSubsubclass = "4C5205E1-B9A8-45BF-8ACB-1CC1F4E60B7F";

        public const string DemodulationFilterHighPassType = "FAA73DB7-FA16-437A-8340-AA6DF1825479";

        public const string DemodulationScalarGuidId = "173B2AF2-B175-4EB2-9259-875CE5654B08";

        public const string FilterHighPassBlSublcassBlSubsubclass = "C4FF3E68-D320-41E8-A390-38CAAA410744";

        public const string FilterHighPassDmSublcassDmSubsubclass = "71BFFE11-C09A-4C00-8231-3E5845F66BD5";

        public const string FilterHighPassSetting = "1F71D7A5-F489-4D8B-9BAF-559AFDB2589B";

        public const string FilterHighPassSettingBlSublcassBlSubsubclass = "DEE23E6C-4EC7-4A36-97EF-7CD24A0B9630";

        public const string FilterHighPassSettingDmSublcassDmSubsubclass = "546A9699-3853-4E57-9504-C24F8BEFC77E";

        public const string FilterHighPassType = "80504E37-632D-4F7A-97BF-26D015F2014E";

        public const string FrequencyRangeType = "1D215CC2-0151-4F3D-8E2D-7977114FF211";

        public const string IndividualScalarExtraction = "71AA4EAE-09DF-489D-AFFC-67F6E3533B30";

        public const string IndividualScalarExtractionPeakToPeak = "85FADBF5-5A1B-48F0-961A-086F41C3692E";

        public const string PercentagePeakToPeakScalarDataType = "EAB2568B-304C-4ABD-AAA3-B8A4674B8713";

        public const string PercentagePeakToPeakType = "5E40BAF6-42EA-41CD-B5BF-21B3B9D81DFC";

        public const string PercentageScalarDataType = "A46147A8-4863-4988-B9F9-960156D820B1";

        public const string PercentageType = "0F4CA8F9-FD07-44FA-8C26-31164CEE9A45";

        public const string DemodulationConfiguration = "9BD37A7E-D91D-4A5A-86CA-61575F63FF79";

        public const string DemodulationExtraction = "B5C10074-22FD-4C11-BB23-1F8F6F4431D1";

        public const string DemodulationBand1FilterEnabled = "5E1E9481-4804-48CD-BA37-D74571FC8C03";

        public const string DemodulationBand1FilterType = "A1025663-C6B0-4A2E-B198-62FF096DE6C9";

        public const string FilterBand1LowpassCutoff = "C90C193A-6EA6-4D52-BEB1-E0C3B367F1CB";

        public const string FilterBand1HighpassCutoff = "B1C45931-5EB2-42A9-AC88-366FD2924FA1";

        public const string FilterBand2LowpassCutoff = "4194B69B-3593-4913-A88C-CA8C23A54379";

        public const string FilterBand2HighpassCutoff = "D5DBA368-875F-4215-AE8C-FDDFF5E6DB41";
    }

    internal static class WellKnownEnumerationTypeId
    {
        public const string DemodulationFilterHighPassDisplayScale = "37076F8F-2C18-4161-91A0-0C8839384382";

        public const string FilterHighPassDisplayScale = "4920F2D3-A3FA-47A6-B531-96AD10A9B54A";
    }

    internal enum SerializationNodeType
    {
        ReferenceOnly
    }

    internal static class XmlAttributeNames
    {
        public const string NodeType = XmlObject.NODE_TYPE;

        public const string Id = XmlObject.NAME;

        public const string PersistenceId = XmlProperty.VALUE;

        public const string PersistenceDataTypeId = XmlProperty.TYPE;

        public const string SerializationNodeType = "SerializationNodeType";
    }

    internal static class XmlNodeNames
    {
        public const string Entity = XmlObject.OBJECT;

        public const string NaturalKeyObject = XmlProperty.PROPERTY;

        public const string PropertyNaturalKeyObject = XmlProperty.PROPERTY + "[@" + XmlAttributeNames.Id + "='" + WellKnownObjectId.IndividualScalarExtraction + "']";
    }

    internal static class XmlPathQueries
    {
        public const string IdSeparator = ";";

        public const string ForConfigDemodulationConfigurationFilterHighPass = "//" + XmlObject.OBJECT + "[@" + XmlObject.NODE_TYPE + "='" + WellKnownObjectId.DemodulationConfiguration + "']";

        public const string ForConfigDemodulationExtraction = "//" + XmlObject.OBJECT + "[@" + XmlObject.NODE_TYPE + "='" + WellKnownObjectId.DemodulationExtraction + "']";

        public const string ForNodeTypeFilterHighPassSetting = XmlObject.OBJECT + "[@" + XmlObject.NODE_TYPE + "='" + WellKnownObjectId.FilterHighPassSettingBlSublcassBlSubsubclass + "' or @" + XmlObject.NODE_TYPE + "='" + WellKnownObjectId.FilterHighPassSettingDmSublcassDmSubsubclass + "']";

        public const string ForNodeTypeDemodulationBand1FilterEnabled = XmlObject.OBJECT + "[@" + XmlObject.NODE_TYPE + "='" + WellKnownObjectId.DemodulationBand1FilterEnabled + "']";

        public const string ForNodeTypeDemodulationBand1FilterType = XmlObject.OBJECT + "[@" + XmlObject.NODE_TYPE + "='" + WellKnownObjectId.DemodulationBand1FilterType + "']";

        public const string ForPropertyFilterBand1LowpassCutoff = XmlProperty.PROPERTY + "[@" + XmlProperty.NAME + "='" + WellKnownObjectId.FilterBand1LowpassCutoff + "']";

        public const string ForPropertyFilterBand1HighpassCutoff = XmlProperty.PROPERTY + "[@" + XmlProperty.NAME + "='" + WellKnownObjectId.FilterBand1HighpassCutoff + "']";

        public const string ForPropertyFilterBand2LowpassCutoff = XmlProperty.PROPERTY + "[@" + XmlProperty.NAME + "='" + WellKnownObjectId.FilterBand2LowpassCutoff + "']";

        public const string ForPropertyFilterBand2HighpassCutoff = XmlProperty.PROPERTY + "[@" + XmlProperty.NAME + "='" + WellKnownObjectId.FilterBand2HighpassCutoff + "']";
    }
}
