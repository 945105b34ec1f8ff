using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract partial class Mpc4g2DualQuasiStaticProcessingBlock : Mpc4g2DualProcessingBlock
	{
		public new static readonly PersistedElementDefinition<Mpc4g2DualQuasiStaticProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualQuasiStaticProcessingBlock>(nameof(Mpc4g2DualQuasiStaticProcessingBlock), new IPropertyDefinition<Mpc4g2DualQuasiStaticProcessingBlock>[0], Mpc4g2DualProcessingBlock.PersistanceDefinition);

		protected Mpc4g2DualQuasiStaticProcessingBlock()
		{
		}

		protected Mpc4g2DualQuasiStaticProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
		{
			return GetValue<IMpc4g2ProtectionConfigurationSection>("Protection");
		}

		public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
		{
			SetValue(protectionSection, "Protection");
		}

		public override Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
		{
			Mpc4g2DualChannel dualChannel = Channel as Mpc4g2DualChannel;
			return new Dictionary<ContextualPointName, ISinglePoint>
			{
				{ Mpc4g2ConfigurationNodeTypeProvider.XProcessingBlockContextualPointName, dualChannel?.XSingleChannelSlot?.Object?.ProcessingBlock as ISinglePoint },
				{ Mpc4g2ConfigurationNodeTypeProvider.YProcessingBlockContextualPointName, dualChannel?.YSingleChannelSlot?.Object?.ProcessingBlock as ISinglePoint }
			};
		}
	}
}
