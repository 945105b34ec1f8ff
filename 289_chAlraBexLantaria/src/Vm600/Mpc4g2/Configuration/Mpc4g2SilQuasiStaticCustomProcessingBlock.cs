/*
 * Defines the SIL-device variant of the quasi-static custom processing block. It adds no persisted
 * properties, chains its persistence identity to the base block's definition, and limits device
 * involvement to the SIL device type. A freshly built block carries a SIL quasi-static protection
 * section, while the public id constructor used for restoring leaves Protection to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using GlobalProvider = ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
	[LocalizedDisplayName(typeof (Localization.Packages.Vm600.ProcessingBlocks), "QuasiStaticCustomProcessingBlock_Name")]
    public class Mpc4g2SilQuasiStaticCustomProcessingBlock : Mpc4g2QuasiStaticCustomProcessingBlock
    {
		public static readonly PersistedElementDefinition<Mpc4g2SilQuasiStaticCustomProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilQuasiStaticCustomProcessingBlock>("{512AE1E3-465E-40a4-841E-EC97FE6B651A}", (new IPropertyDefinition<Mpc4g2SilQuasiStaticCustomProcessingBlock>[0]), id => new Mpc4g2SilQuasiStaticCustomProcessingBlock(id), Mpc4g2QuasiStaticCustomProcessingBlock.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// This assignment follows the implicit base constructor call, so the SIL section replaces
		/// any section the base sets.
		/// </summary>
		public Mpc4g2SilQuasiStaticCustomProcessingBlock()
        {
            Protection = new Mpc4g2SilQuasiStaticCustomProcessingBlockProtectionSection();
        }

		public Mpc4g2SilQuasiStaticCustomProcessingBlock(Guid id) : base(id)
		{
		}

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}

	}
}
