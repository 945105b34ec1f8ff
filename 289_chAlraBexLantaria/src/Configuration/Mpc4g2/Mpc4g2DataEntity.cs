using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using IPoint = ch.AlraBex.Lantaria.Common.Configuration.Machinery.IPoint;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract class Mpc4g2DataEntity : DataEntity, IMpc4g2DataEntity
	{
		public static readonly PersistedElementDefinition<Mpc4g2DataEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DataEntity>(nameof(Mpc4g2DataEntity), new IPropertyDefinition<Mpc4g2DataEntity>[0], DataEntity.PersistanceDefinition);

		protected Mpc4g2DataEntity()
		{
		}

		protected Mpc4g2DataEntity(Guid id)
			: base(id)
		{
		}

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public IMpc4g2DataEntityOwner Mpc4g2DataEntityOwner => Parent as IMpc4g2DataEntityOwner;

		public Mpc4g2ProcessingBlock ProcessingBlock => GetProcessingBlock<Mpc4g2ProcessingBlock>();

		public ISamplingSettings Sampling => (Parent as ISamplingSettingsOwner)?.Sampling;

		public Mpc4g2Device Device => ProcessingBlock?.Device;

		public override DeviceType DeviceType => Device?.DeviceType ?? GlobalProvider.Mpc4g2StandardDeviceType;

		public override PackageIdentifier Package => GlobalProvider.PackageId;

		public override IPoint Point => ProcessingBlock;

		public override TimeSpan QuickestUpdateRate => UpdateRate;

		public override TimeSpan UpdateRate => TimeSpan.Zero;

		public override bool IsSynchronizedWith(IDataEntity other)
		{
			return other is Mpc4g2DataEntity mpc4g2DataEntity && mpc4g2DataEntity.Device != null && mpc4g2DataEntity.Device == Device;
		}

		protected override T GetProcessingBlock<T>()
		{
			return Mpc4g2DataEntityOwner?.ProcessingBlock as T;
		}

		protected override IScalarDataEntity GetSpeedReference()
		{
			return (Parent as global::ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities.IMpc4g2SpeedReferenceOwner)?.SpeedReference;
		}
	}
}
