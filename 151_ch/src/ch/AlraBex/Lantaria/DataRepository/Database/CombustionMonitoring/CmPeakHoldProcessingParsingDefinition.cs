/*
 * Builds the XML object for each peak-hold processing row of one revision and links it to its
 * processing block. The query joins the common CmProcessings columns. GenerateXmlElement reads
 * them by position and registers a relation from the processing block id to this processing with
 * the relation manager. It then returns an element carrying name, disabled flag, an empty
 * description, a reference to the input spectrum and the class name.
 */
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring
{
    internal class CmPeakHoldProcessingParsingDefinition : ClassParsingDefinition
    {
        
        /// <summary>
        /// Read positions: 0 Id and 1 InputSpectrumId come from the peak-hold table. 2 Name, 3
        /// IsDisabled and 4 ProcessingBlockId come from CmProcessings and are NULL when the join
        /// finds no row with the same Id and Revision.
        /// </summary>
        private const string SQL_REQUEST = "SELECT cmpk.Id ,cmpk.InputSpectrumId ,cmp.Name, cmp.IsDisabled,cmp.ProcessingBlockId FROM CmPeakHoldProcessings as cmpk LEFT JOIN CmProcessings as cmp ON cmpk.Id = cmp.Id AND cmpk.Revision = cmp.Revision WHERE cmpk.Revision = ?";
		
        public CmPeakHoldProcessingParsingDefinition(RelationManager relationManager) : 
                base("CmPeakHoldProcessings", relationManager)
        {
        }
        
        protected override System.Xml.Linq.XElement GenerateXmlElement(iAnywhere.Data.SQLAnywhere.SADataReader reader, int revision, out ch.AlraBex.Lantaria.DataRepository.Database.IObjectIdentifier id)
        {
            int Id = reader.GetInt32(0);
            System.Nullable<int> InputSpectrumId_Nullable = reader.TryGetInt32(1);
            string Name_string = reader.TryGetString(2);
            System.Nullable<bool> IsDisabled_Nullable = reader.TryGetBoolean(3);
            System.Nullable<int> ProcessingBlockId_Nullable = reader.TryGetInt32(4);
            id = new ConfigurationNodeIdentifier(Id);
            // A row with no ProcessingBlockId registers no relation, but its element is still
            // returned, only without a parent link. For example, ProcessingBlockId 12 on
            // processing 40 registers parent 12 with child 40.
            if ((ProcessingBlockId_Nullable != null))
            {
                // The delegate receives the parent and child elements and appends the child to the
                // parent's processing-blocks sub-collection.
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(ProcessingBlockId_Nullable.Value), id, delegate(XElement parent, XElement child)
                        {
                            ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, XmlResources.XML_DOC_CM_PROCESSING_BLOCKS_FIELD_NAME, child);
                        }
                );
            }
            // Description has no column in the query, so an empty string is passed for it.
            // InputSpectrumId goes through GenerateReference as a nullable id rather than as a
            // plain property element.
            return new XElement(XmlResources.XML_DOC_ELEMENT_NAME_OBJECT, new object[] {
                        new XAttribute(XmlResources.XML_DOC_GENERIC_TYPE, XmlResources.XML_DOC_NODE_TYPE_PROCESSING),
                        new XAttribute(XmlResources.XML_DOC_CLSID_ATTRIBUTE, Id.Write()),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_NAME_ELEMENT, Name_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<System.Nullable<bool>>(XmlResources.XML_DOC_DISABLED_ELEMENT, IsDisabled_Nullable, null),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_DESCRIPTION_ELEMENT, "", ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference(XmlResources.XML_DOC_CONFIGURATION_NODE_CM_PEAK_HOLD_PROCESSING_INPUT_SPECTRUM_DATA_ENTITY_FIELD_NAME, InputSpectrumId_Nullable),
                        new XElement(XmlResources.XML_DOC_CLASS_ELEMENT, new XAttribute(XmlResources.XML_DOC_CLASSNAME_ATTRIBUTE, XmlResources.XML_DOC_CM_PEAK_HOLD_PROCESSING_CLASSNAME))});
        }
        
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
