/*
 * Declares the Modbus data-sharing server as a configuration node. It adds no persisted properties
 * and no children of its own, so its stored form consists of the inherited DataSharingServer
 * definition under the element name "ModbusServer".
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;


namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
	/// <summary>
    /// Defines the Modbus server. 
    /// </summary>
    public class ModbusServer : DataSharingServer
    {
        /// <summary>
        /// The property list is empty, and persisted data is restored through the private Guid
        /// constructor so a loaded server keeps its saved id.
        /// </summary>
        public static readonly Lantaria.Persistance.Definitions.PersistedElementDefinition<ModbusServer> PersistanceDefinition =
                                    new Lantaria.Persistance.Definitions.PersistedElementDefinition<ModbusServer>(
			"ModbusServer",
	        new ObjectDefinition.PropertyDefinition.IPropertyDefinition<ModbusServer>[]
            {
            },
            id =>new ModbusServer(id),
            DataSharingServer.PersistanceDefinition);

        public override Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => ModbusConfigurationNodeTypeProvider.ModbusServer;

		public ModbusServer()  : base()
		{
		}

		private ModbusServer(Guid id) : base(id)
        {
		}
	
		/// <summary>
		/// Adds nothing, so the server is a leaf node in the configuration tree.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
        {
        }
    }
}
