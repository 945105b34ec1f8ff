namespace ch.AlraBex.Lantaria.Demodulation.Configuration;

internal static class LantariaPropertyKey
{
    public const string ConfigurationErrorMaxFullDisplayNotDefined = nameof(DemodulationDataEntity.MaxFullDisplayValue);

    public const string ConfigurationErrorMinFullDisplayNotDefined = nameof(DemodulationDataEntity.MinFullDisplayValue);

    public const string SignalProcessingDataEntityName = nameof(DemodulationDataEntity.Name);
}
