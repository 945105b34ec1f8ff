/*
 * Turns the rows of three basic-math tables for one revision into XML elements of a machine
 * configuration and records parent-child links between them.
 * BasicMathConfigurationParsingDefinition bundles one definition per table, all sharing the same
 * RelationManager. Each definition supplies its SELECT through GetCommand and maps one reader row
 * to one element in GenerateXmlElement, handing back the object's identifier through an out
 * parameter. Where a row carries a parent key, a relation is registered from the parent's
 * identifier to the row's identifier. Its callback places the child into a named sub-collection of
 * the parent, so processing blocks go under servers, scalar data entities under processing blocks,
 * and scalar variables under their owner.
 */
using iAnywhere.Data.SQLAnywhere;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    /// <summary>
    /// Groups the three basic-math table definitions so callers can pick up the whole set through
    /// ParsingDefinitions.
    /// </summary>
    internal class BasicMathConfigurationParsingDefinition
    {
        /// <summary>
        /// Gets the parsing definitions.
        /// </summary>
        /// <value>
        /// The parsing definitions.
        /// </value>
        public IEnumerable<ClassParsingDefinition> ParsingDefinitions { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicMathConfigurationParsingDefinition"/> class.
        /// </summary>
        /// <param name="relationManager">The relation manager.</param>
        public BasicMathConfigurationParsingDefinition(RelationManager relationManager)
        {
            // All three definitions receive the same relationManager instance, so the relations
            // they register end up in one place and can link objects parsed by different
            // definitions.
            ParsingDefinitions = new ClassParsingDefinition[] {

            new BasicMathProcessingBlockParsingDefinition(relationManager),
            new BasicMathScalarDataEntitesParsingDefinition(relationManager),
            new BasicMathScalarVariablesParsingDefinition(relationManager),
        };

        }
    }

    /// <summary>
    /// Maps rows of BasicMathProcessingBlocks, enriched from the server, point and generic
    /// processing-block tables, to processing block elements.
    /// </summary>
    internal class BasicMathProcessingBlockParsingDefinition : ClassParsingDefinition
    {
        #region Constants

        /// <summary>
        /// Every join matches on both Id and Revision and is a LEFT JOIN, so a block row is still
        /// returned when a companion row is missing; those columns then come back null. The single
        /// positional parameter selects the revision.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT basicMathPb.Id,
                                                    ServerId ,
                                                    points.Name,
                                                    points.AssociatedMachineryConfigurationNodeId,
                                                    pb.Name,
                                                    Description ,
                                                    IsDisabled 
                                                    FROM BasicMathProcessingBlocks  as basicMathPb
                                                    LEFT JOIN ServerProcessingBlocks as serverpb
                                                    ON basicMathPb.Id = serverpb.Id AND
                                                     basicMathPb.Revision = serverpb.Revision
                                                    LEFT JOIN IPoints as points
                                                    ON basicMathPb.Id = points.Id AND
                                                     basicMathPb.Revision = points.Revision
                                                    LEFT JOIN ProcessingBlocks as pb
                                                    ON basicMathPb.Id = pb.Id AND
                                                     basicMathPb.Revision = pb.Revision
                                                    WHERE basicMathPb.Revision = ?";
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicMathProcessingBlockParsingDefinition"/> class.
        /// </summary>
        /// <param name="relationManager">The relation manager.</param>
        public BasicMathProcessingBlockParsingDefinition(RelationManager relationManager) : base("BasicMathProcessingBlocks", relationManager) { }

        /// <summary>
        /// Generates the XML element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="revision">The revision.</param>
        /// <param name="id">The id.</param>
        /// <returns>The generated XElement</returns>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            //BasicMathProcessingBlocks  as basicMathPb
            //LEFT JOIN: ServerProcessingBlocks as serverpb
            //LEFT JOIN: IPoints as points
            //LEFT JOIN ProcessingBlocks as pb

            int PBid = reader.GetInt32(0);
            // Column indexes follow the SELECT list order, so reordering or inserting columns in
            // SQL_REQUEST requires shifting these indexes. Only column 0, the block's own key, is
            // read with a non-nullable getter; the joined columns use nullable reads.
            int? serverId = reader.TryGetInt32(1);
            string iPointName = reader.TryGetString(2);
            int? associatedMCId = reader.TryGetInt32(3);
            string pbName = reader.TryGetString(4);
            string description = reader.TryGetString(5);
            bool? isDisabled = reader.TryGetBoolean(6);

            // The identifier is built from the integer Id, the same form that scalar data entities
            // use for their ProcessingBlockId parent key.
            id = new ConfigurationNodeIdentifier(PBid);

            // A block with no server row gets no parent relation. For example, Id 42 with ServerId
            // 7 registers parent node 7 and child node 42, while Id 43 with ServerId null
            // registers nothing.
            if (serverId != null)
            {
                RelationManager.RegisterRelation(
                    new ConfigurationNodeIdentifier(serverId.Value),
                    id,
                     (parent, child) =>
                     {
                         // The callback receives the parent and child elements and files the child
                         // under the parent's "ProcessingBlocks" sub-collection.
                         XmlPersistanceHelper.AddElementToSubCollection(parent, "ProcessingBlocks", child);
                     });
            }
      
            // The associated node id is emitted as a reference rather than a plain property. The
            // block name from ProcessingBlocks is written under the property named by
            // COLLECTION_ATTRIBUTE. The trailing element is an empty collected-object entry tagged
            // "ProcessingBlocks".
            return new XElement(
                MachineConfigurationGenerator.IDENTIFIED_OBJECT,
                new XAttribute(XmlBuildingConstants.CLASS, XmlBuildingConstants.BASIC_MATH_PROCESSINGBLOCK),
                new XAttribute(XmlBuildingConstants.ID, PBid.Write()),
                XmlPersistanceHelper.GeneratePropertyElement("IPointName", iPointName),
                XmlPersistanceHelper.GenerateReference("AssociatedMachineryConfigurationNodeId", associatedMCId),
                XmlPersistanceHelper.GeneratePropertyElement(MachineConfigurationConstants.COLLECTION_ATTRIBUTE, pbName),
                XmlPersistanceHelper.GeneratePropertyElement("Description", description),
                XmlPersistanceHelper.GeneratePropertyElement<bool?>("IsDisabled", isDisabled,"bool"),
                new XElement(
                    MachineConfigurationConstants.COLLECTED_OBJECT,
                    new XAttribute(MachineConfigurationConstants.COLLECTION_ATTRIBUTE, "ProcessingBlocks"))
                    );

        }

        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <returns>The command</returns>
        protected override string GetCommand()
        {
            // The returned query still holds its revision placeholder.
            return SQL_REQUEST;
        }
    }

    /// <summary>
    /// Maps rows of BasicMathScalarDataEntities, enriched from the static data entity and generic
    /// data entity tables, to scalar data entity elements.
    /// </summary>
    internal class BasicMathScalarDataEntitesParsingDefinition : ClassParsingDefinition
    {
        #region Constants

        /// <summary>
        /// Same join pattern as the processing block query: LEFT JOINs on Id and Revision keep each
        /// scalar entity row even when a joined row is absent, leaving its columns null.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT scalardataentities.Id , ProcessingBlockId, 
                                                    MinFullDisplayValue,MinFullDisplayUnit, 
                                                    MaxFullDisplayValue,MaxFullDisplayUnit,
                                                    UseAutoUserId, CustomUserId, SortIndex,
                                                    PhysicalQuantity, Rectifier,MathExpression ,Name , Description , IsDisabled 
                                                    FROM BasicMathScalarDataEntities as scalardataentities
                                                    LEFT JOIN BasicMathStaticDataEntities as staticdataentites
                                                    ON scalardataentities.Id = staticdataentites.Id AND scalardataentities.Revision = staticdataentites.Revision
                                                    LEFT JOIN DataEntities  as dataentity
                                                    ON scalardataentities.Id = dataentity.Id AND scalardataentities.Revision = dataentity.Revision
                                                    WHERE scalardataentities.Revision = ?";
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicMathScalarDataEntitesParsingDefinition"/> class.
        /// </summary>
        /// <param name="relationManager">The relation manager.</param>
        public BasicMathScalarDataEntitesParsingDefinition(RelationManager relationManager) : base("BasicMathScalarDataEntities", relationManager) { }

        /// <summary>
        /// Generates the XML element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="revision">The revision.</param>
        /// <param name="id">The id.</param>
        /// <returns>The generated XElement</returns>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            //BasicMathScalarDataEntities  as scalardataentities
            //LEFT JOIN: BasicMathStaticDataEntities as staticdataentites
            //LEFT JOIN: DataEntities as dataentity

            int Staticid = reader.GetInt32(0);
            // The fifteen reads use indexes 0 to 14 in SELECT order. Each display limit is read as
            // a value column plus a separate unit column, and the two are recombined later.
            int? processingBlockId = reader.TryGetInt32(1);
            float? minFullDisplayValue = reader.TryGetFloat(2);
            string minFullDisplayUnit = reader.TryGetString(3);
            float? maxFullDisplayValue = reader.TryGetFloat(4);
            string maxFullDisplayUnit = reader.TryGetString(5);
            bool? useAutoUserId = reader.TryGetBoolean(6);
            string customUserId = reader.TryGetString(7);
            int? sortIndex  = reader.TryGetInt32(8);
            string physicalQuantity = reader.TryGetString(9);
            string rectifier = reader.TryGetString(10);
            // Holds the MathExpression column, written out under the property name
            // "BasicMathExpression".
            string BasicMathExpression = reader.TryGetString(11);
            string dataEntitiesName = reader.TryGetString(12);
            string description = reader.TryGetString(13);
            bool? isDisabled = reader.TryGetBoolean(14);



            // Built the same way as a processing block identifier, from the row's integer Id.
            id = new ConfigurationNodeIdentifier(Staticid);

            // Links the entity to its processing block only when ProcessingBlockId is set. A row
            // with ProcessingBlockId 42 is registered as a child of node 42, the identifier
            // created for the processing block with Id 42.
            if (processingBlockId != null)
            {
                RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(processingBlockId.Value),
                                                                                    id,
                (parent, child) =>
                {
                    // The callback files the data entity under the parent's "DataEntities"
                    // sub-collection.
                    XmlPersistanceHelper.AddElementToSubCollection(parent, "DataEntities", child);
                });
            }

            // Each display limit value and its unit are merged into one physical value element.
            // Rectifier and BasicMathExpression are replaced by null when absent, and LINQ to XML
            // skips null content, so those elements are left out entirely; the other properties
            // are always handed to the helper. IsDisabled is written as "rt_NotUsed" and the
            // description as "DataEntitiesDescription". Two empty collected-object entries for
            // "rt_ValueMapping" and "rt_PhysicalValueFilter" close the element.
            return new XElement(
                MachineConfigurationGenerator.IDENTIFIED_OBJECT,
                new XAttribute(XmlBuildingConstants.CLASS, XmlBuildingConstants.BASIC_MATH_SCALARDATA_ENTITIES),
                new XAttribute(XmlBuildingConstants.ID, Staticid.Write()),
                StandardParsingHelper.GeneratePhysicalValueElement("MinFullDisplayValue", minFullDisplayValue, minFullDisplayUnit),
                StandardParsingHelper.GeneratePhysicalValueElement("MaxFullDisplayValue", maxFullDisplayValue, maxFullDisplayUnit),
                XmlPersistanceHelper.GeneratePropertyElement("UseAutoUserId", useAutoUserId, "bool"),
                XmlPersistanceHelper.GeneratePropertyElement("CustomUserId", customUserId),
                XmlPersistanceHelper.GeneratePropertyElement("SortIndex", sortIndex),
                XmlPersistanceHelper.GeneratePropertyElement("PhysicalQuantity", physicalQuantity),
                    rectifier != null ? XmlPersistanceHelper.GeneratePropertyElement("Rectifier", rectifier) : null,
                BasicMathExpression != null ? XmlPersistanceHelper.GeneratePropertyElement("BasicMathExpression", BasicMathExpression) : null,
                XmlPersistanceHelper.GeneratePropertyElement(MachineConfigurationConstants.COLLECTION_ATTRIBUTE, dataEntitiesName),
                XmlPersistanceHelper.GeneratePropertyElement("DataEntitiesDescription", description),
                XmlPersistanceHelper.GeneratePropertyElement("rt_NotUsed", isDisabled, "bool"),
                new XElement(
                    MachineConfigurationConstants.COLLECTED_OBJECT,
                    new XAttribute(MachineConfigurationConstants.COLLECTION_ATTRIBUTE, "rt_ValueMapping")),
                new XElement(
                    MachineConfigurationConstants.COLLECTED_OBJECT,
                    new XAttribute(MachineConfigurationConstants.COLLECTION_ATTRIBUTE, "rt_PhysicalValueFilter")));

        }

        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <returns>The command</returns>
        protected override string GetCommand()
        {
            // Returns the fixed query, filtered by its revision parameter.
            return SQL_REQUEST;
        }
    }

    /// <summary>
    /// Maps rows of BasicMathScalarVariables, which are read without joins, to scalar variable
    /// elements attached to their owner.
    /// </summary>
    internal class BasicMathScalarVariablesParsingDefinition : ClassParsingDefinition
    {
        #region Constants

        /// <summary>
        /// There are no joins here, so all six columns come from the variables table itself, and
        /// only the revision parameter filters them.
        /// </summary>
        private const string SQL_REQUEST = @"SELECT Id, OwnerId , Name , DataEntityId, TestValueValue,TestValueUnit
                                                    FROM BasicMathScalarVariables as scalarvariable
                                                    WHERE scalarvariable.Revision = ?";
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BasicMathScalarVariablesParsingDefinition"/> class.
        /// </summary>
        /// <param name="relationManager">The relation manager.</param>
        public BasicMathScalarVariablesParsingDefinition(RelationManager relationManager) : base("BasicMathScalarVariables	", relationManager) { }

        /// <summary>
        /// Generates the XML element.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="revision">The revision.</param>
        /// <param name="id">The id.</param>
        /// <returns>The generated XElement</returns>
        protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
        {
            //BasicMathScalarVariables  as scalarvariable

            Guid variableId = reader.GetGuid(0);
            // Unlike the other tables, the key in column 0 is a Guid; the owner and data entity
            // keys are nullable integers.
            int? ownerId = reader.TryGetInt32(1);
            string variableName = reader.TryGetString(2);
            int? dataEntityId = reader.TryGetInt32(3);
            float? testValueValue = reader.TryGetFloat(4);
            string TestValueUnit = reader.TryGetString(5);

            // A variable without an owner yields a null identifier and a null element, and no
            // relation is registered for it.
            if (ownerId == null)
            {
                id = null;
                return null;
            }

            // Because the key is a Guid, the identifier pairs the table name with that Guid
            // instead of using the integer-based ConfigurationNodeIdentifier used for blocks and
            // data entities.
            id =  new GenericConfigurationNodeIdentifier<string, Guid>("BasicMathScalarVariables", variableId);
            // The owner is addressed as an integer configuration node. For example, OwnerId 42
            // makes the variable a child of node 42, the processing block or other node built from
            // Id 42.
            RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(ownerId.Value), id,
                (parent, child) =>
               {
                   // The callback files the variable under the owner's
                   // "BasicMathScalarVariablesItem" sub-collection.
                   XmlPersistanceHelper.AddElementToSubCollection(parent,"BasicMathScalarVariablesItem" , child);
               });

            // Property names here carry an "@" prefix. The data entity id is written as a
            // reference, and the test value and its unit are merged into one physical value
            // element.
            return new XElement(
                                    MachineConfigurationGenerator.IDENTIFIED_OBJECT,
                            new XAttribute(XmlBuildingConstants.CLASS, XmlBuildingConstants.BASIC_MATH_SCALAR_VARIABLES),
                            new XAttribute(XmlBuildingConstants.ID, variableId.Write()),
                            XmlPersistanceHelper.GeneratePropertyElement("@VariableName", variableName),
                            XmlPersistanceHelper.GenerateReference("@DataEntityId", dataEntityId),
                            StandardParsingHelper.GeneratePhysicalValueElement("@TestValue", testValueValue, TestValueUnit)

                        );

        }

        /// <summary>
        /// Gets the command.
        /// </summary>
        /// <returns>The command</returns>
        protected override string GetCommand()
        {
            // Returns the fixed query, filtered by its revision parameter.
            return SQL_REQUEST;
        }
    }
}
