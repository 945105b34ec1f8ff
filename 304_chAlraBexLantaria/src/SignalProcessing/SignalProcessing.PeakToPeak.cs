namespace ch.AlraBex.Lantaria.SignalProcessing
{
    public partial class SignalProcessing
    {
        public static float GetPeakToPeakOfWaveform(float[] amplitudeValues)
        {
            if (amplitudeValues == null || amplitudeValues.Length == 0)
            {
                return 0f;
            }

            float minimum = float.MaxValue;
            float maximum = float.MinValue;
            foreach (float value in amplitudeValues)
            {
                if (value < minimum)
                {
                    minimum = value;
                }

                if (value > maximum)
                {
                    maximum = value;
                }
            }

            return maximum - minimum;
        }
    }
}
