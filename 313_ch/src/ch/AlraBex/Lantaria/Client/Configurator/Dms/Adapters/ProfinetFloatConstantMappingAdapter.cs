/*
 * Links a Profinet slot to a DMS float constant by storing that constant in a
 * ProfinetFloatConstantFieldbusRegister, which is kept as the adapter's Configuration. The
 * constructor that takes an item creates a new register and assigns the item through the setter.
 * That setter accepts only float constant items and copies their constant into the register. The
 * constructor that takes a register wraps the register's existing constant in a new item. The
 * name, default rectifier and physical quantity are read from the constant.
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
	public sealed class ProfinetFloatConstantMappingAdapter : ProfinetFloatValueMappingAdapter
	{
		/// <summary>
		/// Reads Configuration as this register type; the item constructor assigns a fresh one
		/// before the setter reads it.
		/// </summary>
		private ProfinetFloatConstantFieldbusRegister Register => this.Configuration as ProfinetFloatConstantFieldbusRegister;

		public DmsXmsiFloatConstant Constant => this.Register.Constant;

		public override string ConfigurationNodeName
		{
			get
			{
				var name = string.Empty;
				if (this.Constant != null)
				{
					var dummy = default(IEnumerable<IConfigurationNode>);
					// The path is built from the constant itself in the hardware view, joined with
					// right arrows and filtered on measurement block nodes. Unlike the entity
					// adapter, no name is appended after it.
					name = this.Constant.GetStringHierarchy(this.View, Constants.UnicodeChars.RightArrow, true, false, false, node => node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock), false, out dummy, null, ConfigurationView.Hardware);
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
				if (value is DmsXmsiFloatConstantCommunicationInterfaceMappableItem floatConstantMappableItem)
				{
				}
				else
				{
					throw new ArgumentException(Properties.Resources.ArgumentException_InvalidCommunicationInterfaceMappableItem);
				}

				base.CommunicationInterfaceMappableItem = value;
				// The "as" cast stores null when the item's constant is not a
				// DmsXmsiFloatConstant.
				this.Register.Constant = floatConstantMappableItem.XmsiConstant as DmsXmsiFloatConstant;
			}
		}

		public override Rectifier PreferredRectifier => this.Constant?.PreferredRectifier;
		public override string RectifierName
		{
			get
			{
				// Returns the NotApplicable resource unless both a rectifier and a constant are
				// set.
				if (this.Rectifier != null && this.Constant != null)
				{
					// If the chosen rectifier matches the constant's preferred one, its name is
					// followed by the DefaultString resource in parentheses.
					if (this.Rectifier == this.Constant.PreferredRectifier)
					{
						return $"{this.Constant.PreferredRectifier.Name} ({Properties.Resources.DefaultString})";
					}

					return this.Rectifier.Name;
				}

				return Properties.Resources.NotApplicable;
			}
		}
		public override PhysicalQuantity PhysicalQuantity => this.Constant?.PhysicalQuantity;
		internal ProfinetFloatConstantMappingAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem mappableItem) : base(server)
		{
			// The register must be assigned before the setter, because the setter writes into
			// Register.
			this.Configuration = new ProfinetFloatConstantFieldbusRegister();
			this.CommunicationInterfaceMappableItem = mappableItem ?? throw new ArgumentNullException(nameof(mappableItem));
		}

		internal ProfinetFloatConstantMappingAdapter(IProfinetSlotAdapter server, ProfinetFloatConstantFieldbusRegister register) : base(server, register)
		{
			// The setter then writes this item's constant back into the register.
			this.CommunicationInterfaceMappableItem = new DmsXmsiFloatConstantCommunicationInterfaceMappableItem(register.Constant);
		}
	}
}
