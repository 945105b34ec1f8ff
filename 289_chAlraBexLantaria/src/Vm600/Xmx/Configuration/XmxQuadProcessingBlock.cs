using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract class XmxQuadProcessingBlock : XmxProcessingBlock
	{
		public new static readonly PersistedElementDefinition<XmxQuadProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxQuadProcessingBlock>(nameof(XmxQuadProcessingBlock), new IPropertyDefinition<XmxQuadProcessingBlock>[0], XmxProcessingBlock.PersistanceDefinition, null);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.None;

		public override SignalCoupling Coupling => SignalCoupling.Dc;

		public override IXmxInputChannel InputChannel => null;

		public override PointType PointType => PointType.MultiPoint;

		protected XmxQuadProcessingBlock()
		{
		}

		protected XmxQuadProcessingBlock(Guid id)
			: base(id)
		{
		}

		public abstract bool CanPasteChannel(ISlot destinationSlot, XmxSingleChannel channelToPaste);

		public abstract Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary();

		public abstract string GetDualChannelDefaultName(XmxDualProcessingBlock dualProcessingBlock);

		public override string GetChannelDefaultName()
		{
			return Channel?.Slot?.Name;
		}
	}
}
