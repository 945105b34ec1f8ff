namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    internal static class LantariaNames
    {
        public const string XmcSpectrumDataEntity = "XmcSpectrumDataEntity";

        public const string XmcSpectrumDataEntity_CustomHighFullDisplayValue = "CustomHighFullDisplayValue";

        public const string XmcSpectrumDataEntity_CustomLowFullDisplayValue = "CustomLowFullDisplayValue";

        public const string XmcSpectrumDataEntity_HasPhase = "HasPhase";

        public const string XmcSpectrumDataEntity_UseCustomFullDisplayValues = "UseCustomFullDisplayValues";
    }
}
