/*
 * Abstract base for Modbus interface nodes that sit under a ModbusServer configuration and read
 * its slave id. They cannot take child nodes. Their persistence definition adds no properties of
 * its own and chains to the base node definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	public abstract class ModbusInterface : ConfigurationNode
	{
		#region Persistence

		public static readonly PersistedElementDefinition<ModbusInterface> PersistanceDefinition;

		static ModbusInterface()
		{
			// There is no factory argument here, since an abstract class cannot be instantiated
			// during loading.
			PersistanceDefinition = new PersistedElementDefinition<ModbusInterface>(
				nameof(ModbusInterface),
				new IPropertyDefinition<ModbusInterface>[0],
				ConfigurationNode.PersistanceDefinition,
				null);
		}

		#endregion

		#region Public properties

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty(nameof(Parent))]
		public ModbusServer Configuration => this.GetValue<ModbusServer>();

		/// <summary>
		/// Convert.ToByte throws when SlaveId does not fit in 0..255, and Configuration must
		/// resolve to a server for this to work.
		/// </summary>
		public byte UnitId => Convert.ToByte(Configuration.SlaveId);


		#endregion

		#region Constructors


		protected ModbusInterface() { }

		protected ModbusInterface(Guid id)
			: base(id)
		{
		}


		#endregion

		#region ConfigurationNode
		/// <summary>
		/// Always returns false, so no child node can be added.
		/// </summary>
		public override bool AddChild(IConfigurationNode childObj)
		{
			return false;
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{ }

		protected override
		void RemoveReference(ConfigurationNode objectToRemove, List<IConfigurationNode> modifiedObjects)
		{ }


		#endregion

	}
}
