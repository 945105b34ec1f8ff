/*
 * Models the SIL-device variant of a dynamic custom processing block with SIL-specific protection
 * and monitoring sections. Its persistence definition lists both sections as object properties,
 * creates instances from a Guid and inherits the base block's definition. Protection can be
 * swapped only through SetProtectionSection, which rejects any other section type, while
 * Monitoring has a public setter.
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
	/// The display name is looked up in the ProcessingBlocks localization package under the given
	/// resource key.
	/// </summary>
	[LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "DynamicCustomProcessingBlock_Name")]
	public class Mpc4g2SilDynamicCustomProcessingBlock : Mpc4g2DynamicCustomProcessingBlock
	{
		/// <summary>
		/// The persistance definition.
		/// </summary>
		public static readonly PersistedElementDefinition<Mpc4g2SilDynamicCustomProcessingBlock> PersistanceDefinition = 
			new PersistedElementDefinition<Mpc4g2SilDynamicCustomProcessingBlock>(
				"Mpc4g2SilDynamicCustomProcessingBlock", 
				new IPropertyDefinition<Mpc4g2SilDynamicCustomProcessingBlock>[]{
					new ObjectDefinition<Mpc4g2SilDynamicCustomProcessingBlock, Mpc4g2SilDynamicCustomProcessingBlockProtectionSection>("Protection", x=> x.Protection, (x,y)=> x.Protection = y, true),
					new ObjectDefinition<Mpc4g2SilDynamicCustomProcessingBlock, Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection>("Monitoring", x=> x.Monitoring, (x,y)=> x.Monitoring = y, true)},
				id => new Mpc4g2SilDynamicCustomProcessingBlock(id),
				Mpc4g2DynamicCustomProcessingBlock.PersistanceDefinition);
		
		#region Constructor(s)
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDynamicCustomProcessingBlock"/> class. Default constructor.
		/// </summary>
		public Mpc4g2SilDynamicCustomProcessingBlock()
		{
			// Gives a newly created block a SIL protection section; Monitoring stays unassigned,
			// as does Protection when the Guid constructor is used.
			this.Protection = new Mpc4g2SilDynamicCustomProcessingBlockProtectionSection();
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2SilDynamicCustomProcessingBlock"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		public Mpc4g2SilDynamicCustomProcessingBlock(Guid id) : base(id)
		{
		}
		
		#endregion

		#region Fields/Properties
		
		/// <summary>
		/// Gets or sets the protection.
		/// </summary>
		/// <value>The protection.</value>
		public Mpc4g2SilDynamicCustomProcessingBlockProtectionSection Protection
		{
			get
			{
				// Values are kept by the base class under the "Protection" key, matching the
				// property name in the persistence definition.
				return base.GetValue<Mpc4g2SilDynamicCustomProcessingBlockProtectionSection>(@"Protection");
			}
			
			// Private, so SetProtectionSection is the only outside route to replace the section.
			private set
			{
				base.SetValue<Mpc4g2SilDynamicCustomProcessingBlockProtectionSection>(value, @"Protection");
			}
		}
		
		/// <summary>
		/// Gets or sets the monitoring.
		/// </summary>
		/// <value>The monitoring.</value>
		public Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection Monitoring
		{
			get
			{
				return base.GetValue<Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection>(@"Monitoring");
			}
			
			set
			{
				base.SetValue<Mpc4g2SilDynamicCustomProcessingBlockMonitoringSection>(value, @"Monitoring");
			}
		}
		#endregion
		
		#region Override(s)/Others
		/// <inheritdoc />
		public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
		{
			// A null argument or a section of a different type, for example the non-SIL base
			// protection section, both cast to null and trigger the ArgumentException.
			var local = protectionSection as Mpc4g2SilDynamicCustomProcessingBlockProtectionSection;
			if (local == null)
			{
				throw new ArgumentException("Expected Mpc4g2SilDynamicCustomProcessingBlockProtectionSection");
			}
			
			// At this point local is a non-null SIL protection section.
			this.Protection = local;
		}
		
		/// <inheritdoc />
		public override IElementDefinition ElementDefinition
		{
			get 
			{ 
				// Hands back the SIL definition rather than the base block's, so its type name and
				// factory describe this element.
				return PersistanceDefinition;
			}
		}
		
		/// <inheritdoc />
		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// True only when Mpc4g2SilDeviceType is among the arguments; an empty argument list
			// gives false.
			return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
		}
		
		#endregion
	}
}
