/*
 * Maps each row of MachineOperatingConditionGroups for a revision to an operating condition group
 * element. It also registers that element as a child of its machine unit node through the
 * RelationManager, so the element is placed under its machine unit.
 */
using System.Xml.Linq;
using iAnywhere.Data.SQLAnywhere;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class HydroMachineryAlarmOperatingConditionGroupDefinition : ClassParsingDefinition
    {
        private const string SQL_REQUEST = @"SELECT Id, MachineUnitId, IsDisabled FROM MachineOperatingConditionGroups WHERE Revision = ?";

        public HydroMachineryAlarmOperatingConditionGroupDefinition( RelationManager relationManager ) : base( "HydroMachineryAlarmOperatingConditionGroup", relationManager )
        {
        }

        protected override XElement GenerateXmlElement( SADataReader reader, int revision, out IObjectIdentifier id )
        {
            var databaseId = reader.GetInt32( 0 );
            var operatingConditionGroupsMachineUnitId = reader.TryGetInt32( 1 );
            var isDisabled = reader.TryGetBoolean( 2 );

            // The out identifier is set before the early return, since an out parameter must be
            // assigned on every path.
            id = new ConfigurationNodeIdentifier( databaseId );

            // Rows without a MachineUnitId produce no element: null is returned and no relation is
            // registered.
            if ( !operatingConditionGroupsMachineUnitId.HasValue )
            {
                return null;
            }

            // Example: a row with MachineUnitId 7 registers node 7 as parent, and the callback
            // adds this element directly under it.
            RelationManager.RegisterRelation( new ConfigurationNodeIdentifier( operatingConditionGroupsMachineUnitId.Value ), id, ( parent, child ) => parent.Add( child ) );

            // Name is always written empty, AlarmLimits starts as an empty child, and the group
            // attribute token is written literally.
            return new XElement(
              "HydroMachineryAlarmOperatingConditionGroup",
              new XAttribute( "type", "HydroMachineryOperatingConditionGroup" ),
              new XAttribute( "groupAttributeName", "$(groupAttributeValue)$" ),
              new XAttribute( "DatabaseId", XmlConvertExtension.Write( databaseId ) ),
              new XElement( "AlarmLimits", new XAttribute( "type", "HydroMachineryOperatingConditionGroup" ) ),
              XmlPersistanceHelper.GeneratePropertyElement( "Name", "", string.Empty ),
              XmlPersistanceHelper.GeneratePropertyElement( "IsDisabled", isDisabled, false ) );
        }

        protected override string GetCommand() => SQL_REQUEST;
    }
}
