namespace ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan
{
    public abstract partial class FrequencySpanParameters
    {
        public void CopyFrom(FrequencySpanParameters source)
        {
            if (source == null || ReferenceEquals(source, this))
            {
                return;
            }

            Iso2954Compatible = source.Iso2954Compatible;
            HighPassEnabled = source.HighPassEnabled;
            HighPassCutOffFrequency = source.HighPassCutOffFrequency?.Clone();
            HighPassTransitionBandwidthSlope = source.HighPassTransitionBandwidthSlope?.Clone();
            HighPassCutOffFrequencyAttenuation = source.HighPassCutOffFrequencyAttenuation?.Clone();
            HighPassCutOffFrequencyLowLatencyModeEnabled = source.HighPassCutOffFrequencyLowLatencyModeEnabled;
            LowPassEnabled = source.LowPassEnabled;
            LowPassCutOffFrequency = source.LowPassCutOffFrequency?.Clone();
            LowPassTransitionBandwidthSlope = source.LowPassTransitionBandwidthSlope?.Clone();
            LowPassCutOffFrequencyAttenuation = source.LowPassCutOffFrequencyAttenuation?.Clone();
            NotchFilterFrequency = source.NotchFilterFrequency?.Clone();
        }
    }
}
