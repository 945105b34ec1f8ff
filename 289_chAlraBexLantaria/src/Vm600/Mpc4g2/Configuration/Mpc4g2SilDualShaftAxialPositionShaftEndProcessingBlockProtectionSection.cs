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
	/// Defines the protection section for the dual shaft axial position shaft end processing block
	/// </summary>
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
	public class Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection : Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection
	{
		/// <summary>
		/// The persistance definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection> PersistanceDefinition = 
			new PersistedElementDefinition<Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection>(
				"Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection", 
				new IPropertyDefinition<Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection>[]{},
				id => new Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection(id),
				Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);
		
		#region Constructor(s)
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection"/> class. Default constructor.
		/// </summary>
		public Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlockProtectionSection(Guid id) : base(id)
		{
		}
		
		#endregion
		
		#region Override(s)/Others
		
		/// <inheritdoc />
		public override IElementDefinition ElementDefinition
		{
			get 
			{ 
				// Returning the Sil definition keeps a reloaded section as this subclass instead
				// of its base class.
				return PersistanceDefinition;
			}
		}
		
		/// <inheritdoc />
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Matches only the Sil card type; an empty device list returns false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
		
		#endregion
	}
}
