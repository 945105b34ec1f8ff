using System;
using ch.AlraBex.Lantaria.Configuration.Opc;
using OPCDA.NET;

namespace ch.AlraBex.Lantaria.Opc.Driver
{
    /// <summary>
    /// Associate an item definition with its configuration
    /// </summary>
    internal class OpcItem
    {
        /// <summary>
        /// Get the OPC item definition<see cref="OPCItemDef"/>
        /// </summary>
        public OPCItemDef ItemDef
        {
            get;
        }

        /// <summary>
        /// Get/set the OPC item result<see cref="OPCItemResult"/>
        /// The item result is assigned when item is registered in OPC
        /// </summary>
        public OPCItemResult ItemResult
        {
            // Null until the item has been registered on the server; code reading it must expect
            // it unset before then.
            get;
            set;
        }

        /// <summary>
        /// Get the OPC data entity configuration<see cref="OpcDataEntity"/>
        /// </summary>
        public OpcDataEntity DataEntity
        {
            get;
        }

        /// <summary>
        /// Initialize a new instance of type <see cref="OpcItem"/>
        /// </summary>        
        public OpcItem(OPCItemDef itemDef, OpcDataEntity dataEntity)
        {
            // Both arguments are required, so every instance always carries a definition and a
            // configuration; only the result may be missing.
            if (itemDef == null)
            {
                throw new ArgumentNullException(nameof(itemDef));
            }

            if (dataEntity == null)
            {
                throw new ArgumentNullException(nameof(dataEntity));
            }

            ItemDef = itemDef;
            DataEntity = dataEntity;
        }
    }
}
