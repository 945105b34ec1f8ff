/*
 * Abstract base for single-sample DMS items that serializes the item's flags and an optional speed
 * under tags 1 and 2. Speed availability follows only from whether a speed was supplied, and a
 * missing speed reads as 0. The derived scalar and vector items add their own value and
 * configuration field; Configuration here passes through their GetConfiguration and
 * SetConfiguration.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Data.Dms
{
	[ProtoContract]
	public abstract class DmsStaticDataItem : DmsDataItem, Common.Configuration.Items.Data.ILantariaStaticDataItem
	{
		#region _flags | Field .........................................................................

		[ProtoMember(1)]
		private readonly DmsDataFlags _flags;

		#endregion

		#region _speed | Field .........................................................................

		[ProtoMember(2)]
		private readonly float? _speed;

		#endregion

		#region IsSpeedAvailable | Property ............................................................

		public override bool IsSpeedAvailable
		{
			// A speed of 0 still counts as available; only null means no speed.
			get { return this._speed != null; }
		}

		#endregion

		#region Speed | Property .......................................................................

		public override float Speed
		{
			// Reads 0 when there is no speed, so check IsSpeedAvailable first.
			get { return this._speed ?? default(float); }
		}

		#endregion

		#region Flags | Property .......................................................................

		public override DmsDataFlags Flags
		{
			get { return this._flags; }
		}

		#endregion

		#region Configuration | Property ...............................................................

		public Configuration.Dms.IDmsStaticDataEntity Configuration
		{
			get { return this.GetConfiguration<Configuration.Dms.IDmsStaticDataEntity>(); }
			// The derived item's SetConfiguration decides whether this entity is kept, using its
			// own type check.
			set { this.SetConfiguration(value); }
		}
		IStaticDataEntity Common.Configuration.Items.Data.ILantariaStaticDataItem.Configuration
		{
			// Read-only through the common interface; setting goes through the DMS-typed property.
			get { return this.GetConfiguration<IStaticDataEntity>(); }
		}

		#endregion

		#region Constructors ..........................................................................

		/// <summary>
		/// Stores flags and speed as given; a null speed marks the item as having no speed.
		/// </summary>
		protected DmsStaticDataItem(Common.Configuration.Items.Data.ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DmsDataFlags flags, float? speed)
			: base(identifier, timeStamp)
		{
			this._flags = flags;
			this._speed = speed;
		}

		#endregion

		#region Constructors required for Xml Serialization ..........................................

		protected DmsStaticDataItem()
		{
		}

		#endregion
	}
}
