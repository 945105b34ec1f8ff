/*
 * Converts the rotor data entity rows of one revision into "RotorDataEntity" XML elements and
 * attaches each to its parent node. The query LEFT JOINs the generic data entity table on Id and
 * Revision for name, description and the disabled flag. Display values, user-id settings and the
 * measurement identifier come from the rotor table itself. GenerateXmlElement reads the columns in
 * order, registers the parent relation and builds the element, while GetCommand returns the query.
 */
using System;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
internal class RotorDataEntityParsingDefinition : ClassParsingDefinition
{
    /// <summary>
    /// Positions 0–12 map one-to-one onto the reader indices, so reordering columns requires the
    /// same change in GenerateXmlElement.
    /// </summary>
    private const string SQL_REQUEST =


   "SELECT rotardataentity.Id,"+
  "rotardataentity.ParentId,"+
  "rotardataentity.UseCustomFullDisplayValues,"+
  "rotardataentity.CustomMinFullDisplayValue,"+
  "rotardataentity.CustomMinFullDisplayUnit,"+
  "rotardataentity.CustomMaxFullDisplayValue,"+
  "rotardataentity.CustomMaxFullDisplayUnit,"+
  "rotardataentity.UseAutoUserId,"+
  "rotardataentity.CustomUserId,"+
  " rotardataentity.MeasurementIdentifier,"+
  "dataentity.Name,"+
  " dataentity.Description ,"+
  "dataentity.IsDisabled "+


 "FROM HydroRotorDataEntities as rotardataentity "+
 "LEFT JOIN DataEntities as dataentity "+
 "ON rotardataentity.Id = dataentity.Id AND rotardataentity.Revision = dataentity.Revision "+
 "WHERE rotardataentity.Revision = ?";

    public RotorDataEntityParsingDefinition(RelationManager relationManager) : base(nameof(RotorDataEntityParsingDefinition), relationManager)
    {
    }

    protected override XElement GenerateXmlElement(SADataReader reader, int revision, out IObjectIdentifier id)
    {
        // Id must be non-null. ParentId may be null, and name, description and IsDisabled are null
        // when the left join finds no data entity row.
        Int32 lLocalId = reader.GetInt32(0);
        Int32? lDataentityHydroLocalId = reader.TryGetInt32(1);
        Boolean? lUseCustomFullDisplayValues = reader.TryGetBoolean(2);
        Single? lCustomMinFullDisplayValue = reader.TryGetFloat(3);
        String lCustomMinFullDisplayUnit = reader.TryGetString(4);
        Single? lCustomMaxFullDisplayValue = reader.TryGetFloat(5);
        String lCustomMaxFullDisplayUnit = reader.TryGetString(6);
        Boolean? lUseAutoUserId = reader.TryGetBoolean(7);
        String lCustomUserId = reader.TryGetString(8);
        // The measurement identifier is read as a nullable Guid and later written with the
        // System.Guid type name.
        Guid? lMeasurementIdentifier = reader.TryGetGuid(9);
        String lName = reader.TryGetString(10);
        String lDescription = reader.TryGetString(11);
        Boolean? lDataentityIsDisabled = reader.TryGetBoolean(12);

        id = new ConfigurationNodeIdentifier(lLocalId);

        // ParentId 9 on entity 40 registers node 9 as parent of node 40, filed under
        // "RotorDataEntities"; a null ParentId leaves the entity without a parent link.
        if (lDataentityHydroLocalId.HasValue)
        {
            RelationManager.RegisterRelation(new ConfigurationNodeIdentifier(lDataentityHydroLocalId.Value), id,
                (parent, child) => XmlPersistanceHelper.AddElementToSubCollection(parent,"RotorDataEntities", child));
        }

        // ProbeMappings starts as an empty container. The min and max display values are each
        // paired with their own unit column, passing null as the last argument.
        return new XElement("RotorDataEntity", 
            new XAttribute("Version","0.0.0.0"),
            new XAttribute("LocalId",lLocalId.Write()),
            XmlPersistanceHelper.GeneratePropertyElement("Name", lName, "System.String"),
            XmlPersistanceHelper.GeneratePropertyElement("Description", lDescription, "System.String"),
            XmlPersistanceHelper.GeneratePropertyElement("IsDisabled", lDataentityIsDisabled, "System.Boolean"),
            new XElement("ProbeMappings", new XAttribute("Version","0.0.0.0")),
            XmlPersistanceHelper.GeneratePropertyElement("UseCustomFullDisplayValues", lUseCustomFullDisplayValues, "System.Boolean"),
            StandardParsingHelper.GeneratePhysicalValueElement("CustomMinFullDisplayValue", lCustomMinFullDisplayValue, lCustomMinFullDisplayUnit,null),
            StandardParsingHelper.GeneratePhysicalValueElement("CustomMaxFullDisplayValue", lCustomMaxFullDisplayValue, lCustomMaxFullDisplayUnit,null),
            XmlPersistanceHelper.GeneratePropertyElement("MeasurementIdentifier", lMeasurementIdentifier,"System.Guid"),
            XmlPersistanceHelper.GeneratePropertyElement("UseAutoUserId", lUseAutoUserId, "System.Boolean"),
            XmlPersistanceHelper.GeneratePropertyElement("CustomUserId", lCustomUserId,"System.String"));
    }

    protected override string GetCommand()
    {
        return SQL_REQUEST;
    }

 
}
}
