/*
 * Links a Profinet slot to a DMS constant entity by storing that entity in a
 * ProfinetPhysicalValueConstantEntityFieldbusRegister, which is kept as the adapter's
 * Configuration. The constructor that takes a mappable item builds a new register and then assigns
 * the item through the validating setter, which copies the item's entity into the register. The
 * constructor that takes a register goes the other way: it wraps the register's existing entity in
 * a new mappable item. The display name, default rectifier and physical quantity are all read from
 * the entity, with empty, null or "not applicable" results when no entity is set.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
	using System;
	using System.Collections.Generic;

	using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
	using ch.AlraBex.Lantaria.Common.Configuration;
	using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
	using ch.AlraBex.Lantaria.Configuration.Dms;
	using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
	using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1812:Remove class never instantiated", Justification="Needed for NSubstitute")]
	public sealed class ProfinetFloatConstantEntityMappingAdapter : ProfinetFloatValueMappingAdapter
	{
		/// <summary>
		/// Reads Configuration as this register type; the item constructor assigns a fresh one
		/// before the setter reads it.
		/// </summary>
		private ProfinetPhysicalValueConstantEntityFieldbusRegister Register => this.Configuration as ProfinetPhysicalValueConstantEntityFieldbusRegister;

		public IDmsConstantEntity ConstantEntity => this.Register.ConstantEntity;

		public override string ConfigurationNodeName
		{
			get
			{
				var name = string.Empty;
				// With no entity the name stays an empty string.
				if (this.ConstantEntity != null)
				{
					var dummy = default(IEnumerable<IConfigurationNode>);
					// Builds the entity provider's path in the hardware view, joined with right
					// arrows and limited by a node filter on the DMS measurement block type. The
					// entity's own name is appended, giving a value such as "path→EntityName". The
					// out list of nodes is not used.
					name = this.ConstantEntity.Provider.GetStringHierarchy(this.View, Constants.UnicodeChars.RightArrow, true, false, false, node => node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock), false, out dummy, null, ConfigurationView.Hardware) + Constants.UnicodeChars.RightArrow + this.ConstantEntity.Name;
				}

				return name;
			}
		}

		public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
		{
			get => base.CommunicationInterfaceMappableItem;

			set
			{
				// The empty branch only binds the pattern variable; null or any other item type
				// throws ArgumentException.
				if (value is DmsXmsiConstantEntityCommunicationInterfaceMappableItem dmsMeasurementBlockMappableItem)
				{
				}
				else
				{
					throw new ArgumentException(Properties.Resources.ArgumentException_InvalidCommunicationInterfaceMappableItem);
				}

				base.CommunicationInterfaceMappableItem = value;
				// The "as" cast stores null in the register when the item's entity is not a
				// DmsPhysicalValueConstantEntity.
				this.Register.ConstantEntity = dmsMeasurementBlockMappableItem.Entity as DmsPhysicalValueConstantEntity;
			}
		}
		public override Rectifier PreferredRectifier => this.ConstantEntity?.Rectifier;
		public override string RectifierName
		{
			get
			{
				// Shows the rectifier name only when both a rectifier and an entity are set;
				// otherwise it returns the NotApplicable resource.
				if (this.Rectifier != null && this.ConstantEntity != null)
				{
					// When the chosen rectifier is the entity's own, its name is followed by the
					// DefaultString resource in parentheses.
					if (this.Rectifier == this.ConstantEntity.Rectifier)
					{
						return $"{this.ConstantEntity.Rectifier.Name} ({Properties.Resources.DefaultString})";
					}

					return this.Rectifier.Name;
				}

				return Properties.Resources.NotApplicable;
			}
		}
		public override PhysicalQuantity PhysicalQuantity => this.ConstantEntity?.PhysicalQuantity;

		internal ProfinetFloatConstantEntityMappingAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem mappableItem) : base(server)
		{
			// The register must exist first, because the setter below writes the entity into it.
			this.Configuration = new ProfinetPhysicalValueConstantEntityFieldbusRegister();
			this.CommunicationInterfaceMappableItem = mappableItem ?? throw new ArgumentNullException(nameof(mappableItem));
		}

		internal ProfinetFloatConstantEntityMappingAdapter(IProfinetSlotAdapter server, ProfinetPhysicalValueConstantEntityFieldbusRegister register) : base(server, register)
		{
			// The setter then writes this item's entity back into the same register.
			this.CommunicationInterfaceMappableItem = new DmsXmsiConstantEntityCommunicationInterfaceMappableItem(register.ConstantEntity);
		}
	}
}
