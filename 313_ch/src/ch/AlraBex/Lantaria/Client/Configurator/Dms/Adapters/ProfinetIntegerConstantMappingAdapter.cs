/*
 * Links a Profinet slot to a DMS integer constant by storing that constant in a
 * ProfinetIntegerConstantFieldbusRegister, which is kept as the adapter's Configuration. As in the
 * float adapters, the item constructor validates the item through the setter and copies its
 * constant into a new register. The register constructor wraps the stored constant in a new item.
 * Unit and rectifier are fixed: the rectifier is always null and the unit is the quantity's
 * reference unit. Setting either one throws NotSupportedException.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
	using ch.AlraBex.Lantaria.Common.Configuration;
	using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
	using ch.AlraBex.Lantaria.Configuration.Dms;
	using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
	using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1812:Remove class never instantiated", Justification="Needed for NSubstitute")]
	public sealed class ProfinetIntegerConstantMappingAdapter : ProfinetIntegerValueMappingAdapter
	{
		/// <summary>
		/// Reads Configuration as this register type; the item constructor assigns a fresh one
		/// before the setter reads it.
		/// </summary>
		private ProfinetIntegerConstantFieldbusRegister Register => this.Configuration as ProfinetIntegerConstantFieldbusRegister;

		public DmsXmsiIntegerConstant Constant => this.Register.Constant;

		public override string ConfigurationNodeName
		{
			get
			{
				var name = string.Empty;
				if (this.Constant != null)
				{
					var dummy = default(IEnumerable<IConfigurationNode>);
					// Same path as the float adapter, built from the integer constant in the
					// hardware view, with an empty string when no constant is set.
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
				if (value is DmsXmsiIntegerConstantCommunicationInterfaceMappableItem integerConstantMappableItem)
				{
				}
				else
				{
					throw new ArgumentException(Properties.Resources.ArgumentException_InvalidCommunicationInterfaceMappableItem);
				}

				base.CommunicationInterfaceMappableItem = value;
				// The "as" cast stores null when the item's constant is not a
				// DmsXmsiIntegerConstant.
				this.Register.Constant = integerConstantMappableItem.XmsiConstant as DmsXmsiIntegerConstant;
			}
		}
		/// <summary>
		/// The unit always follows the fixed physical quantity below and cannot be changed.
		/// </summary>
		public override Unit Unit { get => this.PhysicalQuantity.ReferenceUnit; set => throw new NotSupportedException(); }
		/// <summary>
		/// Integer constants never carry a rectifier, so RectifierName is always NotApplicable.
		/// </summary>
		public override Rectifier Rectifier { get => null; set => throw new NotSupportedException(); }
		public override string RectifierName => Properties.Resources.NotApplicable;
		/// <summary>
		/// Picks the first known quantity whose SystemName equals the StringTable entry, or null if
		/// none matches. This does not depend on the constant.
		/// </summary>
		public override PhysicalQuantity PhysicalQuantity => global::ch.AlraBex.Lantaria.PhysicalQuantity.AllPhysicalQuantities.FirstOrDefault(x => x.SystemName == StringTable.Get(106136));

		internal ProfinetIntegerConstantMappingAdapter(IProfinetSlotAdapter server, ICommunicationInterfaceMappableItem mappableItem) : base(server)
		{
			// The register must be assigned before the setter, because the setter writes into
			// Register.
			this.Configuration = new ProfinetIntegerConstantFieldbusRegister();
			this.CommunicationInterfaceMappableItem = mappableItem ?? throw new ArgumentNullException(nameof(mappableItem));
		}

		internal ProfinetIntegerConstantMappingAdapter(IProfinetSlotAdapter server, ProfinetIntegerConstantFieldbusRegister register) : base(server, register)
		{
			// The setter then writes this item's constant back into the register.
			this.CommunicationInterfaceMappableItem = new DmsXmsiIntegerConstantCommunicationInterfaceMappableItem(register.Constant);
		}
	}
}
