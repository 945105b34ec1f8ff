/*
 * Turns each row of the dominant-basket scalar data entity table for one revision into an XML
 * object element. GetCommand supplies a query that joins the shared DataEntities columns by Id and
 * Revision. GenerateXmlElement reads one row by column position, sets the out identifier from the
 * Id, and builds the element with name, description, disabled flag and class name. It registers no
 * parent relation.
 */
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring
{
    internal class CmDominantBasketScalarDataEntityParsingDefinition : ClassParsingDefinition
    {
        
        /// <summary>
        /// Column order here is what GenerateXmlElement reads by index: 0 Id, 1 Name, 2
        /// Description, 3 IsDisabled. Because of the LEFT JOIN, a row with no DataEntities match
        /// for the same Id and Revision still comes back, with columns 1 to 3 NULL. The single ?
        /// placeholder is the revision filter.
        /// </summary>
        private const string SQL_REQUEST = "SELECT dominantbasket.Id,datarntity.Name , datarntity.Description , datarntity.IsDisabled FROM CmDominantBasketScalarDataEntities as dominantbasket LEFT JOIN DataEntities as datarntity ON dominantbasket.Id = datarntity.Id AND dominantbasket.Revision = datarntity.Revision WHERE dominantbasket.Revision = ?";
		
        public CmDominantBasketScalarDataEntityParsingDefinition(RelationManager relationManager) : 
                base("CmDominantBasketScalarDataEntities", relationManager)
        {
        }
        
        protected override System.Xml.Linq.XElement GenerateXmlElement(iAnywhere.Data.SQLAnywhere.SADataReader reader, int revision, out ch.AlraBex.Lantaria.DataRepository.Database.IObjectIdentifier id)
        {
            // Id comes from the left table itself, so it is read directly. The joined columns go
            // through Try readers into string and nullable variables because they may be NULL.
            int Id = reader.GetInt32(0);
            string Name_string = reader.TryGetString(1);
            string Description_string = reader.TryGetString(2);
            System.Nullable<bool> IsDisabled_Nullable = reader.TryGetBoolean(3);
            // The out identifier and the class-id attribute below both come from this same integer
            // Id.
            id = new ConfigurationNodeIdentifier(Id);
            // Name and description get an empty string as the default argument, and the disabled
            // flag gets null. The last child is a class element naming the dominant-basket data
            // entity class.
            return new XElement(XmlResources.XML_DOC_ELEMENT_NAME_OBJECT, new object[] {
                        new XAttribute(XmlResources.XML_DOC_GENERIC_TYPE, XmlResources.XML_DOC_NODE_TYPE_DATA_ENTITY),
                        new XAttribute(XmlResources.XML_DOC_CLSID_ATTRIBUTE, Id.Write()),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_NAME_ELEMENT, Name_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_DESCRIPTION_ELEMENT, Description_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<System.Nullable<bool>>(XmlResources.XML_DOC_DISABLED_ELEMENT, IsDisabled_Nullable, null),
                        new XElement(XmlResources.XML_DOC_CLASS_ELEMENT, new XAttribute(XmlResources.XML_DOC_CLASSNAME_ATTRIBUTE, XmlResources.XML_DOC_CM_DOMINANT_BASKET_DATA_ENTITY_CLASSNAME))});
        }
        
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
