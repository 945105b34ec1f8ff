namespace ch.AlraBex.Lantaria.Configuration.Hydro;

public static partial class HydroMath
{
    public static float[] RectifyWaveform(float[] amplitudes)
    {
        if (amplitudes == null)
        {
            throw new ArgumentNullException(nameof(amplitudes));
        }

        var result = new float[amplitudes.Length];
        for (var i = 0; i < amplitudes.Length; i++)
        {
            result[i] = Math.Abs(amplitudes[i]);
        }

        return result;
    }
}
