/*
 * Produces the XML object for each combustion-monitoring processing block of a revision, combining
 * its own columns with server and point data. The query left-joins ServerProcessingBlocks and
 * IPoints by Id and Revision. GenerateXmlElement reads seven columns by position and registers the
 * block under its server when a server id exists. It returns an element with name, description,
 * disabled flag, point name, an associated-machinery reference and two class elements.
 */
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring
{
    internal class CmProcessingBlockParsingDefinition : ClassParsingDefinition
    {
        
        /// <summary>
        /// Read positions: 0 Id, 1 Name, 2 Description and 3 IsDisabled come from
        /// CmProcessingBlocks, and 4 is ServerId. 5, the point Name, and 6,
        /// AssociatedMachineryConfigurationNodeId, come from IPoints and are NULL when no point row
        /// shares the Id and Revision.
        /// </summary>
        private const string SQL_REQUEST = "SELECT cmPb.Id, cmPb.Name, cmPb.Description ,cmPb.IsDisabled, ServerId,points.Name ,points.AssociatedMachineryConfigurationNodeId FROM CmProcessingBlocks as cmPb LEFT JOIN ServerProcessingBlocks as serverpb ON cmPb.Id = serverpb.Id AND cmPb.Revision = serverpb.Revision LEFT JOIN IPoints as points ON cmPb.Id = points.Id AND cmPb.Revision = points.Revision WHERE cmPb.Revision = ?";
		
        public CmProcessingBlockParsingDefinition(RelationManager relationManager) : 
                base("CmProcessingBlocks", relationManager)
        {
        }
        
        protected override System.Xml.Linq.XElement GenerateXmlElement(iAnywhere.Data.SQLAnywhere.SADataReader reader, int revision, out ch.AlraBex.Lantaria.DataRepository.Database.IObjectIdentifier id)
        {
            int Id = reader.GetInt32(0);
            string Name_string = reader.TryGetString(1);
            string Description_string = reader.TryGetString(2);
            System.Nullable<bool> IsDisabled_Nullable = reader.TryGetBoolean(3);
            System.Nullable<int> ServerId_Nullable = reader.TryGetInt32(4);
            // Position 5 is the point's Name, kept apart from the block's own Name at position 1.
            string PointName_string = reader.TryGetString(5);
            System.Nullable<int> AssociatedMachineryConfigurationNodeId_Nullable = reader.TryGetInt32(6);
            id = new ConfigurationNodeIdentifier(Id);
            // A block without a server id is returned unlinked. Otherwise the server id is the
            // parent and the block id the child, and the delegate files the block under the
            // parent's processing-blocks field. For example, ServerId 3 and block Id 12 link child
            // 12 to parent 3.
            if ((ServerId_Nullable != null))
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(ServerId_Nullable.Value), id, delegate(XElement parent, XElement child)
                        {
                            ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, XmlResources.XML_DOC_CM_PROCESSING_BLOCKS_FIELD_NAME, child);
                        }
                );
            }
            // The point name fills the non-virtual channel natural-id element, with an
            // empty-string default, and the machinery node id becomes a nullable reference. The
            // element ends with two class elements, the non-virtual channel processing block class
            // and the literal "IPoint", in that order.
            return new XElement(XmlResources.XML_DOC_ELEMENT_NAME_OBJECT, new object[] {
                        new XAttribute(XmlResources.XML_DOC_GENERIC_TYPE, XmlResources.XML_DOC_NODE_TYPE_PROCESSING_BLOCK),
                        new XAttribute(XmlResources.XML_DOC_CLSID_ATTRIBUTE, Id.Write()),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_NAME_ELEMENT, Name_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_DESCRIPTION_ELEMENT, Description_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<System.Nullable<bool>>(XmlResources.XML_DOC_DISABLED_ELEMENT, IsDisabled_Nullable, null),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_NONVIRTUAL_CHANNEL_NATURAL_ID_ELEMENT, PointName_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference(XmlResources.XML_DOC_NONVIRTUAL_CHANNEL_CONFIGURATION_NODE_ASSOCIATED_MACHINERY_REFERENCE, AssociatedMachineryConfigurationNodeId_Nullable),
                        new XElement(XmlResources.XML_DOC_CLASS_ELEMENT, new XAttribute(XmlResources.XML_DOC_CLASSNAME_ATTRIBUTE, XmlResources.XML_DOC_CM_NON_VIRTUAL_CHANNEL_PROCESSING_BLOCK_CLASSNAME)),
                        new XElement(XmlResources.XML_DOC_CLASS_ELEMENT, new XAttribute(XmlResources.XML_DOC_CLASSNAME_ATTRIBUTE, "IPoint"))});
        }
        
        /// <summary>
        /// Returns the fixed query. Its ? is the revision used for the block rows and, through the
        /// join conditions, for the matched server and point rows.
        /// </summary>
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
