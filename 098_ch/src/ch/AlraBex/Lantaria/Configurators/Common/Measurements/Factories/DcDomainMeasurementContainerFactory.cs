/*
 * Marks DC-domain entities and the DC-domain measurement type as its own, and wraps an entity in a
 * MeasurementContainer tagged with the DC-domain identifier. When no entity is passed, the parent
 * must own DC-domain data and name a default output type. The factory service then builds an
 * auto-named entity from the owner's default parameters.
 */
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DataEntityFactory;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Service;

namespace ch.AlraBex.Lantaria.Configurators.Common.Measurements.Factories;

public class DcDomainMeasurementContainerFactory : IMeasurementNodeFactory
{
   public String Name => ch.AlraBex.Lantaria.Localization.Packages.Common.Measurements.AddDcDomain;

   public Boolean IsApplicableToDataEntity( IDataEntity? dataEntity )
   {
      // A null entity, or one from another domain, gives false.
      return dataEntity is IDomainStaticDataEntity { DataEntityDomain : DataEntityDomain.DcDomain };
   }

   public Boolean IsApplicableToMeasurementType( MeasurementTypeIdentifier measurementTypeIdentifier )
   {
      return ( MeasurementTypeIdentifierProvider.DcDomainIdentifier ).Equals( measurementTypeIdentifier );
   }

   public Boolean TryCreateMeasurementContainer( IDataEntity? dataEntity , IDataEntityOwner parent , out MeasurementContainer? measurementContainer )
   {
      if ( dataEntity == null )
      {
         // Both checks must pass, or nothing is created and the container is null.
         if ( !( parent is IDataEntityDcDomainOwner owner ) || !owner.TryGetDefaultOutputType( DataEntityDomain.DcDomain , out var outputType ) )
         {
            measurementContainer = null;
            return false;
         }

         dataEntity = PrismServiceProvider.Instance.GetService<IDataEntityFactoryService>().GetFactory( outputType , parent ).CreateDataEntity( owner.GetDefaultDcDomainParameters() );

            // Auto-naming is set only on entities made here, never on passed-in ones.
            dataEntity.IsAutoNaming = true;
      }

      measurementContainer = new MeasurementContainer( dataEntity , MeasurementTypeIdentifierProvider.DcDomainIdentifier , parent );

      return true;
   }
}
