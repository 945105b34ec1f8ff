using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract partial class XmxDataEntity : DataEntity, IXmxDataEntity
	{
		public static readonly PersistedElementDefinition<XmxDataEntity> PersistanceDefinition = new PersistedElementDefinition<XmxDataEntity>(nameof(XmxDataEntity), new IPropertyDefinition<XmxDataEntity>[0], DataEntity.PersistanceDefinition);

		protected XmxDataEntity()
		{
		}

		protected XmxDataEntity(Guid id)
			: base(id)
		{
		}

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public IXmxDataEntityOwner XmxDataEntityOwner => Parent as IXmxDataEntityOwner;

		public IXmxDataEntityOwner EntityOwner => XmxDataEntityOwner;

		public XmxProcessingBlock ProcessingBlock => GetProcessingBlock<XmxProcessingBlock>();

		public ISamplingSettings Sampling => (Parent as ISamplingSettingsOwner)?.Sampling;

		public XmxDevice Device => ProcessingBlock?.Device;

		public abstract XmxMeasurementMode MeasurementMode { get; }

		public override DeviceType DeviceType => Device?.DeviceType ?? GlobalProvider.XmcDeviceType;

		public override PackageIdentifier Package => GlobalProvider.PackageId;

		public override IPoint Point => ProcessingBlock;

		public override TimeSpan QuickestUpdateRate => UpdateRate;

		public override TimeSpan UpdateRate => TimeSpan.Zero;

		public override bool IsSynchronizedWith(IDataEntity other)
		{
			return other is XmxDataEntity xmxDataEntity && xmxDataEntity.Device != null && xmxDataEntity.Device == Device;
		}

		protected override T GetProcessingBlock<T>()
		{
			return XmxDataEntityOwner?.ProcessingBlock as T;
		}

		protected override IScalarDataEntity GetSpeedReference()
		{
			return (Parent as IXmxSpeedReferenceOwner)?.SpeedReference;
		}
	}
}
