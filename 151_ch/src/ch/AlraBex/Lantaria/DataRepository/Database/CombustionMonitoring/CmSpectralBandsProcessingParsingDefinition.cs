/*
 * Maps each spectral-bands processing row of a revision to an XML object attached to its
 * processing block. GenerateXmlElement reads the four queried columns by position. When the block
 * id is not NULL, it registers a relation from ProcessingBlockId to this processing. It returns an
 * element with name, an empty description, the disabled flag and three class elements.
 */
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring
{
    internal class CmSpectralBandsProcessingParsingDefinition : ClassParsingDefinition
    {
        
        /// <summary>
        /// Read positions: 0 Id from CmSpectralBandsProcessings, then 1 Name, 2 IsDisabled and 3
        /// ProcessingBlockId from CmProcessings. The last three are NULL when no CmProcessings row
        /// shares the Id and Revision. Because the join matches on Revision, only the CmProcessings
        /// row of the same revision is used.
        /// </summary>
        private const string SQL_REQUEST = "SELECT cmsbp.Id, cmp.Name, cmp.IsDisabled, cmp.ProcessingBlockId FROM CmSpectralBandsProcessings as cmsbp LEFT JOIN CmProcessings as cmp ON cmsbp.Id = cmp.Id AND cmsbp.Revision = cmp.Revision WHERE cmsbp.Revision = ?";
		
        public CmSpectralBandsProcessingParsingDefinition(RelationManager relationManager) : 
                base("CmSpectralBandsProcessings", relationManager)
        {
        }
        
        protected override System.Xml.Linq.XElement GenerateXmlElement(iAnywhere.Data.SQLAnywhere.SADataReader reader, int revision, out ch.AlraBex.Lantaria.DataRepository.Database.IObjectIdentifier id)
        {
            // Only Id is read directly. The joined columns use Try readers since the LEFT JOIN can
            // leave them NULL.
            int Id = reader.GetInt32(0);
            string Name_string = reader.TryGetString(1);
            System.Nullable<bool> IsDisabled_Nullable = reader.TryGetBoolean(2);
            System.Nullable<int> ProcessingBlockId_Nullable = reader.TryGetInt32(3);
            id = new ConfigurationNodeIdentifier(Id);
            // Without a ProcessingBlockId no relation is registered. Otherwise, for block 12 and
            // processing 50, the delegate appends child 50 under parent 12's processing-blocks
            // field.
            if ((ProcessingBlockId_Nullable != null))
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(ProcessingBlockId_Nullable.Value), id, delegate(XElement parent, XElement child)
                        {
                            ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, XmlResources.XML_DOC_CM_PROCESSING_BLOCKS_FIELD_NAME, child);
                        }
                );
            }
            // No description column is queried, so an empty string is written. The three class
            // elements are added in this order: the spectral-bands class, the processing class
            // constant, then the literal "Processing".
            return new XElement(XmlResources.XML_DOC_ELEMENT_NAME_OBJECT, new object[] {
                        new XAttribute(XmlResources.XML_DOC_GENERIC_TYPE, XmlResources.XML_DOC_NODE_TYPE_PROCESSING),
                        new XAttribute(XmlResources.XML_DOC_CLSID_ATTRIBUTE, Id.Write()),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_NAME_ELEMENT, Name_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_DESCRIPTION_ELEMENT, "", ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<System.Nullable<bool>>(XmlResources.XML_DOC_DISABLED_ELEMENT, IsDisabled_Nullable, null),
                        new XElement(XmlResources.XML_DOC_CLASS_ELEMENT, new XAttribute(XmlResources.XML_DOC_CLASSNAME_ATTRIBUTE, XmlResources.XML_DOC_CM_SPECTRAL_BANDS_PROCESSING_CLASSNAME)),
                        new XElement(XmlResources.XML_DOC_CLASS_ELEMENT, new XAttribute(XmlResources.XML_DOC_CLASSNAME_ATTRIBUTE, XmlResources.XML_DOC_PROCESSING_CLASSNAME)),
                        new XElement(XmlResources.XML_DOC_CLASS_ELEMENT, new XAttribute(XmlResources.XML_DOC_CLASSNAME_ATTRIBUTE, "Processing"))});
        }
        
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
