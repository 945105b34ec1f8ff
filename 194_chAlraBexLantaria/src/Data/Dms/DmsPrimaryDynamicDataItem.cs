/*
 * Abstract base for dynamic DMS data items, serialized with protobuf, that records an acquisition
 * window as pairs of start and end values for speed, delta time, sampling frequency, DC and CMV,
 * along with the sampling settings, flags and points per rotation. The protected constructor sets
 * every field once, and all fields are readonly afterwards. The parameterless constructor leaves
 * everything at its defaults so a serializer can populate the object. Speed and SamplingRate are
 * not stored; each is the mean of its start and end values. The ProtoMember tags 1 to 14 identify
 * the fields in stored data, so changing a tag stops older data from mapping to the right field.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Data.Dms
{
	[ProtoContract]
	public abstract class DmsPrimaryDynamicDataItem : DmsDynamicDataItem
	{
		#region Fields ................................................................................

		#region m_samplingSettings

		/// <summary>
		/// Kept as the concrete DMS type; the SamplingSettings property hands it out through the
		/// common ISamplingSettings interface.
		/// </summary>
		[ProtoMember(1)]
		private readonly DmsSamplingSettings m_samplingSettings;

		#endregion

		#region m_hasSpeed

		/// <summary>
		/// Decides whether the start and end speed values mean anything; Speed ignores them when
		/// this is false.
		/// </summary>
		[ProtoMember(2)]
		private readonly bool m_hasSpeed;

		#endregion

		#region m_startSpeedValue

		[ProtoMember(3)]
		private readonly float m_startSpeedValue;

		#endregion

		#region m_endSpeedValue

		[ProtoMember(4)]
		private readonly float m_endSpeedValue;

		#endregion

		#region m_startDeltaTime

		[ProtoMember(5)]
		private readonly TimeSpan m_startDeltaTime;

		#endregion

		#region m_endDeltaTime

		[ProtoMember(6)]
		private readonly TimeSpan m_endDeltaTime;

		#endregion

		#region m_startSamplingFrequency

		[ProtoMember(7)]
		private readonly float m_startSamplingFrequency;

		#endregion

		#region m_endSamplingFrequency

		[ProtoMember(8)]
		private readonly float m_endSamplingFrequency;

		#endregion

		#region m_startDcValue

		[ProtoMember(9)]
		private readonly float m_startDcValue;

		#endregion

		#region m_endDcValue

		[ProtoMember(10)]
		private readonly float m_endDcValue;

		#endregion

		#region m_startCmvValue

		[ProtoMember(11)]
		private readonly float m_startCmvValue;

		#endregion

		#region m_endCmvValue

		[ProtoMember(12)]
		private readonly float m_endCmvValue;

		#endregion

		#region m_flags

		/// <summary>
		/// Exposed through the Flags override, so derived items report the flags given at
		/// construction.
		/// </summary>
		[ProtoMember(13)]
		private readonly DmsDataFlags m_flags;

		#endregion

		#region m_pointCountPerRotation

		[ProtoMember(14)]
		private readonly int m_pointCountPerRotation;

		#endregion

		#endregion

		#region Properties ............................................................................

		public override Common.Configuration.SamplingSettings.ISamplingSettings SamplingSettings
		{
			get { return this.m_samplingSettings; }
		}

		public override bool IsSpeedAvailable
		{
			get { return this.m_hasSpeed; }
		}

		public override float Speed
		{
			// Returns the midpoint of the window: for example, a start of 1000 and an end of 1200
			// give 1100. When no speed was recorded it returns 0, whatever the two stored values
			// are.
			get { return (this.m_hasSpeed == false) ? default(float) : (this.m_startSpeedValue + this.m_endSpeedValue)/ 2f; }
		}

		public float StartSpeed
		{
			get { return this.m_startSpeedValue; }
		}

		public float EndSpeed
		{
			get { return this.m_endSpeedValue; }
		}

		public TimeSpan StartDeltaTime
		{
			get { return this.m_startDeltaTime; }
		}

		public TimeSpan EndDeltaTime
		{
			get { return this.m_endDeltaTime; }
		}

		public float StartSamplingFrequency
		{
			get { return this.m_startSamplingFrequency; }
		}

		public float EndSamplingFrequency
		{
			get { return this.m_endSamplingFrequency; }
		}

		public float StartDcValue
		{
			get { return this.m_startDcValue; }
		}

		public float EndDcValue
		{
			get { return this.m_endDcValue; }
		}

		public float StartCmvValue
		{
			get { return this.m_startCmvValue; }
		}

		public float EndCmvValue
		{
			get { return this.m_endCmvValue; }
		}

		public override DmsDataFlags Flags
		{
			get { return this.m_flags; }
		}

		public int PointCountPerRotation
		{
			get { return this.m_pointCountPerRotation; }
		}

        public override PhysicalValue SamplingRate
        {
			get 
			{
				// HasMeasurement is defined by the derived item, for example by whether a spectrum
				// has raw lines, so an item without data reports no rate.
				if (this.HasMeasurement == false)
				{
					return null;
				}

				// OrderTracked items sample at a speed-dependent rate, so the mean of start and
				// end frequency is used (for example, 2048 and 2052 give 2050 Hz). Other modes use
				// the fixed configured Rate. The result is always tagged as Hertz.
				return new PhysicalValue(
					this.SamplingSettings.Mode == Common.Configuration.SamplingMode.OrderTracked ? (this.StartSamplingFrequency + this.EndSamplingFrequency) / 2 : this.SamplingSettings.Rate,
					SystemUnitsProvider.Units.Hertz,
					true);
			}
        }

		#endregion

		#region Constructors ..........................................................................

		/// <summary>
		/// Stores each argument as given, with no range checks; start and end pairs are kept
		/// separately so derived values can be averaged later.
		/// </summary>
		protected DmsPrimaryDynamicDataItem(Common.Configuration.Items.Data.ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DmsSamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue, float endSpeedValue, TimeSpan startDeltaTime, TimeSpan endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, DmsDataFlags flags, int pointCountPerRotation)
			: base(identifier, timeStamp)
		{
			this.m_samplingSettings = samplingSettings;
			this.m_hasSpeed = hasSpeed;
			this.m_startSpeedValue = startSpeedValue;
			this.m_endSpeedValue = endSpeedValue;
			this.m_startDeltaTime = startDeltaTime;
			this.m_endDeltaTime = endDeltaTime;
			this.m_startSamplingFrequency = startSamplingFrequency;
			this.m_endSamplingFrequency = endSamplingFrequency;
			this.m_startDcValue = startDcValue;
			this.m_endDcValue = endDcValue;
			this.m_startCmvValue = startCmvValue;
			this.m_endCmvValue = endCmvValue;
			this.m_flags = flags;
			this.m_pointCountPerRotation = pointCountPerRotation;
		}

		#endregion

		#region Constructors required for Xml Serialization ..........................................

		/// <summary>
		/// Leaves all fields at their defaults, including null sampling settings, until a
		/// serializer fills them in.
		/// </summary>
		protected DmsPrimaryDynamicDataItem()
		{
		}

		#endregion
	}
}
