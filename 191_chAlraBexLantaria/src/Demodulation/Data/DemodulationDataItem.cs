/*
 * Base data items of the demodulation package carry the flags that decide quality, and dynamic
 * items also carry sampling settings and a start and end speed. Quality and quality errors are
 * derived from the flags on each read through the flags extension methods, and every item reports
 * this package's identifier.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Demodulation.Data
{
	/// <summary>
	/// Field numbers are scoped per class: protobuf-net serializes each level of the hierarchy as
	/// its own nested message, linked by the subtypes registered in ProtoSerializationRegister, so
	/// member 1 here does not collide with member 1 in subclasses.
	/// </summary>
	[ProtoContract]
	public abstract class DemodulationDataItem : LantariaDataItem
	{
		#region Fields

		[ProtoMember(1)] private readonly DemodulationDataFlags _dataFlags;

		#endregion
		
		public override PackageIdentifier Package
		{
			get { return DemodulationGlobalProvider.PackageId; }
		}

		public DemodulationDataFlags DataFlags
		{
			get { return _dataFlags; }
		}

		#region Constructors

		protected DemodulationDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DemodulationDataFlags dataFlags)
			: base(identifier, timeStamp)
		{
			_dataFlags = dataFlags;
		}

		/// <summary>
		/// Leaves the flags at their default so protobuf-net can create the instance and then fill
		/// the ProtoMember fields.
		/// </summary>
		protected DemodulationDataItem()
		{
		}

		#endregion

		protected override LantariaQuality GetQuality()
		{
			return _dataFlags.ToLantariaQuality();
		}

		protected override IEnumerable<string> GetQualityErrors()
		{
			return _dataFlags.ToLantariaError();
		}
	}

	[ProtoContract]
	public abstract class DemodulationDynamicDataItem : DemodulationDataItem
	{
		#region Fields

		[ProtoMember(1)] private readonly bool _hasSpeed;
		[ProtoMember(2)] private readonly float _startSpeedValue;
		[ProtoMember(3)] private readonly float _endSpeedValue;
		[ProtoMember(4)] private readonly ISamplingSettings _samplingSettings ;

		#endregion

		public ISamplingSettings SamplingSettings
		{
			get { return _samplingSettings; }
		}

		public override bool IsSpeedAvailable
		{
			get { return _hasSpeed; }
		}

		public override float Speed
		{
			get
			{
				// Average of the start and end speed, so 20 and 30 give 25. Without speed it is 0;
				// check IsSpeedAvailable to tell that apart from a real zero.
				return _hasSpeed ? (_startSpeedValue + _endSpeedValue)/2 : 0;
			}
		}

		public float StartSpeed{ get { return _startSpeedValue; } }
		public float EndSpeed { get { return _endSpeedValue; } }

		#region Constructors

		protected DemodulationDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
			DemodulationDataFlags dataFlags, ISamplingSettings samplingSettings, bool hasSpeed, float startSpeedValue,
			float endSpeedValue)
			: base(identifier, timeStamp, dataFlags)
		{
			_hasSpeed = hasSpeed;
			_startSpeedValue = startSpeedValue;
			_endSpeedValue = endSpeedValue;
			_samplingSettings = samplingSettings;
		}

		protected DemodulationDynamicDataItem()
		{
		}

		#endregion
	}
}
