/*
 * Reads only the Id of each HydroMachineryLayers row for a revision and emits a fixed layer
 * configuration element. That element has an empty Name and a Parameterization child whose
 * LayerType is Layer.
 */
using System.Xml.Linq;
using iAnywhere.Data.SQLAnywhere;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class HydroMachineryLayerConfigurationDefinition : ClassParsingDefinition
    {
        private const string SQL_REQUEST = @"SELECT Id FROM HydroMachineryLayers WHERE Revision = ?";

        #region Constructors
        public HydroMachineryLayerConfigurationDefinition( RelationManager relationManager )
          : base( "HydroMachineryLayerConfiguration", relationManager )
        {
        }

        #endregion

        protected override XElement GenerateXmlElement( SADataReader reader, int revision, out IObjectIdentifier id )
        {
            var databaseId = reader.GetInt32( 0 );

            // No relation is registered here, so this class links the element to no parent.
            id = new ConfigurationNodeIdentifier( databaseId );

            // Apart from the DatabaseId attribute, every part of this element is the same for all
            // rows.
            return new XElement( "HydroMachineryLayerConfiguration",
                                 new XAttribute( "type", "HydroMachineryLayerConfiguration" ),
                                 new XAttribute( "DatabaseId", XmlConvertExtension.Write( databaseId ) ),
                                 XmlPersistanceHelper.GeneratePropertyElement( "Name", "", string.Empty ),
                                 new XElement( "Parameterization", new XAttribute( "LayerType", "Layer" ) ) );
        }

        protected override string GetCommand() => SQL_REQUEST;
    }
}
