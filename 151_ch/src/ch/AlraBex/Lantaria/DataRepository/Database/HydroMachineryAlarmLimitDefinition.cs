/*
 * Turns each row of HydroFixedLimitAlarms for one revision into a FixedLimitAttentionAlarm XML
 * element. GetCommand supplies the SQL, and GenerateXmlElement maps a single row read through the
 * SQL Anywhere reader. The column indices read there must follow the order of the SELECT list.
 */
using System;
using System.Xml.Linq;
using iAnywhere.Data.SQLAnywhere;
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class HydroMachineryAlarmLimitDefinition : ClassParsingDefinition
    {
        /// <summary>
        /// The single placeholder is compared with Revision, so only rows of the requested revision
        /// are returned.
        /// </summary>
        private const string SQL_REQUEST
          = @"SELECT Id , Name, Description,Hysteresis,LimitsUnit,TimeDelay,Regions,IsDisabled,IsEventGenerationDisabled FROM HydroFixedLimitAlarms WHERE Revision = ?";

        public HydroMachineryAlarmLimitDefinition( RelationManager relationManager )
          : base( "HydroMachineryOperatingLimit", relationManager )
        {
        }

        protected override XElement GenerateXmlElement( SADataReader reader, int revision, out IObjectIdentifier id )
        {
            // Unlike every other column, Id is read with GetInt32 rather than a Try reader, and it
            // becomes both the node identifier and the DatabaseId attribute.
            var databaseId = reader.GetInt32( 0 );
            var name = reader.TryGetString( 1 );
            var description = reader.TryGetString( 2 );
            var hysteresis = reader.TryGetFloat( 3 );
            var limitsUnit = reader.TryGetString( 4 );
            // The TimeDelay column is written out under the property name EvaluationPeriod, with
            // TimeSpan.Zero as its fallback value.
            var timeDelay = reader.TryGetTimeSpan( 5 );
            // The raw Regions text is not parsed here; it is handed to StandardParsingHelper,
            // which builds the regions and limits elements from it.
            var regions = reader.TryGetString( 6 );
            var isDisabled = reader.TryGetBoolean( 7 );
            var isEventGenerationDisabled = reader.TryGetBoolean( 8 );

            id = new ConfigurationNodeIdentifier( databaseId );
            return new XElement(
              "FixedLimitAttentionAlarm",
              new XAttribute( "type", "FixedLimitAttentionAlarm" ),
              new XAttribute( "DatabaseId", XmlConvertExtension.Write( databaseId ) ),
              XmlPersistanceHelper.GeneratePropertyElement( "Name", name, string.Empty ),
              XmlPersistanceHelper.GeneratePropertyElement( "IsDisabled", isDisabled, false ),
              XmlPersistanceHelper.GeneratePropertyElement( "Description", description, string.Empty ),
              XmlPersistanceHelper.GeneratePropertyElement( "Hysteresis", hysteresis, 0 ),
              XmlPersistanceHelper.GeneratePropertyElement( "LimitsUnit", limitsUnit, string.Empty ),
              XmlPersistanceHelper.GeneratePropertyElement( "EvaluationPeriod", timeDelay, TimeSpan.Zero ),
              XmlPersistanceHelper.GeneratePropertyElement( "IsEventGenerationDisabled", isEventGenerationDisabled, false ),
              StandardParsingHelper.GenerateRegionsAndLimitsElements( regions ) );
        }

        protected override string GetCommand() => SQL_REQUEST;
    }
}
