namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ch.AlraBex.Lantaria;
	using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
	using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
	using ch.AlraBex.Lantaria.Persistance.Definitions;
	using ch.AlraBex.Lantaria.Standard.Vm600;
	
	/// <summary>
	/// Defines the protection section for the dual shaft relative processing block
	/// </summary>
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection : Mpc4g2DualShaftRelativeProcessingBlockProtectionSection
	{
		/// <summary>
		/// The persistance definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection> PersistanceDefinition = 
			new PersistedElementDefinition<Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection>(
				"Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection", 
				new IPropertyDefinition<Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection>[]{},
				id => new Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection(id),
				Mpc4g2DualShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);
		
		#region Constructor(s)
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection"/> class. Default constructor.
		/// </summary>
		public Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection(Guid id) : base(id)
		{
		}
		
		#endregion
		
		#region Override(s)/Others
		
		/// <inheritdoc />
		public override IElementDefinition ElementDefinition
		{
			get 
			{ 
				// Returns the Sil definition; its parent, the plain section's definition, provides
				// the stored properties.
				return PersistanceDefinition;
			}
		}
		
		/// <inheritdoc />
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Only the Sil card type matches; any other list, or an empty one, returns false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
		
		#endregion
	}
}
