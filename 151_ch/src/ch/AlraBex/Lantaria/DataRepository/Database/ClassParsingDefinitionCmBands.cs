/*
 * Maps the CmBands rows of one revision to configuration node XML elements. GenerateXmlElement
 * reads a row by position and sets the node identifier through its out parameter. When the row has
 * a ProcessingId, it registers the band as a child of that processing with the RelationManager.
 * Unlike the extraction definition, a band without a processing still yields an element and simply
 * stays unlinked. The band's start and stop are each written as a value paired with its unit.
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
    internal class ClassParsingDefinitionCmBands : ClassParsingDefinition
    {
        /// <summary>
        /// GenerateXmlElement depends on this exact order: 0 Id, 1 ProcessingId, 2 Name, 3
        /// Description, 4 UserId, 5 IsDisabled, 6 BandStartValue, 7 BandStartUnit, 8 BandStopValue,
        /// 9 BandStopUnit.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT " +
                                           "Id " +
                                           ", ProcessingId " +
                                           ",Name,Description,UserId,IsDisabled,BandStartValue,BandStartUnit,BandStopValue,BandStopUnit " +
                                           "FROM " +
                                           "CmBands " +
                                           "WHERE " +
                                           "Revision = ?";

        /// <summary>
        /// Passes the CmBands table name and the shared relation manager to the base class.
        /// </summary>
        public ClassParsingDefinitionCmBands(RelationManager relationManager) : base("CmBands", relationManager)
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
            int? userId = reader.TryGetInt32(4);
            bool? isDisabled = reader.TryGetBoolean(5);
            // Each value and its unit sit in adjacent columns, 6 with 7 and 8 with 9, and each
            // pair becomes a single physical value element below.
            float? bandStartValue = reader.TryGetFloat(6);
            string bandStartUnit = reader.TryGetString(7);
            float? bandStopValue = reader.TryGetFloat(8);
            string bandStopUnit = reader.TryGetString(9);

            id = new ConfigurationNodeIdentifier(entityID);
            //Foreign Key
            if (processingId.HasValue)
            {
                // The callback receives the processing element as parent and this band as child,
                // and adds the band to the parent's CMCONFKEYBAND_COLLECTION sub-collection.
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(processingId.Value),
                                                 id,
                                                 (parent, child) =>
                                                     XmlPersistanceHelper
                                                        .AddElementToSubCollection(parent,
                                                                                   CmBand
                                                                                              .CMCONFKEYBAND_COLLECTION,
                                                                                   child));
            }

            // The node type comes from CmBand.TYPE and the id attribute from
            // XmlConvertExtension.Write of the primary key. UserId is written as a nullable
            // integer property with the Int32 parser.
            return new XElement(ConfigurationNode.NODE_NODE,
                                new XAttribute(ConfigurationNode.NODE_TYPE_ATTRIBUTE, CmBand.TYPE),
                                new XAttribute(ConfigurationNode.ID_ATTRIBUTE, XmlConvertExtension.Write(entityID)),
                                XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_NAME,
                                                                             name,
                                                                             ParsingStrings.STRING_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_ISDISABLED,
                                                                             isDisabled,
                                                                             ParsingBooleans.BOOL_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(DataEntity.PROPERTY_DESCRIPTION,
                                                                             description,
                                                                             ParsingStrings.STRING_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(CmBand.PROPERTY_USER_ID,
                                                                             userId,
                                                                             ParsingInts.INT32_PARSER),
                                StandardParsingHelper.GeneratePhysicalValueElement(CmBand.PROPERTY_START_VALUE,
                                                                                   bandStartValue,
                                                                                   bandStartUnit),
                                StandardParsingHelper.GeneratePhysicalValueElement(CmBand.PROPERTY_STOP_VALUE,
                                                                                   bandStopValue,
                                                                                   bandStopUnit));
        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
