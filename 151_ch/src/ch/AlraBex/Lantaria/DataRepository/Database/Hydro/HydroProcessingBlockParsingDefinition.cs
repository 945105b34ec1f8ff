/*
 * Turns each row of the processing-block query for one revision into a "ProbeGapGroup" XML
 * element. When the row has a server, it also registers the block as a child of that server node.
 * The SQL joins the hydro block table with the server and generic processing-block tables on both
 * Id and Revision. Name, description and the disabled flag therefore come from the generic table,
 * and the server id comes from the server table. GetCommand supplies the query text, and
 * GenerateXmlElement reads its columns by position, sets the out identifier, records the relation
 * and builds the element.
 */
using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
internal class HydroProcessingBlockParsingDefinition : ClassParsingDefinition
{
    /// <summary>
    /// The column order here fixes the reader indices 0–13 in GenerateXmlElement, so adding or
    /// moving a column shifts every index after it. Both joins are LEFT, so a block with no
    /// matching server or generic row still yields a row, with nulls in those columns.
    /// </summary>
    private const string SQL_REQUEST =

 "SELECT " +

 "hydroPb.Id ," +
 " PoleCount ," +
 "NominalAirgapValue," +
 "NominalAirgapUnit," +
 " FrequencyValue," +
 "FrequencyUnit," +
 "UseAutoNotchFirstPoleOffset," +
 "CustomNotchFirstPoleOffsetValue," +
 "CustomNotchFirstPoleOffsetUnit," +
 "NumerotationDirection," +
 "serverpb.ServerId ,"+
 "pb.Name, "+
 "Description ,"+
 "IsDisabled "+

 "FROM HydroProcessingBlocks as hydroPb "+
 "LEFT JOIN ServerProcessingBlocks as serverpb "+
 "ON hydroPb.Id = serverpb.Id AND hydroPb.Revision = serverpb.Revision "+
 "LEFT JOIN ProcessingBlocks as pb "+
 "ON hydroPb.Id = pb.Id AND hydroPb.Revision = pb.Revision "+
 "WHERE "+

 "hydroPb.Revision = ?";

    public HydroProcessingBlockParsingDefinition(RelationManager relationManager) : base(nameof(HydroProcessingBlockParsingDefinition), relationManager)
    {

    }

    protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
    {
        // Id is the only column read with a non-nullable getter; every other value is nullable,
        // partly because of the outer joins.
        Int32 lLocalId = reader.GetInt32(0);
        Int32? lPoleNumber = reader.TryGetInt32(1);
        Single? lNominalAirgapValue = reader.TryGetFloat(2);
        String lNominalAirgapUnit = reader.TryGetString(3);
        Single? lFrequencyValue = reader.TryGetFloat(4);
        String lFrequencyUnit = reader.TryGetString(5);
        Boolean? lUseAutoNotchFirstPoleOffset = reader.TryGetBoolean(6); 
        Single? lCustomNotchFirstPoleOffsetValue = reader.TryGetFloat(7);
        String lCustomNotchFirstPoleOffsetUnit = reader.TryGetString(8);
        Byte? lNumerotationDirection = reader.TryGetByte(9);
        Int32? lServerId = reader.TryGetInt32(10);
        String lMeasurementPointName = reader.TryGetString(11);
        String lMeasurementPointDescription = reader.TryGetString(12);
        Boolean? lIsDisabled = reader.TryGetBoolean(13);

        id = new ConfigurationNodeIdentifier(lLocalId);

        // Only blocks with a server row get a parent link: ServerId 7 on block 42 registers node 7
        // as parent and node 42 as child, and the callback files the child under the parent's
        // "HydroProcessingBlock" sub-collection.
        if (lServerId.HasValue)
        {
            RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(lServerId.Value), id,
                (parent, child) => XmlPersistanceHelper.AddElementToSubCollection(parent, "HydroProcessingBlock", child));

        }

        // ProbeGapDataEntities starts as an empty container because this query reads no child
        // entities. Each physical value pairs a number with its unit column and passes null as the
        // last argument. The raw direction byte goes through HydroParsingHelper before being typed
        // with the numbering enum name.
        return new XElement("ProbeGapGroup", 
            new XAttribute("Version","0.0.0.0"),
            new XAttribute("LocalId",lLocalId.Write()),
            XmlPersistanceHelper.GeneratePropertyElement("Name",lMeasurementPointName,"System.String"),
            XmlPersistanceHelper.GeneratePropertyElement("Description",lMeasurementPointDescription,"System.String"),
            XmlPersistanceHelper.GeneratePropertyElement("IsDisabled",lIsDisabled,"System.Boolean"),
            new XElement("ProbeGapDataEntities", new XAttribute("Version","0.0.0.0")),
            XmlPersistanceHelper.GeneratePropertyElement("PoleCount", lPoleNumber,"System.Int32"),
            StandardParsingHelper.GeneratePhysicalValueElement("Frequency", lFrequencyValue, lFrequencyUnit, null),
            StandardParsingHelper.GeneratePhysicalValueElement("NominalAirgap", lNominalAirgapValue, lNominalAirgapUnit, null),
            StandardParsingHelper.GeneratePhysicalValueElement("CustomNotchFirstPoleOffset", lCustomNotchFirstPoleOffsetValue, lCustomNotchFirstPoleOffsetUnit, null),
            XmlPersistanceHelper.GeneratePropertyElement("UseAutoNotchFirstPoleOffset", lUseAutoNotchFirstPoleOffset,"System.Boolean"),
            XmlPersistanceHelper.GeneratePropertyElement("NumerotationDirection", HydroParsingHelper.ParseNumerotationDirection(lNumerotationDirection), "LANTARIA.NumerotationDirection.#Level1")
       );
    }

    protected override string GetCommand()
    {
        return SQL_REQUEST;
    }

}
}
