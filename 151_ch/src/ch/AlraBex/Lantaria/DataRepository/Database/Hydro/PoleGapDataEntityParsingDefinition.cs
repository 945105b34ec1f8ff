/*
 * Builds one "PoleGapDataEntity" XML element per pole data entity row of a revision and links it
 * into the object graph in two directions. The query starts from the pole data entity table and
 * LEFT JOINs the pole gap group (display range and user-id settings) and the generic data entity
 * (description and disabled flag), each on Id and Revision. GenerateXmlElement reads the columns
 * by position. It registers the group as parent of the entity and the entity as parent of its
 * fixed limit alarm, then returns the element.
 */
using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
internal class PoleGapDataEntityParsingDefinition : ClassParsingDefinition
{
    /// <summary>
    /// The display-value and user-id columns come from the group row, not from the entity, so all
    /// entities of one group carry the same values. Positions 0–12 must stay in step with the
    /// reader indices below.
    /// </summary>
    private const string SQL_REQUEST =

  "SELECT poldataentity.Id, "


   + "poldataentity.PoleGapGroupId, "
  + "poldataentity.PoleNumber, "
  + "poldataentity.FixedLimitAlarmId,"
  + "polgroups.UseCustomFullDisplayValues,"
  + "polgroups.CustomMinFullDisplayValue,"
  + "polgroups.CustomMinFullDisplayUnit,"
  + "polgroups.CustomMaxFullDisplayValue,"
  + "polgroups.CustomMaxFullDisplayUnit,"
  + "polgroups.UseAutoUserId,"
  + "polgroups.CustomUserId,"
  + "dataentity.Description ,"
  + "dataentity.IsDisabled " 
  

 

 + "FROM HydroPoleGapGroupPoleDataEntities as poldataentity "
  + "LEFT JOIN HydroPoleGapGroups as polgroups "
   + "ON poldataentity.PoleGapGroupId = polgroups.Id AND poldataentity.Revision = polgroups.Revision "
  + "LEFT JOIN DataEntities as dataentity "
  + "ON poldataentity.Id = dataentity.Id AND poldataentity.Revision = dataentity.Revision "

  + "WHERE "

 

  + "poldataentity.Revision = ? ";

    public PoleGapDataEntityParsingDefinition(RelationManager relationManager) : base(nameof(PoleGapDataEntityParsingDefinition), relationManager)
    {
    }

    protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
    {
        // Only Id is read with a non-nullable getter; the group columns are null when the left
        // join finds no group row.
        Int32 lDataentityLocalId = reader.GetInt32(0);
        Int32? lGroupId = reader.TryGetInt32(1);
        Int32? lPoleNumber = reader.TryGetInt32(2);
        Int32? lDataentityFixedLimitAlarmIdLocalId = reader.TryGetInt32(3);
        Boolean? lDataentityUseCustomFullDisplayValues = reader.TryGetBoolean(4);
        Single? lDataentityCustomMinFullDisplayValue = reader.TryGetFloat(5);
        String lDataentityCustomMinFullDisplayUnit = reader.TryGetString(6);
        Single? lDataentityCustomMaxFullDisplayValue = reader.TryGetFloat(7);
        String lDataentityCustomMaxFullDisplayUnit = reader.TryGetString(8);
        Boolean? lDataentityUseAutoUserId = reader.TryGetBoolean(9);
        String lDataentityCustomUserId = reader.TryGetString(10);
        String lDataentityDescription = reader.TryGetString(11);
        Boolean? lDataentityIsDisabled = reader.TryGetBoolean(12);

        id = new ConfigurationNodeIdentifier(lDataentityLocalId);

        // A GroupId of 4 on entity 20 registers node 4 as parent of node 20, and the entity is
        // added to the group's "PoleGapDataEntities" sub-collection.
        if (lGroupId.HasValue)
        {
            RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(lGroupId.Value), id,
                (parent, child) => XmlPersistanceHelper.AddElementToSubCollection(parent,"PoleGapDataEntities", child));

        }

        // Here the entity is the parent: a FixedLimitAlarmId of 5 on entity 20 registers node 20
        // as parent of node 5. The callback places the alarm as a single "FixedLimitAlarm" element
        // rather than as a collection entry.
        if (lDataentityFixedLimitAlarmIdLocalId.HasValue)
        {
            RelationManager.RegisterRelation(id, new ConfigurationNodeIdentifier(lDataentityFixedLimitAlarmIdLocalId.Value),
                (parent, child) => XmlPersistanceHelper.AddElementToElement(parent, "FixedLimitAlarm", child));

        }

        // The group is emitted both through the relation above and as a "Group" reference built
        // from the same nullable id. Name is written as an empty string because the query selects
        // no name column, and ProbeMappings starts empty. PoleNumber is typed with a numbering
        // type name rather than System.Int32.
        return new XElement("PoleGapDataEntity", 
            new XAttribute("Version","0.0.0.0"),
            new XAttribute("LocalId",lDataentityLocalId.Write()),
            XmlPersistanceHelper.GenerateReference("Group", lGroupId),  
            XmlPersistanceHelper.GeneratePropertyElement("Description", lDataentityDescription, "System.String"),
            new XElement("ProbeMappings", new XAttribute("Version","0.0.0.0")),
            XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", lDataentityIsDisabled, "System.Boolean"),
            XmlPersistanceHelper.GeneratePropertyElement("Name", "", "System.String"),
            XmlPersistanceHelper.GeneratePropertyElement("UseCustomFullDisplayValues", lDataentityUseCustomFullDisplayValues ,"System.Boolean"),


            StandardParsingHelper.GeneratePhysicalValueElement("CustomMinFullDisplayValue", lDataentityCustomMinFullDisplayValue, lDataentityCustomMinFullDisplayUnit, null),
            StandardParsingHelper.GeneratePhysicalValueElement("CustomMaxFullDisplayValue", lDataentityCustomMaxFullDisplayValue, lDataentityCustomMaxFullDisplayUnit, null),

            XmlPersistanceHelper.GeneratePropertyElement("UseAutoUserId", lDataentityUseAutoUserId, "System.Boolean"),
            XmlPersistanceHelper.GeneratePropertyElement("CustomUserId", lDataentityCustomUserId, "System.String"),
            XmlPersistanceHelper.GeneratePropertyElement("PoleNumber", lPoleNumber, "LANTARIA.PoleGapGroupPoleNumerotation.#Level1"));
    }

    protected override string GetCommand()
    {
        return SQL_REQUEST;
    }
}
}
