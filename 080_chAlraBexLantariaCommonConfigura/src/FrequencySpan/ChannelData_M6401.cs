namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan
{
    internal static class ChannelData_M6401
    {
        public const string Mez3Prefix = "ch.alrabex.core.bases.common.configuration.frequencyspan.monitoringfrequencyspanparameters";
    }
}
