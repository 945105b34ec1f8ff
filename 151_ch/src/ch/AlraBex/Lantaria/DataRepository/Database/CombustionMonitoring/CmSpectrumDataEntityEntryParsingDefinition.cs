/*
 * Turns each spectrum data entity entry row of a revision into an XML object that links a
 * processing block to a spectrum data entity. Entries are keyed by a Guid rather than an integer,
 * so GenerateXmlElement builds a generic identifier from a fixed type name and that Guid. It
 * registers the entry under its processing block when one is set. It then returns an element with
 * the disabled flag, user id and a reference to the spectrum data entity.
 */
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring
{
    internal class CmSpectrumDataEntityEntryParsingDefinition : ClassParsingDefinition
    {
        
        
        /// <summary>
        /// There is no join here: all five columns come from one table and are read as 0 Id, 1
        /// ProcessingBlockId, 2 SpectrumDataEntityId, 3 UserId, 4 IsDisabled.
        /// </summary>
        private const string SQL_REQUEST = "SELECT Id ,ProcessingBlockId , SpectrumDataEntityId ,UserId, IsDisabled FROM CmSpectrumDataEntityEntries WHERE Revision = ?";
        
        public CmSpectrumDataEntityEntryParsingDefinition(RelationManager relationManager) : 
                base("CmSpectrumDataEntityEntries", relationManager)
        {
        }

        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out ch.AlraBex.Lantaria.DataRepository.Database.IObjectIdentifier id)
        {
            System.Guid Id = reader.GetGuid(0);
            // The ProcessingBlockId column is held in ProcessingId_Nullable and serves as the
            // parent id for the relation below.
            System.Nullable<int> ProcessingId_Nullable = reader.TryGetInt32(1);
            System.Nullable<int> SpectrumDataEntityId_Nullable = reader.TryGetInt32(2);
            System.Nullable<int> UserId_Nullable = reader.TryGetInt32(3);
            System.Nullable<bool> IsDisabled_Nullable = reader.TryGetBoolean(4);
            // The identifier pairs the string "CmSpectrumDataEntityEntry" with the Guid, and the
            // same string is written as the generic type attribute. The element carries no
            // class-id attribute or class element.
            id = new GenericConfigurationNodeIdentifier<string, System.Guid>("CmSpectrumDataEntityEntry", Id);
            // Entries without a ProcessingBlockId are not attached. Otherwise the parent is an
            // integer ConfigurationNodeIdentifier and the child is this Guid-based id. The
            // delegate files the entry under the parent's spectrum-data-entity-entries field.
            if ((ProcessingId_Nullable != null))
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(ProcessingId_Nullable.Value), id, delegate(XElement parent, XElement child)
                {
                    ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, XmlResources.XML_DOC_CM_SPECTRUM_DATA_ENTITY_ENTRIES_FIELD_NAME, child);
                }
                            );
            }
            return new XElement(XmlResources.XML_DOC_ELEMENT_NAME_OBJECT, new object[] {
                        new XAttribute(XmlResources.XML_DOC_GENERIC_TYPE, "CmSpectrumDataEntityEntry"),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<System.Nullable<bool>>(XmlResources.XML_DOC_DISABLED_ELEMENT, IsDisabled_Nullable, null),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<System.Nullable<int>>(XmlResources.XML_DOC_USER_ID_ELEMENT_NAME, UserId_Nullable, null),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GenerateReference(XmlResources.XML_DOC_CM_SPECTRUM_DATA_ENTITY_ENTRY_SPECTRUM_DATA_ENTITY_FIELD_NAME, SpectrumDataEntityId_Nullable)});
        }
        
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
