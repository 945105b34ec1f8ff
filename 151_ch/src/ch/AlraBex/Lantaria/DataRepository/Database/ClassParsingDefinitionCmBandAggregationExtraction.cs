/*
 * Converts the CmBandAggregationExtractions rows of one revision into configuration node XML
 * elements and records how they link to other nodes. GenerateXmlElement reads a row by position
 * and sets the out identifier. It then registers one parent link to the owning processing with the
 * RelationManager, plus up to four reference links to a band, an aggregated scalar, a dominant
 * basket scalar and an aggregated frequency line. Each registration carries a callback that places
 * the child element inside the parent, so the tree is assembled from these records rather than in
 * this method. A row without a processing id yields null and registers nothing.
 */
using ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.DataRepository.Database.CombustionMonitoring;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using iAnywhere.Data.SQLAnywhere;
using System.Xml;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class ClassParsingDefinitionCmBandAggregationExtraction : ClassParsingDefinition
    {
        /// <summary>
        /// Single-table query with no join, read by position as 0 Id, 1 ProcessingId, 2 IsDisabled,
        /// 3 Name, 4 BandId, 5 AggregatedScalarId, 6 DominantBasketScalarId, 7
        /// AggregatedFrequencyLineId, 8 Function. No Description column is selected, so the element
        /// below writes a constant for that property.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT " +
                                           "Id " +
                                           ", ProcessingId " +
                                           ",IsDisabled " +
                                           ",  Name " +
                                           ", BandId " +
                                           ", AggregatedScalarId " +
                                           ",DominantBasketScalarId " +
                                           ",AggregatedFrequencyLineId " +
                                           ", Function " +
                                           "FROM " +
                                           "CmBandAggregationExtractions " +
                                           "WHERE " +
                                           "Revision = ?";

        public ClassParsingDefinitionCmBandAggregationExtraction(RelationManager relationManager)
            : base("CmBandAggregationExtractions", relationManager)
        {
        }

        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            //Primary key
            int entityID = reader.GetInt32(0);

            int? processingId = reader.TryGetInt32(1);
            // Here IsDisabled is at position 2 and Name at position 3, the reverse of the other
            // definitions, so these reads must stay paired with this query's column order.
            bool? isDisabled = reader.TryGetBoolean(2);
            string name = reader.TryGetString(3);
            int? bandId = reader.TryGetInt32(4);
            int? aggregatedScalarId = reader.TryGetInt32(5);
            int? dominantBasketScalarId = reader.TryGetInt32(6);
            int? aggregatedFrequencyLineId = reader.TryGetInt32(7);
            int? function = reader.TryGetInt32(8);


            // The out identifier is assigned before the early return, because C# requires an out
            // parameter to be set on every path, including the null one.
            id = new ConfigurationNodeIdentifier(entityID);
            //Foreign Key
            if (!processingId.HasValue)
            {
                // With no ProcessingId the extraction has no parent link, so no element is
                // produced and none of the reference links below are registered either.
                return null;
            }
            // The processing is the parent and this extraction the child; the callback adds the
            // extraction element to the processing's REF_COLLECTION sub-collection.
            RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(processingId.Value),
                                             id,
                                             (parent, child) =>
                                                 XmlPersistanceHelper
                                                    .AddElementToSubCollection(parent,
                                                                               CmBandAggregationExtraction
                                                                                          .REF_COLLECTION,
                                                                               child));
            //Foreign Key
            if (bandId.HasValue)
            {
                // Here the roles are reversed: the extraction is the parent and the referenced
                // band is the child, placed under the BAND_ID_PROPERTY element. A NULL BandId
                // skips the link and leaves the element otherwise unchanged.
                RelationManager.RegisterRelation(id,
                                                 new ConfigurationNodeIdentifier(bandId.Value),
                                                 (parent, child) =>
                                                     XmlPersistanceHelper
                                                        .AddElementToElement(parent,
                                                                             CmBandAggregationExtraction
                                                                                .BAND_ID_PROPERTY,
                                                                             child));
            }

            //Foreign Key
            if (aggregatedScalarId.HasValue)
            {
                // Same pattern as the band link: the aggregated scalar node is attached under
                // AGGREGATED_SCALAR_PROPERTY, only when column 5 is not NULL.
                RelationManager.RegisterRelation(id,
                                                 new ConfigurationNodeIdentifier(aggregatedScalarId.Value),
                                                 (parent, child) =>
                                                     XmlPersistanceHelper
                                                        .AddElementToElement(parent,
                                                                             CmBandAggregationExtraction
                                                                                .AGGREGATED_SCALAR_PROPERTY,
                                                                             child));
            }
            //Foreign Key
            if (dominantBasketScalarId.HasValue)
            {
                // The dominant basket scalar from column 6, when present, goes under
                // DOMINANT_BASKET_PROPERTY.
                RelationManager.RegisterRelation(id,
                                                 new ConfigurationNodeIdentifier(dominantBasketScalarId.Value),
                                                 (parent, child) =>
                                                     XmlPersistanceHelper
                                                        .AddElementToElement(parent,
                                                                             CmBandAggregationExtraction
                                                                                .DOMINANT_BASKET_PROPERTY,
                                                                             child));
            }
            //Foreign Key
            if (aggregatedFrequencyLineId.HasValue)
            {
                // The aggregated frequency line from column 7, when present, goes under
                // AGGREGATED_LINE_PROPERTY.
                RelationManager.RegisterRelation(id,
                                                 new ConfigurationNodeIdentifier(aggregatedFrequencyLineId.Value),
                                                 (parent, child) =>
                                                     XmlPersistanceHelper
                                                        .AddElementToElement(parent,
                                                                             CmBandAggregationExtraction
                                                                                .AGGREGATED_LINE_PROPERTY,
                                                                             child));
            }

            // The element holds the name, a fixed description, the disabled flag and the function,
            // with no physical values or properties-set child. The integer Function code is
            // converted by CmParsingHelper.ParseCmSpectrumFunction and written with
            // CmParsingHelper.StringParser.
            return new XElement(ConfigurationNode.NODE_NODE,
                                new XAttribute(ConfigurationNode.NODE_TYPE_ATTRIBUTE,
                                               CmBandAggregationExtraction.TYPE),
                                new XAttribute(ConfigurationNode.ID_ATTRIBUTE, XmlConvertExtension.Write(entityID)),
                                XmlPersistanceHelper.GeneratePropertyElement(ConfigurationNode.PROPERTY_NAME,
                                                                             name,
                                                                             ParsingStrings.STRING_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(ConfigurationNode.PROPERTY_DESCRIPTION,
                                                                             "",
                                                                             ParsingStrings.STRING_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(ConfigurationNode.PROPERTY_ISDISABLED,
                                                                             isDisabled,
                                                                             ParsingBooleans.BOOL_PARSER),
                                XmlPersistanceHelper.GeneratePropertyElement(CmSpectrumDataEntity.PROPERTY_FUNCTION,
                                                                             CmParsingHelper.ParseCmSpectrumFunction(function),
                                                                             CmParsingHelper.StringParser));
        }

        protected override string GetCommand()
        {
            return SQL_REQUEST;
        }
    }
}
