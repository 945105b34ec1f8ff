/*
 * Reads rotor shape data entities for a revision, joined with their general DataEntities row, and
 * turns each into an XML element named by the literal token passed to the base class.
 * GenerateXmlElement maps the fourteen columns by position. It registers a parent relation through
 * the RelationManager when a parent id exists. It then writes display limits, identifiers and a
 * reference to a source entity. The column indices must stay in step with the SELECT list.
 */
using System;
using System.Xml.Linq;
using iAnywhere.Data.SQLAnywhere;
using ch.AlraBex.Lantaria.DataRepository.Database.Standard;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class HydroMachineryRotorShapeDataEntityDefinition : ClassParsingDefinition
    {
        /// <summary>
        /// The LEFT JOIN matches on both Id and Revision, so a rotor row without a DataEntities row
        /// of the same revision is still returned, with Name, Description and IsDisabled null.
        /// </summary>
        private const string SQL_REQUEST
          = @"SELECT rotardataentity.Id,rotardataentity.ParentId,rotardataentity.UseCustomFullDisplayValues,rotardataentity.CustomMinFullDisplayValue,rotardataentity.CustomMinFullDisplayUnit,rotardataentity.CustomMaxFullDisplayValue,rotardataentity.CustomMaxFullDisplayUnit,rotardataentity.UseAutoUserId,rotardataentity.CustomUserId, rotardataentity.MeasurementIdentifier,rotardataentity.SourceEntityId,dataentity.Name, dataentity.Description ,dataentity.IsDisabled FROM HydroRotorShapeDataEntities as rotardataentity LEFT JOIN DataEntities as dataentity ON rotardataentity.Id = dataentity.Id AND rotardataentity.Revision = dataentity.Revision WHERE rotardataentity.Revision = ?";

        #region Constructors
        /// <summary>
        /// The same token serves as the base definition name and as the element name written in
        /// GenerateXmlElement.
        /// </summary>
        public HydroMachineryRotorShapeDataEntityDefinition( RelationManager relationManager )
          : base( "$(rotorShapeDataEntityType)$", relationManager )
        {
        }

        #endregion

        protected override XElement GenerateXmlElement( SADataReader reader, int revision, out IObjectIdentifier id )
        {
            var databaseId = reader.GetInt32( 0 );
            var parentDatabaseId = reader.TryGetInt32( 1 );
            var useCustomFullDisplayValues = reader.TryGetBoolean( 2 );
            // Min and Max each pair a value column with its own unit column, and both are written
            // with null as their fallback.
            var customMinFullDisplayValue = reader.TryGetFloat( 3 );
            var customMinFullDisplayUnit = reader.TryGetString( 4 );
            var customMaxFullDisplayValue = reader.TryGetFloat( 5 );
            var customMaxFullDisplayUnit = reader.TryGetString( 6 );
            var useAutoUserId = reader.TryGetBoolean( 7 );
            var customUserId = reader.TryGetString( 8 );
            var measurementIdentifier = reader.TryGetGuid( 9 );
            // SourceEntityId may be null and is written as a reference named
            // OriginalStorageDataEntity rather than as a plain property.
            var sourceEntityId = reader.TryGetInt32( 10 );
            var name = reader.TryGetString( 11 );
            var description = reader.TryGetString( 12 );
            var isDisabled = reader.TryGetBoolean( 13 );

            id = new ConfigurationNodeIdentifier( databaseId );

            // Example: a row with ParentId 42 registers node 42 as parent, and the callback files
            // this element under that parent's Configuration sub-collection. A null ParentId
            // registers nothing, but the element is still returned.
            if ( parentDatabaseId.HasValue )
            {
                RelationManager.RegisterRelation( new ConfigurationNodeIdentifier( parentDatabaseId.Value ), id, ( parent, child ) => XmlPersistanceHelper.AddElementToSubCollection( parent, "Configuration", child ) );
            }

            // The element records whether custom display values and an automatic user id are used.
            // MeasurementIdentifier falls back to Guid.Empty, and the custom user id is written
            // under the property name UserId.
            return new XElement( "$(rotorShapeDataEntityType)$",
                                 new XAttribute( "type", "DataEntity" ),
                                 new XAttribute( "DatabaseId", XmlConvertExtension.Write( databaseId ) ),
                                 XmlPersistanceHelper.GeneratePropertyElement( "Name", name, string.Empty ),
                                 XmlPersistanceHelper.GeneratePropertyElement( "Description", description, string.Empty ),
                                 XmlPersistanceHelper.GeneratePropertyElement( "IsDisabled", isDisabled, false ),
                                 new XElement( "CustomFullScale", new XAttribute( "Name", "$(customFullScaleName)$" ) ),
                                 XmlPersistanceHelper.GeneratePropertyElement( "UseCustomFullDisplayValues", useCustomFullDisplayValues, false ),
                                 StandardParsingHelper.GeneratePhysicalValueElement( "Min", customMinFullDisplayValue, customMinFullDisplayUnit, null ),
                                 StandardParsingHelper.GeneratePhysicalValueElement( "Max", customMaxFullDisplayValue, customMaxFullDisplayUnit, null ),
                                 XmlPersistanceHelper.GeneratePropertyElement( "MeasurementIdentifier", measurementIdentifier, Guid.Empty ),
                                 XmlPersistanceHelper.GeneratePropertyElement( "UseAutoUserId", useAutoUserId, false ),
                                 XmlPersistanceHelper.GeneratePropertyElement( "UserId", customUserId, string.Empty ),
                                 XmlPersistanceHelper.GenerateReference( "OriginalStorageDataEntity", sourceEntityId ) );
        }

        protected override string GetCommand() => SQL_REQUEST;
    }
}
