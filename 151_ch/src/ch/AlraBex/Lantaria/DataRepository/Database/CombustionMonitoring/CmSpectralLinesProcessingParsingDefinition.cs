/*
 * Maps each spectral-lines processing row of a revision to an XML object attached to its
 * processing block. The query joins CmProcessings by Id and Revision. GenerateXmlElement reads
 * four columns by position, registers the block-to-processing relation when a block id is present,
 * and returns an element with name, empty description, disabled flag and one class element.
 */
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring
{
    internal class CmSpectralLinesProcessingParsingDefinition : ClassParsingDefinition
    {
        
        /// <summary>
        /// Read positions: 0 Id from CmSpectralLinesProcessings, then 1 Name, 2 IsDisabled and 3
        /// ProcessingBlockId from CmProcessings. The last three are NULL when no row shares the Id
        /// and Revision.
        /// </summary>
        private const string SQL_REQUEST = "SELECT cmslp.Id , cmp.Name, cmp.IsDisabled,cmp.ProcessingBlockId FROM CmSpectralLinesProcessings as cmslp LEFT JOIN CmProcessings as cmp ON cmslp.Id = cmp.Id AND cmslp.Revision = cmp.Revision WHERE cmslp.Revision = ?";
		
        public CmSpectralLinesProcessingParsingDefinition(RelationManager relationManager) : 
                base("CmSpectralLinesProcessings", relationManager)
        {
        }
        
        protected override System.Xml.Linq.XElement GenerateXmlElement(iAnywhere.Data.SQLAnywhere.SADataReader reader, int revision, out ch.AlraBex.Lantaria.DataRepository.Database.IObjectIdentifier id)
        {
            int Id = reader.GetInt32(0);
            string Name_string = reader.TryGetString(1);
            System.Nullable<bool> IsDisabled_Nullable = reader.TryGetBoolean(2);
            System.Nullable<int> ProcessingBlockId_Nullable = reader.TryGetInt32(3);
            // This identifier is both the child of the relation below and the source of the
            // class-id attribute.
            id = new ConfigurationNodeIdentifier(Id);
            // Rows without a ProcessingBlockId stay unlinked. For block 12 and processing 60, the
            // delegate appends child 60 under parent 12's processing-blocks field.
            if ((ProcessingBlockId_Nullable != null))
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(ProcessingBlockId_Nullable.Value), id, delegate(XElement parent, XElement child)
                        {
                            ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, XmlResources.XML_DOC_CM_PROCESSING_BLOCKS_FIELD_NAME, child);
                        }
                );
            }
            // Only the spectral-lines class element is written. Description is a constant empty
            // string because the query has no such column.
            return new XElement(XmlResources.XML_DOC_ELEMENT_NAME_OBJECT, new object[] {
                        new XAttribute(XmlResources.XML_DOC_GENERIC_TYPE, XmlResources.XML_DOC_NODE_TYPE_PROCESSING),
                        new XAttribute(XmlResources.XML_DOC_CLSID_ATTRIBUTE, Id.Write()),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_NAME_ELEMENT, Name_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_DESCRIPTION_ELEMENT, "", ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<System.Nullable<bool>>(XmlResources.XML_DOC_DISABLED_ELEMENT, IsDisabled_Nullable, null),
                        new XElement(XmlResources.XML_DOC_CLASS_ELEMENT, new XAttribute(XmlResources.XML_DOC_CLASSNAME_ATTRIBUTE, XmlResources.XML_DOC_CM_SPECTRAL_LINES_PROCESSING_CLASSNAME))});
        }
        
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
