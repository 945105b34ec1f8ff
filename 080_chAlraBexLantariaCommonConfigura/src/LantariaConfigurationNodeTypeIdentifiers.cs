namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public static class LantariaConfigurationNodeTypeIdentifiers
    {
        public const string AssemblyCalibrationCurve = "{E6373CB9-D168-44D3-9F78-DFD6C44EE00E}";

        public const string AssemblyAnalogOutput = "{0813EF3E-9B07-45C2-A5DA-EA8C56BEE4EA}";

        public const string ProximityTransducerSystem = "{B233E270-C649-4C3C-9A8E-FB078527DE88}";
    }
}
