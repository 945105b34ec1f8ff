/*
 * Holds one captured waveform together with the readings taken at its start and at its end, such
 * as delta time, sampling frequency, optional speed, DC and CMV values. Every property is set only
 * by the constructor, because the setters are private, so an instance does not change after it is
 * built except through its shared array.
 */
namespace ch.AlraBex.Lantaria.Xmc.AuxiliaryProcessing;

public class WaveformDescriptor
{
    public float[] Waveform { get; private set; }

    public System.DateTime TimeStamp { get; private set; }

    public System.TimeSpan StartDeltaTime { get; private set; }

    public float StartSamplingFrequency { get; private set; }

    /// <summary>
    /// Null is allowed here and in EndSpeed, and is stored unchanged.
    /// </summary>
    public float? StartSpeed { get; private set; }

    public float StartDc { get; private set; }

    public float StartCmv { get; private set; }

    public System.TimeSpan EndDeltaTime { get; private set; }

    public float EndSamplingFrequency { get; private set; }

    public float? EndSpeed { get; private set; }

    public float EndDc { get; private set; }

    public float EndCmv { get; private set; }

    public int PointsPerRevolution { get; private set; }

    public uint Flags { get; private set; }

    public WaveformDescriptor(
        System.DateTime timeStamp,
        System.TimeSpan startDeltaTime,
        float startSamplingFrequency,
        float? startSpeed,
        float startDc,
        float startCmv,
        System.TimeSpan endDeltaTime,
        float endSamplingFrequency,
        float? endSpeed,
        float endDc,
        float endCmv,
        int pointsPerRevolution,
        uint flags,
        float[] waveform)
    {
        // No argument is checked, so zero, negative or null values are kept as given.
        this.TimeStamp = timeStamp;
        this.StartDeltaTime = startDeltaTime;
        this.StartSamplingFrequency = startSamplingFrequency;
        this.StartSpeed = startSpeed;
        this.StartDc = startDc;
        this.StartCmv = startCmv;
        this.EndDeltaTime = endDeltaTime;
        this.EndSamplingFrequency = endSamplingFrequency;
        this.EndSpeed = endSpeed;
        this.EndDc = endDc;
        this.EndCmv = endCmv;
        this.PointsPerRevolution = pointsPerRevolution;
        this.Flags = flags;
        // Only the array reference is stored, so later changes the caller makes to that array show
        // up in Waveform.
        this.Waveform = waveform;
    }
}
