namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    internal static class XmcPropertyDefinitions
    {
        public const string AuxiliaryProcessing = "AuxiliaryProcessing";

        public const string ConfigurationDataBufferLength = "ConfigurationDataBufferLength";

        public const string DirectDataBufferSize = "DirectDataBufferSize";

        public const string DirectProcessing = "DirectProcessing";

        public const string DynamicData10SBufferLength = "DynamicData10SBufferLength";

        public const string DynamicData1SBufferLength = "DynamicData1SBufferLength";

        public const string HighPassFilterCutoffFrequency = "HighPassFilterCutoffFrequency";

        public const string InputChannel = "InputChannel";

        public const string PrincipalProcessing = "PrincipalProcessing";

        public const string SamplingSettings = "SamplingSettings";

        public const string SensorOkCheckEnabled = "SensorOkCheckEnabled";

        public const string SensorOkCheckLowerLimit = "SensorOkCheckLowerLimit";

        public const string SensorOkCheckTimeDelay = "SensorOkCheckTimeDelay";

        public const string SensorOkCheckUpperLimit = "SensorOkCheckUpperLimit";

        public const string SpeedReference = "SpeedReference";
    }
}
