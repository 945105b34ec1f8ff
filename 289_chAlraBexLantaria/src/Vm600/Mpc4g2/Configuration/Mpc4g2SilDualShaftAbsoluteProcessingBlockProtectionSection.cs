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
	/// Defines the protection section for the dual shaft absolute processing block
	/// </summary>
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection : Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection
	{
		/// <summary>
		/// The persistance definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection> PersistanceDefinition = 
			new PersistedElementDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection>(
				"Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection", 
				new IPropertyDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection>[]{},
				id => new Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection(id),
				Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection.PersistanceDefinition);
		
		#region Constructor(s)
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection"/> class. Default constructor.
		/// </summary>
		public Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection(Guid id) : base(id)
		{
		}
		
		#endregion
		
		#region Override(s)/Others
		
		/// <inheritdoc />
		public override IElementDefinition ElementDefinition
		{
			get 
			{ 
				// Returns this class's own definition rather than the base one, so a saved section
				// is tagged with the Sil type name and is re-created through the Guid constructor
				// as this subclass.
				return PersistanceDefinition;
			}
		}
		
		/// <inheritdoc />
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// True only when the Sil card type is among the given devices; an empty array gives
			// false, and the plain card type alone does not match.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
		
		#endregion
	}
}
