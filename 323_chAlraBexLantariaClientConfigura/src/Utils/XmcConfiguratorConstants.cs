namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils
{
    public static class XmcConfiguratorConstants
    {
        public static readonly float[] AcRangeVoltageMode = new float[7] { 10f, 5f, 2.5f, 1f, 0.5f, 0.25f, 0.1f };

        public static readonly float[] AcdcRangeVoltageMode = new float[2] { 10f, 5f };

        public static readonly float[] AcRangeCurrentMode = new float[7] { 0.1f, 0.05f, 0.025f, 0.01f, 0.005f, 0.0025f, 0.001f };

        public static readonly float[] AcdcRangeCurrentMode = new float[2] { 0.1f, 0.05f };

        public static readonly int[] DynamicInputChannelNumbers = new int[16] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };

        public static readonly int[] TachoInputChannelNumbers = new int[4] { 1, 2, 3, 4 };

        public static readonly int[] TachoBusLines = new int[6] { 1, 2, 3, 4, 5, 6 };

        public static readonly int[] WaveformSize = new int[6] { 1024, 2048, 4096, 8192, 16384, 32768 };

        public static readonly string[] ResidualEnergyValues = new string[2] { "No", "Yes" };

        public static readonly bool[] ResidualEnergyValuesTag = new bool[2] { false, true };
    }

    public static class XmcConfiguratorStrings
    {
        public const string NotSupportedCouplingValue = "Not supported coupling value: ";

        public const string NotSupportedSignalModeValue = "Not supported signal transmission mode value: ";
    }
}
