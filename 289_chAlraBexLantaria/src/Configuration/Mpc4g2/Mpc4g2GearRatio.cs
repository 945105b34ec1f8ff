using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public class Mpc4g2GearRatio : ConfigurationNode, IMpc4g2AuxiliaryProcessingChannelProvider
	{
		public static readonly PersistedElementDefinition<Mpc4g2GearRatio> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2GearRatio>(nameof(Mpc4g2GearRatio), new IPropertyDefinition<Mpc4g2GearRatio>[]
		{
			new ObjectDefinition<Mpc4g2GearRatio, int>(nameof(TachoRatioMultiplier), r => r.TachoRatioMultiplier, (r, v) => r.TachoRatioMultiplier = v),
			new ObjectDefinition<Mpc4g2GearRatio, int>(nameof(TachoRatioDivider), r => r.TachoRatioDivider, (r, v) => r.TachoRatioDivider = v),
			new ObjectDefinition<Mpc4g2GearRatio, Mpc4g2ScalarDomainDataEntity>(nameof(SpeedDataEntity), r => r.SpeedDataEntity, (r, v) => r.SpeedDataEntity = v)
		}, (Guid id) => new Mpc4g2GearRatio(id), ConfigurationNode.PersistanceDefinition);

		protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2GearRatio;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public int TachoRatioMultiplier
		{
			get => GetValue<int>(nameof(TachoRatioMultiplier));
			set => SetValue(value, nameof(TachoRatioMultiplier));
		}

		public int TachoRatioDivider
		{
			get => GetValue<int>(nameof(TachoRatioDivider));
			set => SetValue(value, nameof(TachoRatioDivider));
		}

		public Mpc4g2Device Device => SpeedDataEntity?.Device;

		public Mpc4g2ScalarDomainDataEntity SpeedDataEntity
		{
			get => GetValue<Mpc4g2ScalarDomainDataEntity>(nameof(SpeedDataEntity));
			set => SetValue(value, nameof(SpeedDataEntity));
		}

		public Mpc4g2GearRatio()
		{
			TachoRatioMultiplier = 1;
			TachoRatioDivider = 1;
			SpeedDataEntity = new Mpc4g2ScalarDomainDataEntity(new DcDomainParameters(SystemUnitsProvider.PhysicalQuantities.RotationSpeed))
			{
				IsAutoNaming = true
			};
		}

		protected Mpc4g2GearRatio(Guid id)
			: base(id)
		{
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			if (SpeedDataEntity != null)
			{
				children.Add(SpeedDataEntity);
			}
		}
	}
}
