using System;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary
{
    /// <summary>
    /// Store data of a waveform.
    /// </summary>
    public class WaveformDescriptor
    {
        /// <summary>
        /// Amplitude of time signal. Scaled in the desired unit.
        /// </summary>
        public float[] Waveform { get; private set; }

        /// <summary>
        /// Time stamp of first waveform sample.
        /// </summary>
        public DateTime TimeStamp { get; private set; }

        /// <summary>
        /// Delta-time at start of the waveform data
        /// </summary>
        public TimeSpan StartDeltaTime { get; private set; }

        /// <summary>
        /// Sampling Frequency at start of the waveform data, in [Hz].
        /// </summary>
        public float StartSamplingFrequency { get; private set; }

        /// <summary>
        /// Speed at start of the waveform data, in [rpm]
        /// </summary>
        public float? StartSpeed { get; private set; }

        /// <summary>
        /// Dc value at start of the waveform data, in [Unit of actual dynamic configuration]
        /// </summary>
        public float StartDc { get; private set; }

        /// <summary>
        /// Cmv value at start of the waveform data, in [Unit of actual dynamic configuration]
        /// </summary>
        public float StartCmv { get; private set; }

        /// <summary>
        /// Delta-time at end of the waveform data
        /// </summary>
        public TimeSpan EndDeltaTime { get; private set; }

        /// <summary>
        /// Sampling Frequency at end of the waveform data, in [Hz].
        /// </summary>
        public float EndSamplingFrequency { get; private set; }

        /// <summary>
        /// Speed at end of the waveform data, in [rpm]
        /// </summary>
        public float? EndSpeed { get; private set; }

        /// <summary>
        /// Dc value at end of the waveform data, in [Unit of actual dynamic configuration]
        /// </summary>
        public float EndDc { get; private set; }

        /// <summary>
        /// Cmv value at end of the waveform data, in [Unit of actual dynamic configuration]
        /// </summary>
        public float EndCmv { get; private set; }

        /// <summary>
        /// Number of resampled points per revolution.
        /// Value of "-1" indicates that the data is not resampled.
        /// </summary>
        public int PointsPerRevolution { get; private set; }

        /// <summary>
        /// The waveform flags
        /// </summary>
        public uint Flags { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="timeStamp"> Time stamp of first waveform sample. </param>
        /// <param name="startDeltaTime"> delta-time at start of the waveform data, in [s] </param>
        /// <param name="startSamplingFrequency"> Sampling Frequency at start of the waveform data, in [Hz]. </param>
        /// <param name="startSpeed"> Speed at start of the waveform data, in [rpm], may be null if not available </param>
        /// <param name="startDc"> Dc value at start of the waveform data, in [Unit of actual dynamic configuration] </param>
        /// <param name="startCmv"> Cmv value at start of the waveform data, in [Unit of actual dynamic configuration] </param>
        /// <param name="endDeltaTime"> delta-time at end of the waveform data, in [s] </param>
        /// <param name="endSamplingFrequency"> Sampling Frequency at end of the waveform data, in [Hz]. </param>
        /// <param name="endSpeed"> Speed at end of the waveform data, in [rpm] , may be null if not available</param>
        /// <param name="endDc"> Dc value at end of the waveform data, in [Unit of actual dynamic configuration] </param>
        /// <param name="endCmv"> Cmv value at end of the waveform data, in [Unit of actual dynamic configuration] </param>
        /// <param name="pointsPerRevolution"> Number of resampled points per revolution. Value of "-1" indicates that the data is not resampled. </param>
        /// <param name="waveform"> Amplitude of time signal. Scaled in the desired unit. </param>
        /// <param name="flags"> The waveform flags </param>
        public WaveformDescriptor(DateTime timeStamp, TimeSpan startDeltaTime, float startSamplingFrequency, float? startSpeed, float startDc,
            float startCmv, TimeSpan endDeltaTime, float endSamplingFrequency, float? endSpeed, float endDc, float endCmv, int pointsPerRevolution, uint flags, float[] waveform)
        {
            // All values are stored as given, with no validation; Waveform keeps the caller's
            // array reference, so later changes to that array are visible here.
            TimeStamp = timeStamp;
            StartDeltaTime = startDeltaTime;
            StartSamplingFrequency = startSamplingFrequency;
            StartSpeed = startSpeed;
            StartDc = startDc;
            StartCmv = startCmv;
            EndDeltaTime = endDeltaTime;
            EndSamplingFrequency = endSamplingFrequency;
            EndSpeed = endSpeed;
            EndDc = endDc;
            EndCmv = endCmv;
            PointsPerRevolution = pointsPerRevolution;
            Flags = flags;
            Waveform = waveform;
        }
    }
}
