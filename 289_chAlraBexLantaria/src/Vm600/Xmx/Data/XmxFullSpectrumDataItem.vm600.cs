using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Data
{
    public sealed partial class XmxFullSpectrumDataItem
    {
        public LantariaFrequencyLineValue[] Lines
        {
            get
            {
                float[] amplitudes = AmplitudeValues;
                float[] frequencies = FrequencyValues;
                if (amplitudes == null || frequencies == null)
                {
                    return Array.Empty<LantariaFrequencyLineValue>();
                }
                int count = Math.Min(amplitudes.Length, frequencies.Length);
                LantariaFrequencyLineValue[] lines = new LantariaFrequencyLineValue[count];
                for (int i = 0; i < count; i++)
                {
                    lines[i] = new LantariaFrequencyLineValue(amplitudes[i], frequencies[i]);
                }
                return lines;
            }
        }
    }
}
