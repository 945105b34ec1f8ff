/*
 * Pairs an OPC item definition with the data entity it reads, plus the server's registration
 * result, so a group can move from entity to server handle and back.
 */
namespace LANTARIA.Opc.Driver.Items
{
    using System;

    using OPCDA.NET;

    using ch.AlraBex.Lantaria.Configuration.Opc;

    internal class OpcDataItemDescription
    {
        public OpcDataItemDescription(OPCItemDef itemDef, OpcDataEntity dataEntity)
        {
            if (itemDef == null)
            {
                throw new ArgumentNullException("itemDef");
            }

            if (dataEntity == null)
            {
                throw new ArgumentNullException("dataEntity");
            }

            ItemDef = itemDef;
            DataEntity = dataEntity;
        }

        public OPCItemDef ItemDef { get; }
        /// <summary>
        /// Settable because it is filled in only after the group's AddItems call returns, using the
        /// same index as this item.
        /// </summary>
        public OPCItemResult ItemResult { get; set; }
        public OpcDataEntity DataEntity { get; }
    }
}
