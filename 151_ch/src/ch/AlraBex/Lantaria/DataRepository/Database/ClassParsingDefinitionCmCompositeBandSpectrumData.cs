/*
 * Builds configuration node XML elements for the CmCompositeBandSpectrumDataEntities rows of one
 * revision. The query joins CmSpectrumDataEntities on Id and Revision, so the name, description,
 * flags, display range and function all come from the spectrum row sharing the node's id.
 * GenerateXmlElement reads one row by position and sets the out identifier. It registers the
 * entity under its processing when a ProcessingId is present, then returns the element ending in a
 * properties-set marker. The line spectrum definition has the same shape and differs only in table
 * and node type.
 */
using ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring;
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using iAnywhere.Data.SQLAnywhere;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class ClassParsingDefinitionCmCompositeBandSpectrumData : ClassParsingDefinition
    {
        /// <summary>
        /// Only Id and ProcessingId come from the composite band table. Positions 2 to 10 come from
        /// the joined spectrum row and are NULL when the LEFT JOIN finds no row with the same Id
        /// and Revision.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT " +
                                                   "cmcbpdataentity.Id " +
                                                   ", cmcbpdataentity.ProcessingId" +
                                                   ", spdatarntity.Name " +
                                                   ", spdatarntity.Description " +
                                                   ", spdatarntity.IsDisabled" +
                                                   ", spdatarntity.UseCustomFullDisplayValues " +
                                                   ",spdatarntity.CustomMinFullDisplayUnit " +
                                                   ",spdatarntity.CustomMinFullDisplayValue" +
                                                   ",spdatarntity.CustomMaxFullDisplayUnit" +
                                                   ",spdatarntity.CustomMaxFullDisplayValue" +
                                                   ",spdatarntity.Function" +
                                                   " FROM " +
                                                   "CmCompositeBandSpectrumDataEntities as cmcbpdataentity " +
                                                   "LEFT JOIN CmSpectrumDataEntities as spdatarntity ON cmcbpdataentity.Id = spdatarntity.Id AND cmcbpdataentity.Revision = spdatarntity.Revision " +
                                                   "WHERE " +
                                                   "cmcbpdataentity.Revision = ?";

        /// <summary>
        /// Passes the table name and the shared relation manager to the base class.
        /// </summary>
        public ClassParsingDefinitionCmCompositeBandSpectrumData(RelationManager relationManager) : base("CmCompositeBandSpectrumDataEntities", relationManager)
        {
        }

        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            //Primary key
            int entityID = reader.GetInt32(0);

            //Foreign key
            int? processingId = reader.IsDBNull(1) ? null : reader.GetInt32(1);
            string name = reader.TryGetString(2);
            string description = reader.TryGetString(3);
            bool? isDisabled = reader.TryGetBoolean(4);
            bool? useCustomFullDisplayValues = reader.TryGetBoolean(5);
            string minUnit = reader.TryGetString(6);
            float? minFullDisplayValue = reader.TryGetFloat(7);
            string maxUnit = reader.TryGetString(8);
            float? maxFullDisplayValue = reader.TryGetFloat(9);
            // Function is an integer code; CmParsingHelper.ParseCmSpectrumFunction turns it into
            // its written form when the element is built.
            int? function = reader.TryGetInt32(10);

            id = new ConfigurationNodeIdentifier(entityID);
            //Foreign Key
            if (processingId.HasValue)
            {
                // The processing is the parent; the callback adds this entity to that parent's
                // CMCONFKEYSPECTRUMDATACOLLECTION sub-collection, the same collection the
                // composite line definition fills.
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(processingId.Value),
                                                                id,
                                                                (parent, child) => XmlPersistanceHelper.AddElementToSubCollection(parent, CmSpectrumDataEntity.CMCONFKEYSPECTRUMDATACOLLECTION, child));
            }

            // The minimum pairs value column 7 with unit column 6, and the maximum pairs column 9
            // with unit column 8. The last PROPERTIES_NODE child names the
            // CmCompositeBandSpectrumDataEntity property set.
            return new XElement(ConfigurationNode.NODE_NODE,
                                new XAttribute(ConfigurationNode.NODE_TYPE_ATTRIBUTE, CmCompositeBandSpectrumDataEntity.TYPE),
                                new XAttribute(ConfigurationNode.ID_ATTRIBUTE, XmlConvertExtension.Write(entityID)),
                                StandardParsingHelper.GeneratePhysicalValueElement(CmDataEntity.PROPERTY_CUSTOM_MIN_VALUE, minFullDisplayValue, minUnit),
                                StandardParsingHelper.GeneratePhysicalValueElement(CmDataEntity.PROPERTY_CUSTOM_MAX_VALUE, maxFullDisplayValue, maxUnit),
                                XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_NAME, name, ParsingStrings.STRING_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_DESCRIPTION, description, ParsingStrings.STRING_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_ISDISABLED, isDisabled, ParsingBooleans.BOOL_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(CmDataEntity.PROPERTY_USE_DEFAULT_SCALES_FOR_FULL_DISPLAY_VALUES, useCustomFullDisplayValues, ParsingBooleans.BOOL_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(CmSpectrumDataEntity.PROPERTY_FUNCTION, CmParsingHelper.ParseCmSpectrumFunction(function), CmParsingHelper.StringParser),
                                new XElement(ConfigurationNode.PROPERTIES_NODE, new XAttribute(XmlPersistanceHelper.NAME_ATTRIBUTE, CmCompositeBandSpectrumDataEntity.PROPERTIES_SET)));
        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
