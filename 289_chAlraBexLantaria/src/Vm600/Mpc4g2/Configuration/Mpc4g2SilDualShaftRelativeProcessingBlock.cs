/*
 * Models the SIL-device variant of a dual-shaft relative processing block, holding protection and
 * monitoring sections of the matching SIL section types. The static persistence definition
 * registers both sections as object properties, builds instances from a Guid and chains to the
 * base block's definition. Section values live in the base class under string keys, and
 * IsInvolvedInDevice ties the block to the SIL device type alone.
 */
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
	/// Defines the dual shaft relative processing block
	/// </summary>
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DualShaftRelativeProcessingBlock_Name")]
	public class Mpc4g2SilDualShaftRelativeProcessingBlock : Mpc4g2DualShaftRelativeProcessingBlock
	{
		/// <summary>
		/// The persistance definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftRelativeProcessingBlock> PersistanceDefinition = 
			new PersistedElementDefinition<Mpc4g2SilDualShaftRelativeProcessingBlock>(
				"Mpc4g2SilDualShaftRelativeProcessingBlock", 
				new IPropertyDefinition<Mpc4g2SilDualShaftRelativeProcessingBlock>[]{
					new ObjectDefinition<Mpc4g2SilDualShaftRelativeProcessingBlock, Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection>("Protection", x=> x.Protection, (x,y)=> x.Protection = y, true),
					new ObjectDefinition<Mpc4g2SilDualShaftRelativeProcessingBlock, Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection>("Monitoring", x=> x.Monitoring, (x,y)=> x.Monitoring = y, true)},
				id => new Mpc4g2SilDualShaftRelativeProcessingBlock(id),
				Mpc4g2DualShaftRelativeProcessingBlock.PersistanceDefinition);
		
		#region Constructor(s)
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftRelativeProcessingBlock"/> class. Default constructor.
		/// </summary>
		public Mpc4g2SilDualShaftRelativeProcessingBlock()
		{
			// Only the parameterless constructor creates a protection section; Monitoring is not
			// assigned here, and this class's Guid constructor assigns neither.
			this.Protection = new Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftRelativeProcessingBlock"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public Mpc4g2SilDualShaftRelativeProcessingBlock(Guid id) : base(id)
		{
		}
		
		#endregion

		#region Fields/Properties
		
		/// <summary>
		/// Gets or sets the protection.
		/// </summary>
		/// <value>The protection.</value>
		public Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection Protection
		{
			get
			{
				// Reads the section stored under the "Protection" key, the same name the
				// persistence definition gives this property.
				return base.GetValue<Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection>(@"Protection");
			}
			
			// Private, so other code replaces the section through SetProtectionSection; the setter
			// lambda in the persistence definition can still use it because it is declared inside
			// this class.
			private set
			{
				base.SetValue<Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection>(value, @"Protection");
			}
		}
		
		/// <summary>
		/// Gets or sets the monitoring.
		/// </summary>
		/// <value>The monitoring.</value>
		public Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection Monitoring
		{
			get
			{
				return base.GetValue<Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection>(@"Monitoring");
			}
			
			set
			{
				base.SetValue<Mpc4g2SilDualShaftRelativeProcessingBlockMonitoringSection>(value, @"Monitoring");
			}
		}
		#endregion
		
		#region Override(s)/Others
		/// <inheritdoc />
		public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
		{
			// The as-cast yields null both for a null argument and for any section that is not
			// this SIL type or a subclass, such as a plain
			// Mpc4g2DualShaftRelativeProcessingBlockProtectionSection, so both end in the
			// ArgumentException below.
			var local = protectionSection as Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection;
			if (local == null)
			{
				throw new ArgumentException("Expected Mpc4g2SilDualShaftRelativeProcessingBlockProtectionSection");
			}
			
			this.Protection = local;
		}
		
		/// <inheritdoc />
		public override IElementDefinition ElementDefinition
		{
			get 
			{ 
				// Returns this class's own definition, so the element is described by the SIL type
				// name, property list and factory declared above rather than the base block's.
				return PersistanceDefinition;
			}
		}
		
		/// <inheritdoc />
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// Copies the params array into a list and looks for the SIL device type; a call with
			// no arguments returns false, and a null array makes the List constructor throw
			// ArgumentNullException.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
		
		#endregion
	}
}
