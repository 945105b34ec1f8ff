/*
 * Reads the CmCompositeLineSpectrumDataEntities rows of one revision and emits one configuration
 * node XML element per row. The line table supplies only Id and ProcessingId; the joined
 * CmSpectrumDataEntities row with the same Id and Revision supplies the rest. GenerateXmlElement
 * reads the row by position, sets the out identifier and, when a processing is given, registers
 * the entity as that processing's child. It then returns the element with physical value, property
 * and properties-set children. A row without a processing still produces an element, just without
 * a parent link.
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
    internal class ClassParsingDefinitionCmCompositeLineSpectrumData : ClassParsingDefinition
    {
        /// <summary>
        /// Column positions: 0 Id, 1 ProcessingId, 2 Name, 3 Description, 4 IsDisabled, 5
        /// UseCustomFullDisplayValues, 6 min unit, 7 min value, 8 max unit, 9 max value, 10
        /// Function. The LEFT JOIN keeps line rows that have no matching spectrum row, leaving
        /// positions 2 to 10 NULL.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT " +
                                                   "cmcldataentity.Id " +
                                                   ", cmcldataentity.ProcessingId" +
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
                                                   "CmCompositeLineSpectrumDataEntities as cmcldataentity " +
                                                   "LEFT JOIN CmSpectrumDataEntities as spdatarntity ON cmcldataentity.Id = spdatarntity.Id AND cmcldataentity.Revision = spdatarntity.Revision " +
                                                   "WHERE " +
                                                   "cmcldataentity.Revision = ?";

        /// <summary>
        /// Passes the table name and the shared relation manager to the base class.
        /// </summary>
        public ClassParsingDefinitionCmCompositeLineSpectrumData(RelationManager relationManager)
            : base("CmCompositeLineSpectrumDataEntities", relationManager)
        {
        }

        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            //Primary key
            int entityID = reader.GetInt32(0);

            //Foreign key
            int? processingId = reader.TryGetInt32(1);
            string name = reader.TryGetString(2);
            string description = reader.TryGetString(3);
            bool? isDisabled = reader.TryGetBoolean(4);
            bool? useCustomFullDisplayValues = reader.TryGetBoolean(5);
            string minUnit = reader.TryGetString(6);
            // Values and units are read from neighbouring columns in unit-then-value order, so
            // position 6 pairs with 7 and position 8 pairs with 9.
            float? minFullDisplayValue = reader.TryGetFloat(7);
            string maxUnit = reader.TryGetString(8);
            float? maxFullDisplayValue = reader.TryGetFloat(9);
            int? function = reader.TryGetInt32(10);

            // The identifier is set before any relation is registered because it is passed to
            // RegisterRelation as the child id.
            id = new ConfigurationNodeIdentifier(entityID);
            //Foreign Key
            if (processingId.HasValue)
            {
                // The callback places this line spectrum element in the processing's
                // CMCONFKEYSPECTRUMDATACOLLECTION sub-collection, the collection also targeted by
                // the composite band definition.
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(processingId.Value),
                                                 id,
                                                 (parent, child) =>
                                                 XmlPersistanceHelper
                                                    .AddElementToSubCollection(parent,
                                                                               CmSpectrumDataEntity
                                                                                          .CMCONFKEYSPECTRUMDATACOLLECTION,
                                                                               child));
            }

            // The node type is CmCompositeLineSpectrumDataEntity.TYPE, and the closing
            // PROPERTIES_NODE carries that type's property set name. The Function code is
            // converted by CmParsingHelper.ParseCmSpectrumFunction and written with
            // CmParsingHelper.StringParser.
            return new XElement(ConfigurationNode.NODE_NODE,
                                new XAttribute(ConfigurationNode.NODE_TYPE_ATTRIBUTE, CmCompositeLineSpectrumDataEntity.TYPE),
                                new XAttribute(ConfigurationNode.ID_ATTRIBUTE, XmlConvertExtension.Write(entityID)),
                                StandardParsingHelper.GeneratePhysicalValueElement(CmDataEntity.PROPERTY_CUSTOM_MIN_VALUE, minFullDisplayValue, minUnit),
                                StandardParsingHelper.GeneratePhysicalValueElement(CmDataEntity.PROPERTY_CUSTOM_MAX_VALUE, maxFullDisplayValue, maxUnit),
                                XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_NAME, name, ParsingStrings.STRING_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_DESCRIPTION, description, ParsingStrings.STRING_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_ISDISABLED, isDisabled, ParsingBooleans.BOOL_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(CmDataEntity.PROPERTY_USE_DEFAULT_SCALES_FOR_FULL_DISPLAY_VALUES, useCustomFullDisplayValues, ParsingBooleans.BOOL_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(CmSpectrumDataEntity.PROPERTY_FUNCTION, CmParsingHelper.ParseCmSpectrumFunction(function), CmParsingHelper.StringParser),
                                new XElement(ConfigurationNode.PROPERTIES_NODE, new XAttribute(XmlPersistanceHelper.NAME_ATTRIBUTE, CmCompositeLineSpectrumDataEntity.PROPERTIES_SET)));
        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
