/*
 * Converts each peak-hold spectrum data entity row of a revision into an XML object and ties it to
 * its owning processing. The query joins the spectrum-level columns of CmSpectrumDataEntities onto
 * the peak-hold table. GenerateXmlElement reads thirteen columns by position and registers a
 * relation from ProcessingId to this entity when that id is present. It then builds an element
 * with two physical-value fields, name, description, two flags, a function text, a stat-params
 * text and the class name. The function code and the duration pair are turned into strings by
 * CmParsingHelper and StandardParsingHelper before they are written.
 */
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring
{
    internal class CmPeakHoldSpectrumDataEntityParsingDefinition : ClassParsingDefinition
    {
        
        /// <summary>
        /// Read positions: 0 Id, 1 ProcessingId, 2 DurationValue and 3 DurationUnit come from the
        /// peak-hold table. From the joined table come 4 Name, 5 Description, 6 IsDisabled, 7
        /// UseCustomFullDisplayValues, 8 min unit, 9 min value, 10 max unit, 11 max value and 12
        /// Function. Columns 4 to 12 are NULL when no spectrum row shares the Id and Revision.
        /// Inserting a column shifts every index after it.
        /// </summary>
        private const string SQL_REQUEST = "SELECT cmpksdataentity.Id , cmpksdataentity.ProcessingId, cmpksdataentity.DurationValue ,cmpksdataentity.DurationUnit, spdatarntity.Name , spdatarntity.Description , spdatarntity.IsDisabled, spdatarntity.UseCustomFullDisplayValues , spdatarntity.CustomMinFullDisplayUnit , spdatarntity.CustomMinFullDisplayValue ,spdatarntity.CustomMaxFullDisplayUnit , spdatarntity.CustomMaxFullDisplayValue ,  spdatarntity.Function FROM CmPeakHoldSpectrumDataEntities as cmpksdataentity LEFT JOIN CmSpectrumDataEntities as spdatarntity ON cmpksdataentity.Id = spdatarntity.Id AND cmpksdataentity.Revision = spdatarntity.Revision WHERE cmpksdataentity.Revision = ?";
		
        public CmPeakHoldSpectrumDataEntityParsingDefinition(RelationManager relationManager) : 
                base("CmPeakHoldSpectrumDataEntities", relationManager)
        {
        }
        
        protected override System.Xml.Linq.XElement GenerateXmlElement(iAnywhere.Data.SQLAnywhere.SADataReader reader, int revision, out ch.AlraBex.Lantaria.DataRepository.Database.IObjectIdentifier id)
        {
            // Only Id is read without a Try reader. Each other column may be NULL and is kept as
            // null or as an empty nullable value.
            int Id = reader.GetInt32(0);
            System.Nullable<int> ProcessingId_Nullable = reader.TryGetInt32(1);
            // The duration value is read as a float and its unit as a 16-bit integer. Both are
            // handed together to ParseDuration below, which produces the stat-params text.
            System.Nullable<float> DurationValue_Nullable = reader.TryGetFloat(2);
            System.Nullable<short> DurationUnit_Nullable = reader.TryGetInt16(3);
            string Name_string = reader.TryGetString(4);
            string Description_string = reader.TryGetString(5);
            System.Nullable<bool> IsDisabled_Nullable = reader.TryGetBoolean(6);
            System.Nullable<bool> UseCustomFullDisplayValues_Nullable = reader.TryGetBoolean(7);
            // Unit columns are strings while display values are floats. Each unit is paired with a
            // value when a physical-value element is generated.
            string CustomMinFullDisplayUnit_string = reader.TryGetString(8);
            System.Nullable<float> CustomMinFullDisplayValue_Nullable = reader.TryGetFloat(9);
            string CustomMaxFullDisplayUnit_string = reader.TryGetString(10);
            System.Nullable<float> CustomMaxFullDisplayValue_Nullable = reader.TryGetFloat(11);
            // Function is a nullable integer code. CmParsingHelper.ParseCmSpectrumFunction turns
            // it into the string written under the function field.
            System.Nullable<int> Function_Nullable = reader.TryGetInt32(12);
            // This identifier is the child side of the relation below and also feeds the class-id
            // attribute.
            id = new ConfigurationNodeIdentifier(Id);
            // The relation is only registered when ProcessingId is present, and the delegate adds
            // this entity under the parent's spectrum-data-entities field. For example,
            // ProcessingId 40 and Id 75 register parent 40 with child 75. Without a ProcessingId
            // the element is returned unattached.
            if ((ProcessingId_Nullable != null))
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(ProcessingId_Nullable.Value), id, delegate(XElement parent, XElement child)
                        {
                            ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.AddElementToSubCollection(parent, XmlResources.XML_DOC_CM_SPECTRUM_DATA_ENTITIES_FIELD_NAME, child);
                        }
                );
            }
            // The field each value lands in is decided only by the arguments written here, not by
            // the variable names. The custom min display value and unit go to the duration field,
            // and the custom max pair goes to the min-low-frequency field. IsDisabled feeds the
            // disabled flag and UseCustomFullDisplayValues feeds the custom-display flag. The
            // duration value and unit are converted by ParseDuration into the stat-params field.
            // Any change must keep or deliberately alter this mapping.
            return new XElement(XmlResources.XML_DOC_ELEMENT_NAME_OBJECT, new object[] {
                        new XAttribute(XmlResources.XML_DOC_GENERIC_TYPE, XmlResources.XML_DOC_NODE_TYPE_DATA_ENTITY),
                        new XAttribute(XmlResources.XML_DOC_CLSID_ATTRIBUTE, Id.Write()),
                        StandardParsingHelper.GeneratePhysicalValueElement(XmlResources.XML_DOC_CM_PEAK_HOLD_DURATION_FIELD_NAME, CustomMinFullDisplayValue_Nullable, CustomMinFullDisplayUnit_string, null),
                        StandardParsingHelper.GeneratePhysicalValueElement(XmlResources.XML_DOC_CM_PEAK_HOLD_MIN_LOW_FREQUENCY_FIELD_NAME, CustomMaxFullDisplayValue_Nullable, CustomMaxFullDisplayUnit_string, null),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_NAME_ELEMENT, Name_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_DESCRIPTION_ELEMENT, Description_string, ""),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<System.Nullable<bool>>(XmlResources.XML_DOC_CUSTOM_MIN_DISPLAY_VALUE_USE_NOT_STANDARD_DISPLAY_VALUES_ELEMENT, UseCustomFullDisplayValues_Nullable, null),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<System.Nullable<bool>>(XmlResources.XML_DOC_DISABLED_ELEMENT, IsDisabled_Nullable, null),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_CM_PEAK_HOLD_FUNCTION_FIELD_NAME, ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring.CmParsingHelper.ParseCmSpectrumFunction(Function_Nullable), null),
                        ch.AlraBex.Lantaria.Persistance.Engine.Xml.XmlPersistanceHelper.GeneratePropertyElement<string>(XmlResources.XML_DOC_STAT_PARAMS_FIELD_NAME, ch.AlraBex.Lantaria.DataRepository.Database.Standard.StandardParsingHelper.ParseDuration(DurationValue_Nullable, DurationUnit_Nullable), null),
                        new XElement(XmlResources.XML_DOC_CLASS_ELEMENT, new XAttribute(XmlResources.XML_DOC_CLASSNAME_ATTRIBUTE, XmlResources.XML_DOC_CM_PEAK_HOLD_SPECTRUM_DATA_ENTITY_CLASSNAME))});
        }
        
        /// <summary>
        /// Returns the fixed query. Its single ? placeholder is the revision that every row must
        /// match.
        /// </summary>
        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
