namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Properties {
    internal partial class Resources {
        internal static string HdaDataInterfacePropertyName => ResourceManager.GetString("HdaDataInterfacePropertyName", resourceCulture);
        internal static string MandatoryGuidMustNotBeEmpty => ResourceManager.GetString("MandatoryGuidMustNotBeEmpty", resourceCulture);
        internal static string NextReadPerformerPropertyName => ResourceManager.GetString("NextReadPerformerPropertyName", resourceCulture);
        internal static string ReaderPropertyName => ResourceManager.GetString("ReaderPropertyName", resourceCulture);
        internal static string NoAnalysisParametersWithSensorInformationsOrEventsInHDA => ResourceManager.GetString("NoAnalysisParametersWithSensorInformationsOrEventsInHDA", resourceCulture);
        internal static string NoConfigurationManagementWithHDA => ResourceManager.GetString("NoConfigurationManagementWithHDA", resourceCulture);
        internal static string IdentifiersParameterName => ResourceManager.GetString("IdentifiersParameterName", resourceCulture);
    }
}
