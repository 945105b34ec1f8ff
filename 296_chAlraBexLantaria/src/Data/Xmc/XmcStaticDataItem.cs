using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Xmc;


namespace ch.AlraBex.Lantaria.Data.Xmc
{
	/// <summary>
	/// Represents a static data item with an XMC-specific implementation.
	/// </summary>
	/// <remarks>
	/// Here follows the rules for marshaling.
	/// <list type="bullet">
	/// <item><description>
	///  - Configuration item is NOT serialized.
	/// </description></item>
	/// </list>
	/// </remarks>
	/// <threadsafety static="true" instance="false"/>
	[ProtoContract]
	public abstract class XmcStaticDataItem : XmcDataItem, ILantariaStaticDataItem
	{
		// Field(s).
		[ProtoMember(1)]
		private readonly XmcDataFlags m_flags;

		/// <summary>
		/// Null means no speed was acquired; it is kept distinct from a measured zero.
		/// </summary>
		[ProtoMember(2)]
		private readonly Single? m_speed;


		// Propert(y|ies).

		/// <summary>
		/// Gets an indication signifying that speed has been successfully acquired.
		/// </summary>
		/// <value>
		/// An indication signifying that speed has been successfully acquired.
		/// </value>
		public override Boolean IsSpeedAvailable
		{
			get { return this.m_speed != null; }
		}

		/// <summary>
		/// Gets the speed resolved as a rotation speed in relation to the current measurement.
		/// </summary>
		/// <value>The speed resolved as a rotation speed in relation to the current measurement.</value>
		public override Single Speed
		{
			// Reads as 0 when no speed exists, so callers must check IsSpeedAvailable to tell the
			// two apart.
			get { return this.m_speed ?? default(Single); }
		}

		/// <summary>
		/// Gets the status flags resolved in relation to the current measurement.
		/// </summary>
		/// <value>The status flags resolved in relation to the current measurement.</value>
		public override XmcDataFlags Flags
		{
			get { return this.m_flags; }
		}


		/// <summary>
		/// Gets the generic configuration for this item.
		/// </summary>
		/// <value>
		/// The generic configuration for this item.
		/// </value>
		IStaticDataEntity ILantariaStaticDataItem.Configuration
		{
			get { return this.GetConfiguration<IStaticDataEntity>(); }
		}

		/// <summary>
		/// Gets the item's quality.
		/// </summary>
		protected override LantariaQuality GetQuality()
		{
			var configuration = this.GetConfiguration<XmcMachineStaticDataEntity>();
			// A missing configuration or a non-DC extraction falls back to the base quality rule.
			var isDc = configuration?.Extraction is XmcDcExtraction;
			// DC items take their quality directly from the flags, with the DC variant of the
			// conversion.
			var quality = isDc
							? Flags.ToLantariaQuality(true) // DC
							: base.GetQuality(); // Not DC
			
			return quality;
		}


		// Constructor(s).

		#region Constructor(s).
		/// <summary>
		/// Initializes a new instance of the <see cref="XmcStaticDataItem"/> class.
		/// </summary>
		protected XmcStaticDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, XmcDataFlags flags, Single? speed)
			: base(identifier, timeStamp)
		{
			this.m_flags = flags;
			this.m_speed = speed;
		}


		/// <summary>Initializes a new instance of the <see cref="XmcStaticDataItem"/> class.</summary>
		protected XmcStaticDataItem()
			: base()
		{
			// For serialization.
		}
		#endregion
	}
}
