using System;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Relays;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Relays;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Relays
{
	/// <summary>
	/// This relay accepts supported boolean entities and outputs of logical functions from its own
	/// device.
	/// </summary>
	[LocalizedDisplayName(typeof(Localization.Packages.Vm600.Relays), "Relay_Name")]
	public class Mpc4g2StandardRelay
		: Mpc4g2RelayInputOwner, IMpc4g2StandardRelay
	{
		public static readonly PersistedElementDefinition<Mpc4g2StandardRelay>
			PersistanceDefinition =
				new PersistedElementDefinition<Mpc4g2StandardRelay>(PersistanceConstants.Lantaria.Vm600.Mpc4g2.Relay,
					new IPropertyDefinition<Mpc4g2StandardRelay>[] { }, id => new Mpc4g2StandardRelay(id),
					Mpc4g2RelayInputOwner.PersistanceDefinition);

		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2StandardRelay"/> class.
		/// </summary>
		public Mpc4g2StandardRelay()
		{
			// Only the parameterless constructor sets these defaults. The Guid constructor leaves
			// the values to be filled when persisted data is loaded.
			RelayNormalMode = RelayNormalMode.NormallyEnergized;
			Latched = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Mpc4g2StandardRelay"/> class.
		/// Used to create explicit child nodes.
		/// </summary>
		/// <param name="id">The id.</param>
		public Mpc4g2StandardRelay(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Gets the type of the configuration node.
		/// </summary>
		/// <value>The type of the configuration node.</value>
		protected override ConfigurationNodeType NodeType
		{
			get { return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StandardRelay; }
		}

		/// <summary>
		/// Gets the element definition.
		/// </summary>
		/// <value>The element definition.</value>
		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		protected override Boolean IsInputSupported(Mpc4g2BooleanEntity booleanEntity)
		{
			// An entity is accepted if either rule holds, so a logical function output passes even
			// when the relay helper rejects it.
			return IsBooleanEntitySupported(booleanEntity) ||
			       IsBooleanEntityComingFromLogicalFunctionOnTheSameDevice(booleanEntity);
		}

		/// <summary>
		/// While the relay has no device, logical function entities are rejected. A function with
		/// no device compares against null and is also rejected.
		/// </summary>
		private Boolean IsBooleanEntityComingFromLogicalFunctionOnTheSameDevice(IBooleanEntity booleanEntity)
		{
			//there is no device (yet) in which case we cannot verify
			if (Device != null)
			{
				var logicalFuncEntity = booleanEntity as Mpc4g2LogicalFunctionBooleanEntity;
				if (logicalFuncEntity != null)
				{
					return Device.Equals(logicalFuncEntity.LogicalFunction?.Device);
				}
			}

			return false;
		}

		private Boolean IsBooleanEntitySupported(Mpc4g2BooleanEntity booleanEntity)
		{
			return Mpc4g2RelayHelper.IsSupportedForInput(booleanEntity);
		}
	}
}
