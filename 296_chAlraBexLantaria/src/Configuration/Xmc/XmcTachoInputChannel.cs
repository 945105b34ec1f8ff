/*
 * A tacho input channel on an XMC card. It persists seven settings through PersistanceDefinition,
 * copies them from another tacho channel when cloned, and validates them against the card's other
 * channels and processing blocks. The base class's angle is mapped onto SensorOrientation. The
 * channel holds no entities of its own: GetEntities gathers them from the card's tacho processing
 * blocks whose InputChannel equals this channel. RouteToTachoBus always reads false on an
 * XmcvsCard, whatever flag is stored. Both constructors run Initialize so that new and loaded
 * channels start from the same defaults.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public class XmcTachoInputChannel : XmcInputChannel
	{
		/// <summary>
		/// Stored routing flag. The getter hides it on an XmcvsCard, so CopyFrom copies this field
		/// directly to keep the stored value rather than the masked one.
		/// </summary>
		private bool _routeToTachoBus;

		protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcTachoInputChannel;

		protected override bool HasAngle => true;

		/// <summary>
		/// Reads and writes of the base class's angle go straight to SensorOrientation, which is
		/// the value that gets persisted.
		/// </summary>
		protected override AngleValue Angle
		{
			get
			{
				return SensorOrientation;
			}
			set
			{
				SensorOrientation = value;
			}
		}

		/// <summary>
		/// Each entry pairs a key with a getter and setter lambda. The factory uses the private
		/// Guid constructor so that a loaded channel keeps its id, and the XmcInputChannel
		/// definition is passed in for the inherited properties.
		/// </summary>
		public static readonly PersistedElementDefinition<XmcTachoInputChannel> PersistanceDefinition = new PersistedElementDefinition<XmcTachoInputChannel>("DF60AE3E-AD30-4474-A132-51066ACA8900", new ObjectDefinition.PropertyDefinition.IPropertyDefinition<XmcTachoInputChannel>[7]
		{
			new ObjectDefinition<XmcTachoInputChannel, XmcTachoInputChannelSignalOrigin>(global::StringTable.Get(40417), (XmcTachoInputChannel n) => n.SignalOrigin, (XmcTachoInputChannel n, XmcTachoInputChannelSignalOrigin v) => n.SignalOrigin = v, true),
			new ObjectDefinition<XmcTachoInputChannel, int>(global::StringTable.Get(40428), (XmcTachoInputChannel n) => n.InputId, (XmcTachoInputChannel n, int v) => n.InputId = v, true),
			new ObjectDefinition<XmcTachoInputChannel, bool>(global::StringTable.Get(41492), (XmcTachoInputChannel n) => n.RouteToTachoBus, (XmcTachoInputChannel n, bool v) => n.RouteToTachoBus = v, true),
			new ObjectDefinition<XmcTachoInputChannel, AngleValue>(global::StringTable.Get(41532), (XmcTachoInputChannel n) => n.SensorOrientation, (XmcTachoInputChannel n, AngleValue v) => n.SensorOrientation = v, true),
			new ObjectDefinition<XmcTachoInputChannel, int>(global::StringTable.Get(41550), (XmcTachoInputChannel n) => n.InputTachoBusLine, (XmcTachoInputChannel n, int v) => n.InputTachoBusLine = v, true),
			new ObjectDefinition<XmcTachoInputChannel, SignalTransmissionMode>(global::StringTable.Get(41632), (XmcTachoInputChannel n) => n.SignalTransmissionMode, (XmcTachoInputChannel n, SignalTransmissionMode v) => n.SignalTransmissionMode = v, true),
			new ObjectDefinition<XmcTachoInputChannel, int>(global::StringTable.Get(43801), (XmcTachoInputChannel n) => n.TachoBusLine, (XmcTachoInputChannel n, int v) => n.TachoBusLine = v, true)
		}, (Guid id) => new XmcTachoInputChannel(id), XmcInputChannel.PersistanceDefinition, null);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override XmcInputChannelType InputChannelType => XmcInputChannelType.Tacho;

		public XmcTachoInputChannelSignalOrigin SignalOrigin { get; set; }

		/// <summary>
		/// Allowed from 0 to 3; a value outside this range is reported at ActivationError level.
		/// </summary>
		[RangeValidation(0, true, 3, true, "83F4DC9D-D6C8-4e00-87B8-F5A4EA9DB097", Level = ValidationResultLevel.ActivationError)]
		public int InputId { get; set; }

		/// <summary>
		/// Checked from 0 to 5 by a dedicated validator, at ActivationError level.
		/// </summary>
		[InputTachoBusLineValidator(0, true, 5, true, "D7409D37-2232-4130-8D6D-C8EFFE6F712B", Level = ValidationResultLevel.ActivationError)]
		public int InputTachoBusLine { get; set; }

		public SignalTransmissionMode SignalTransmissionMode { get; set; }

		public bool RouteToTachoBus
		{
			get
			{
				// Example: with the stored flag true on an XmcvsCard this returns false, and on
				// any other card it returns true.
				if (!(base.Card is XmcvsCard))
				{
					return _routeToTachoBus;
				}
				return false;
			}
			set
			{
				_routeToTachoBus = value;
			}
		}

		/// <summary>
		/// Limited to 0 to 5. The trailing attribute arguments make this check conditional on
		/// RouteToTachoBus being equal to true.
		/// </summary>
		[RangeValidation(0, true, 5, true, "469D9C74-401B-4b70-81D8-9C8E95F849E4", "RouteToTachoBus", true, LogicalOperation.Equal)]
		public int TachoBusLine { get; set; }

		public AngleValue SensorOrientation { get; set; }

		public XmcTachoInputChannel()
		{
			Initialize();
		}

		private XmcTachoInputChannel(Guid id)
			: base(id)
		{
			Initialize();
		}

		/// <summary>
		/// Returns an empty dictionary when the channel has no card. If two matching blocks report
		/// the same entity Id, Dictionary.Add throws.
		/// </summary>
		public override Dictionary<Guid, TEntity> GetEntities<TEntity>()
		{
			Dictionary<Guid, TEntity> entities = new Dictionary<Guid, TEntity>();
			if (base.Card != null)
			{
				foreach (XmcTachoProcessingBlock tachoProcessingBlock in base.Card.ProcessingBlocks.OfType<XmcTachoProcessingBlock>().Where((XmcTachoProcessingBlock pb) => Equals(pb.InputChannel)))
				{
					tachoProcessingBlock.GetEntities<TEntity>().ForEach((KeyValuePair<Guid, TEntity> p) => entities.Add(p.Key, p.Value));
				}
			}
			return entities;
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			// When the source is not a tacho channel, only the fields handled by the base class
			// are copied.
			XmcTachoInputChannel xmcTachoNode = sourceNode as XmcTachoInputChannel;
			if (xmcTachoNode != null)
			{
				InputId = xmcTachoNode.InputId;
				InputTachoBusLine = xmcTachoNode.InputTachoBusLine;
				SignalOrigin = xmcTachoNode.SignalOrigin;
				SignalTransmissionMode = xmcTachoNode.SignalTransmissionMode;
				_routeToTachoBus = xmcTachoNode._routeToTachoBus;
				TachoBusLine = xmcTachoNode.TachoBusLine;
				SensorOrientation = xmcTachoNode.SensorOrientation;
			}
		}

		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);
			// InputId must be unique only among channels that are not fed from the tacho bus, and
			// it is compared only against the card's other such channels. For example, two
			// non-tacho-bus channels that both use InputId 1 fail at ActivationError level.
			if (SignalOrigin != XmcTachoInputChannelSignalOrigin.TachoBus)
			{
				ConfigurationValidable.ValidateProperty(this, (XmcTachoInputChannel d) => d.InputId, ValidationResultLevel.ActivationError, XmcValidationResultMessageProvider.TachoInputChanelNotSupported, global::StringTable.Get(40475), new UniqueValidator<XmcTachoInputChannel, int>((XmcTachoInputChannel m) => from d in m.Card.InputChannels.OfType<XmcTachoInputChannel>()
				where d.SignalOrigin != XmcTachoInputChannelSignalOrigin.TachoBus
				select d), results);
			}
			// Raises a warning unless at least one active tacho processing block on the card
			// references this channel. The lambda yields a bool, which is compared against true.
			ConfigurationValidable.ValidateProperty(this, (XmcTachoInputChannel c) => c.Card.ProcessingBlocks.OfType<XmcTachoProcessingBlock>().Any((XmcTachoProcessingBlock p) => p.IsActive && object.Equals(p.InputChannel, this)), ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.InputChannelNotUsed, global::StringTable.Get(40547), new ComparisonValidator<XmcTachoInputChannel, bool>(ComparisonOperator.Equal, true), results);
		}

		/// <summary>
		/// Sets a zero sensor orientation in the default angle unit and convention, and sets
		/// voltage as the transmission mode.
		/// </summary>
		private void Initialize()
		{
			SensorOrientation = new AngleValue(0f, SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit, AngleConvention.DefaultConvention, true);
			SignalTransmissionMode = SignalTransmissionMode.Voltage;
		}
	}
}
