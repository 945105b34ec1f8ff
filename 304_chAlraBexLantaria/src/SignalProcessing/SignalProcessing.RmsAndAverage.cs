namespace ch.AlraBex.Lantaria.SignalProcessing
{
    public partial class SignalProcessing
    {
        public static float GetRmsOfWaveform(float[] amplitudeValues)
        {
            if (amplitudeValues == null || amplitudeValues.Length == 0)
            {
                return 0f;
            }

            double sumOfSquares = 0;
            foreach (float value in amplitudeValues)
            {
                sumOfSquares += (double)value * value;
            }

            return (float)Math.Sqrt(sumOfSquares / amplitudeValues.Length);
        }

        public static float GetTrueAverageOfWaveform(float[] amplitudeValues)
        {
            if (amplitudeValues == null || amplitudeValues.Length == 0)
            {
                return 0f;
            }

            double sum = 0;
            foreach (float value in amplitudeValues)
            {
                sum += Math.Abs(value);
            }

            return (float)(sum / amplitudeValues.Length);
        }
    }
}
