using System;
namespace ch.AlraBex.Lantaria.Server.Xmc16Com.AuxiliaryProcessing
{
	/// <summary>
	/// Describes a waveform delivered by an <see cref="IWaveformProvider"/>.
	/// </summary>
	public class WaveformDescriptor
	{
		/**
		 * @brief Get the array of waveform amplitudes.
		 */
		public float[] Waveform
		{
			// All properties are set only by the constructor, so a descriptor does not change
			// after it is built.
			get;
			// The constructor stores the caller's array reference, so later writes to that array
			// show through Waveform.
			private set;
		}
		/**
		 * @brief Get the TimeStamp associated to the captured waveform
		 */
		public DateTime TimeStamp
		{
			get;
			private set;
		}
		/**
		 * @brief Delta time in seconds add to current TimeStamp associated with this descriptor at start of waveform.
		 */
		public TimeSpan StartDeltaTime
		{
			get;
			private set;
		}
		/**
		 * @brief Sampling rate in Hz associated with this descriptor at start of waveform.
		 */
		public float StartSamplingFrequency
		{
			get;
			private set;
		}
		/**
		 * @brief current speed in rev/min associated with this descriptor at start of waveform.
		 */
		public float? StartSpeed
		{
			// The speed is nullable so that a missing speed can be told apart from 0 rev/min.
			get;
			private set;
		}
		/**
		 * @brief DC value in current sensor unit associated with thie descriptor at start of waveform.
		 */
		public float StartDc
		{
			get;
			private set;
		}
		/**
		 * @brief CMV in current sensor unit associated with this descriptor at start of waveform.
		 */
		public float StartCmv
		{
			get;
			private set;
		}
		/**
		 * @brief Delta time in seconds add to current TimeStamp associated with this descriptor at end of waveform.
		 *
		 * Description same as <see cref="StartDeltaTime"/>
		 */
		public TimeSpan EndDeltaTime
		{
			get;
			private set;
		}
		/**
		 * @brief Sampling rate in Hz associated with this descriptor at end of waveform.
		 *
		 * Description same as <see cref="StartSamplingFrequency"/>
		 */
		public float EndSamplingFrequency
		{
			get;
			private set;
		}
		/**
		 * @brief Current speed in rev/min associated with this descriptor at end of waveform.
		 *
		 * Description same as <see cref="StartSpeed"/>
		 */
		public float? EndSpeed
		{
			get;
			private set;
		}
		/**
		 * @brief Updated DC value in current sensor unit after acquisition of entire waveform.
		 *
		 * Description same as <see cref="StartDc"/>
		 */
		public float EndDc
		{
			get;
			private set;
		}
		/**
		 * @brief Updated CMV in current sensor unit after acquisition of entire waveform.
		 *
		 * Description same as <see cref="StartCmv"/>
		 */
		public float EndCmv
		{
			get;
			private set;
		}
		/**
		 * @brief Updated number of points sampled per revolution after acquisition of entire waveform.
		 *
		 * @remarks Not in use for Xmm1 is set to 0!
		 */
		public int PointsPerRevolution
		{
			get;
			private set;
		}
		/**
		 * @brief Bit field containing additional flags
		 *
		 * @remarks Not in use for Xmm1 is set to 0!
		 */
		public uint Flags
		{
			get;
			private set;
		}
		/// <summary>
		/// Creates a new instance of <see cref="WaveformDescriptor"/>
		/// </summary>
		public WaveformDescriptor(DateTime timeStamp, TimeSpan startDeltaTime, float startSamplingFrequency,
			float? startSpeed, float startDc, float startCmv, TimeSpan endDeltaTime, float endSamplingFrequency,
			float? endSpeed, float endDc, float endCmv, int pointsPerRevolution, uint flags, float[] waveform)
		{
			// Every value is assigned as given. No range or null check is made, so a null waveform
			// is stored as null.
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
