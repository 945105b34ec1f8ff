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
	/// Defines the monitoring section for the dual shaft relative processing block
	/// </summary>
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "MonitoringSection")]
	public class Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection : Mpc4g2DualShaftRelativeProcessingBlockMonitoringSection
	{
		/// <summary>
		/// The persistance definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection> PersistanceDefinition = 
			new PersistedElementDefinition<Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection>(
				"Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection", 
				new IPropertyDefinition<Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection>[]{},
				id => new Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection(id),
				Mpc4g2DualShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
		
		#region Constructor(s)
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection"/> class. Default constructor.
		/// </summary>
		public Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection(Guid id) : base(id)
		{
		}
		
		#endregion
		
		#region Override(s)/Others
		
		/// <inheritdoc />
		public override IElementDefinition ElementDefinition
		{
			get 
			{ 
				// Returns the Sil definition, so a stored section is rebuilt through the Guid
				// constructor as this subclass.
				return PersistanceDefinition;
			}
		}
		
		/// <inheritdoc />
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Matches only the Sil card type; an empty array gives false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
		
		#endregion
	}
}
