namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ch.AlraBex.Lantaria;
	using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DualShaftAxialPositionShaftEnd;
	using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
	using ch.AlraBex.Lantaria.Persistance.Definitions;
	using ch.AlraBex.Lantaria.Standard.Vm600;
	
	/// <summary>
	/// Defines the dual shaft axial position shaft end processing block
	/// </summary>
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DualShaftAxialPositionShaftEndProcessingBlock_Name")]
	public class Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock : Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock
	{
		/// <summary>
		/// The persistance definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock> PersistanceDefinition = 
			new PersistedElementDefinition<Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock>(
				"Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock", 
				new IPropertyDefinition<Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock>[]{},
				id => new Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock(id),
				Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock.PersistanceDefinition);
		
		#region Constructor(s)
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock"/> class. Default constructor.
		/// </summary>
		public Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock()
		{
			// Only the default constructor assigns a protection section; the Guid constructor
			// leaves it to be filled when the stored element is loaded, so it can be null until
			// then.
			this.Protection = new Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock(Guid id) : base(id)
		{
		}
		
		#endregion

		#region Fields/Properties
		
		/// <summary>
		/// Gets or sets the protection.
		/// </summary>
		/// <value>The protection.</value>
		public Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection Protection
		{
			get
			{
				// Reads the value stored under the key "Protection"; the key must stay the same as
				// in the setter or the section is lost.
				return base.GetValue<Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection>(@"Protection");
			}
			
			private set
			{
				// The setter is private, so outside code cannot swap the section for one of
				// another type.
				base.SetValue<Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection>(value, @"Protection");
			}
		}
		
		#endregion
		
		#region Override(s)/Others
		
		/// <inheritdoc />
		public override IElementDefinition ElementDefinition
		{
			get 
			{ 
				// Points to the Sil definition, whose parent is the plain block's definition, so
				// inherited properties are persisted along with this type name.
				return PersistanceDefinition;
			}
		}
		
		/// <inheritdoc />
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Limits this block to the Sil card; a device list without that type returns false
			// even if the plain card type is present.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
		
		#endregion
	}
}
