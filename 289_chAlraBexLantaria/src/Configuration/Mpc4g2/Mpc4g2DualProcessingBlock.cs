using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Represents a processing blocked having two inputs, thus composing a dual channel.
	/// </summary>
	public abstract partial class Mpc4g2DualProcessingBlock : Mpc4g2ProcessingBlock, IMultiPoint
	{
		#region Events

		/// <summary>
		/// Occurs after a change of configuration involving any <see cref="IPoint"/> of this <see cref="IPoint"/>.
		/// </summary>
		public event EventHandler SinglePointsChanged;

		#endregion
		
		#region Persistance Definition - Static

		public static readonly PersistedElementDefinition<Mpc4g2DualProcessingBlock> PersistanceDefinition =
			new PersistedElementDefinition<Mpc4g2DualProcessingBlock>(
				"Mpc4G2DualProcessingBlock",
				new IPropertyDefinition<Mpc4g2DualProcessingBlock>[] { },
				Mpc4g2ProcessingBlock.PersistanceDefinition);

		#endregion

		#region Possible Sensor positions - Override

		public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.None;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2DualProcessingBlock" /> class.
		/// </summary>
		protected Mpc4g2DualProcessingBlock()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2DualProcessingBlock"/> class.
		/// </summary>
		/// <param name="id">The identifier.</param>
		protected Mpc4g2DualProcessingBlock(Guid id) : base(id)
		{
		}

		#endregion

		#region ChangeMeasurement

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

			if (propertyName == "Sensor" || propertyName == nameof(Channel))
			{
				// Listeners are told about changes to Sensor and Channel, because SinglePoints is built
				// from the X and Y channel slots of the owning channel.
				SinglePointsChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Element Definition - Override

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion
		
		#region Can paste Channel

		/// <summary>
		/// Determines whether a <see cref="Mpc4g2SingleChannel" /> instance can be pasted in a <see cref="ISlot" />.
		/// </summary>
		/// <param name="destinationSlot">The destination slot.</param>
		/// <param name="channelToPaste">The channel to paste.</param>
		/// <returns>
		/// 	<c>true</c> if the <see cref="Mpc4g2SingleChannel" /> instance can be pasted into the specified <see cref="ISlot" />;
		/// otherwise, <c>false</c>.
		/// </returns>
		public abstract bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste);

		#endregion

		#region Coupling

		/// <summary>
		/// This has no setter or initializer, so it stays at the enum's default unless a derived
		/// class overrides it.
		/// </summary>
		public override SignalCoupling Coupling { get; }

		#endregion

		#region IN Chanel

		public override IMpc4g2InputChannel InputChannel => null;

		#endregion

		#region IPoint Members

		public override PointType PointType
		{
			get
			{
				return PointType.MultiPoint;
			}
		}

		#endregion

		#region IMultiPoint Members

		public IEnumerable<ISinglePoint> SinglePoints
		{
			get
			{
				var result = new List<ISinglePoint>();

				// When the block is not part of a Mpc4g2DualChannel, the list comes back empty
				// rather than null.
				var dualChannel = Channel as Mpc4g2DualChannel;

				if (dualChannel != null)
				{
					// Each empty slot or missing block is skipped, so the result holds zero, one
					// or two points. X always comes before Y.
					var xChannel = (Mpc4g2SingleProcessingBlock)dualChannel.XSingleChannelSlot?.Object?.ProcessingBlock;
					var yChannel = (Mpc4g2SingleProcessingBlock)dualChannel.YSingleChannelSlot?.Object?.ProcessingBlock;
					if (xChannel != null)
					{
						result.Add(xChannel);
					}
					if (yChannel != null)
					{
						result.Add(yChannel);
					}
				}

				return result;
			}
		}

		#endregion
		
		#region Virtual methods

		/// <summary>
		/// Gets a dictionary containing pairs of the <see cref="ContextualPointName"/> and the <see cref="ISinglePoint"/>
		/// </summary>
		/// <returns>Returns a dictionary containing pairs of the <see cref="ContextualPointName"/> and the <see cref="ISinglePoint"/></returns>	
		public abstract Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary();

		/// <summary>
		/// IPoint gets the base dictionary form of GetEntities, not the overload that fills a
		/// caller-supplied dictionary.
		/// </summary>
		Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
		{
			return base.GetEntities<TEntity>();
		}

		#endregion
	}
}
