/*
 * Turns each CmAggregatedScalarDataEntities row of one revision into a configuration node XML
 * element. GetCommand supplies a query with one placeholder that picks the revision. The query
 * joins DataEntities on both Id and Revision to fetch the shared name, description and disabled
 * flag. GenerateXmlElement reads one row by column position, reports the node identifier through
 * its out parameter and returns the element. It registers no relations, so this definition creates
 * no parent or reference links.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using iAnywhere.Data.SQLAnywhere;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class ClassParsingDefinitionCmAggregatedScalarData : ClassParsingDefinition
    {
        /// <summary>
        /// Column order is the contract for the ordinal reads in GenerateXmlElement: 0 is Id, 1 to
        /// 5 are the custom display settings, and 6 to 8 come from DataEntities. Because the join
        /// is a LEFT JOIN, a scalar row with no DataEntities row of the same Id and Revision is
        /// still returned, with NULL in its last three columns.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT " +
                                                   "agreegatedscalardataentity.Id " +
                                                   ",agreegatedscalardataentity.UseCustomFullDisplayValues " +
                                                   ",agreegatedscalardataentity.CustomMinFullDisplayUnit " +
                                                   ",agreegatedscalardataentity.CustomMinFullDisplayValue" +
                                                   ",agreegatedscalardataentity.CustomMaxFullDisplayUnit " +
                                                   ",agreegatedscalardataentity.CustomMaxFullDisplayValue" +
                                                   ",datarntity.Name " +
                                                   ",datarntity.Description " +
                                                   ",datarntity.IsDisabled " +
                                                   "FROM " +
                                                   "CmAggregatedScalarDataEntities as agreegatedscalardataentity " +
                                                   "LEFT JOIN DataEntities as datarntity ON agreegatedscalardataentity.Id = datarntity.Id AND agreegatedscalardataentity.Revision = datarntity.Revision " +
                                                   "WHERE " +
                                                   "agreegatedscalardataentity.Revision = ?";

        /// <summary>
        /// Passes the table name and the shared relation manager to the base class.
        /// </summary>
        public ClassParsingDefinitionCmAggregatedScalarData(RelationManager relationManager)
            : base("CmAggregatedScalarDataEntities", relationManager)
        {
        }

        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            //Primary key
            int entityID = reader.GetInt32(0);

            bool? useCustomFullDisplayValues = reader.TryGetBoolean(1);
            string minUnit = reader.TryGetString(2);
            float? minFullDisplayValue = reader.TryGetFloat(3);
            string maxUnit = reader.TryGetString(4);
            float? maxFullDisplayValue = reader.TryGetFloat(5);
            string name = reader.TryGetString(6);
            string description = reader.TryGetString(7);
            bool? isDisabled = reader.TryGetBoolean(8);

            id = new ConfigurationNodeIdentifier(entityID);

            // Each custom limit is written as one physical value element made of a number and its
            // unit: column 3 with unit column 2 for the minimum, and column 5 with unit column 4
            // for the maximum.
            return new XElement(ConfigurationNode.NODE_NODE,
                          new XAttribute(ConfigurationNode.NODE_TYPE_ATTRIBUTE, CmAggregatedScalarDataEntity.TYPE),
                          new XAttribute(ConfigurationNode.ID_ATTRIBUTE, XmlConvertExtension.Write(entityID)),
                          StandardParsingHelper.GeneratePhysicalValueElement(CmAggregatedScalarDataEntity.PROPERTY_CUSTOM_MIN_VALUE, minFullDisplayValue, minUnit),
                          StandardParsingHelper.GeneratePhysicalValueElement(CmAggregatedScalarDataEntity.PROPERTY_CUSTOM_MAX_VALUE, maxFullDisplayValue, maxUnit),
                          XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_NAME, name, ParsingStrings.STRING_PARSER),
                          XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_DESCRIPTION, description, ParsingStrings.STRING_PARSER),
                          XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_ISDISABLED, isDisabled, ParsingBooleans.BOOL_PARSER),
                          XmlPersistanceHelper.GeneratePropertyElement(CmDataEntity.PROPERTY_USE_DEFAULT_SCALES_FOR_FULL_DISPLAY_VALUES, useCustomFullDisplayValues, ParsingBooleans.BOOL_PARSER),
                          new XElement(ConfigurationNode.PROPERTIES_NODE, new XAttribute(XmlPersistanceHelper.NAME_ATTRIBUTE, CmAggregatedScalarDataEntity.PROPERTIES_SET)));
        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
