/*
 * Wraps an OPC tree node as an HDA tag with a numeric id and an optional client id, passing name,
 * property and value lookups to the node. A new tag takes its id from an OpcTagHandleProvider,
 * while the int constructor and Clone reuse a given id. A clone shares the same node and copies
 * ClientId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    public class OpcHdaTag : ICloneable<OpcHdaTag>
    {
        private readonly OpcTreeNode _opcTreeNode;
        public string FullTagName => _opcTreeNode.FullTagName;
        public int TagId { get; }
        public int? ClientId { get; set; }
        public IEnumerable<PropertyInfo> Properties => _opcTreeNode.Properties;
        /// <summary>
        /// Null when the node's configuration object is not an IDataEntity.
        /// </summary>
        public IDataEntity DataEntity => _opcTreeNode.ConfigurationNode as IDataEntity;

        public OpcHdaTag(OpcTreeNode opcTreeNode, OpcTagHandleProvider opcTagHandleProvider)
        {
            _opcTreeNode = opcTreeNode ?? throw new ArgumentNullException("opcTreeNode");
            TagId = opcTagHandleProvider.GetNewTagId();
        }

        public OpcHdaTag(OpcTreeNode opcTreeNode, int tagId)
        {
            _opcTreeNode = opcTreeNode ?? throw new ArgumentNullException("opcTreeNode");
            TagId = tagId;
        }

        public object GetTagValue(ILantariaDataItem dataItem)
        {
            return _opcTreeNode.GetValue(dataItem);
        }

        public object GetPropertyValue(int propertyId, ILantariaDataItem dataItem)
        {
            if (dataItem != null)
                return _opcTreeNode.GetPropertyValue(propertyId, dataItem);

            // Without a data item, only a property that exists and is not data-dependent is
            // resolved; an unknown id or a data-dependent property gives null.
            var property = Properties.FirstOrDefault(p => p.PropertyId == propertyId);
            if (property is { IsDataDependent: false })
                return _opcTreeNode.GetPropertyValue(propertyId, null);

            return null;
        }

        public OpcHdaTag Clone()
        {
            return new OpcHdaTag(_opcTreeNode, TagId) { ClientId = ClientId };
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
