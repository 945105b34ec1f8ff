namespace ch.AlraBex.Lantaria.Configurators.Capture.Hydro
{
    public static class AirGapProcessingBlockConstants
    {
        public static readonly List<float> LineFrequencyPossibleValues = new List<float> { 50f, 60f };
    }
}
