/*
 * Configures how values are aggregated over one spectral band taken from a parent spectral-bands
 * processing. It always holds three data entities, but Function decides which are active: Max and
 * Min use the aggregated frequency-line entity and the dominant-basket scalar entity, Avg uses
 * only the aggregated scalar entity, and any other value makes GetEntities and GetChildren throw.
 * The processing block, physical quantity, amplitude display range, rectifier and speed reference
 * are read through from the Processing parent. The frequency display range comes from the assigned
 * Band. A static constructor builds the persistence definition, which recreates nodes through the
 * Guid constructor.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
   public partial class CmBandAggregationExtraction : ConfigurationNode
   {
      /// <summary>
      /// Band is kept in a plain field rather than stored through SetValue, so RemoveReference can
      /// clear it by ref.
      /// </summary>
      private CmBand _band;

      /// <summary>
      /// Assigned once, by the static constructor.
      /// </summary>
      public static readonly PersistedElementDefinition<CmBandAggregationExtraction> PersistanceDefinition;


      protected override ConfigurationNodeType NodeType
      {
         get
         {
            return CmConfigurationNodeTypeProvider.BandAggregationExtraction;
         }
      }

      /// <summary>
      /// A node without a Processing parent reports no parents at all.
      /// </summary>
      protected override void GetParents(List<IConfigurationNode> parents)
      {
         if (Processing != null)
            parents.Add(Processing);
      }

      /// <summary>
      /// Every view except Machinery uses Processing as the parent; the Machinery view uses the
      /// base lookup.
      /// </summary>
      public override IConfigurationNode GetParent(ConfigurationView view)
      {
         if (!view.Equals(ConfigurationView.Machinery))
            return Processing;

         return base.GetParent(view);
      }
      /// <summary>
      /// This property and the read-through properties after it dereference Processing without a
      /// null check, so they need the node to be attached to a CmSpectralBandsProcessing.
      /// </summary>
      internal CmProcessingBlock ProcessingBlock
      {
         get
         {
            return Processing.ProcessingBlock;
         }
      }
      internal PhysicalQuantity PhysicalQuantity
      {
         get
         {
            return Processing.PhysicalQuantity;
         }
      }
      internal PhysicalValue MaxFullDisplayValue
      {
         get
         {
            return Processing.MaxFullDisplayValue;
         }
      }
      internal PhysicalValue MinFullDisplayValue
      {
         get
         {
            return Processing.MinFullDisplayValue;
         }
      }
      /// <summary>
      /// The frequency range is the band's stop and start values, and is null while no Band is
      /// assigned.
      /// </summary>
      internal PhysicalValue FrequencyMaxFullDisplayValue
      {
         get
         {
            return Band?.BandStop;
         }
      }
      internal PhysicalValue FrequencyMinFullDisplayValue
      {
         get
         {
            return Band?.BandStart;
         }
      }
      internal Rectifier MeasuredDataRectifier
      {
         get
         {
            return Processing.MeasuredDataRectifier;
         }
      }
      internal IScalarDataEntity SpeedReference
      {
         get
         {
            return Processing.SpeedReference;
         }
      }


      public override IElementDefinition ElementDefinition
      {
         get
         {
            return PersistanceDefinition;
         }
      }
      /// <summary>
      /// There is no setter here; the value is read from the node's stored values, and the
      /// attribute links it to the Parent property.
      /// </summary>
      [DependsOnProperty("Parent")]
      public CmSpectralBandsProcessing Processing
      {
         get { return GetValue<CmSpectralBandsProcessing>(nameof(Processing)); }
      }
      /// <summary>
      /// Function is a plain auto-property, so changing it does not go through SetValue; it is
      /// still persisted and copied by CopyFrom.
      /// </summary>
      public CmSpectrumFunction Function { get; set; }

      public CmBand Band
      {
         get { return _band; }
         set { _band = value; }
      }
      public CmAggregatedFrequencyLineDataEntity AggregatedFrequencyLineDataEntity
      {
         get { return GetValue<CmAggregatedFrequencyLineDataEntity>(nameof(AggregatedFrequencyLineDataEntity)); }
         set { SetValue(value, nameof(AggregatedFrequencyLineDataEntity)); }
      }
      public CmDominantBasketScalarDataEntity DominantBasketScalarDataEntity
      {
         get { return GetValue<CmDominantBasketScalarDataEntity>(nameof(DominantBasketScalarDataEntity)); }
         set { SetValue(value, nameof(DominantBasketScalarDataEntity)); }
      }
      public CmAggregatedScalarDataEntity AggregatedScalarDataEntity
      {
         get { return GetValue<CmAggregatedScalarDataEntity>(nameof(AggregatedScalarDataEntity)); }
         set { SetValue(value, nameof(AggregatedScalarDataEntity)); }
      }

      /// <summary>
      /// All three entities are created whatever Function is later set to, so Function can be
      /// changed without creating entities.
      /// </summary>
      public CmBandAggregationExtraction()
      {
         AggregatedFrequencyLineDataEntity = new CmAggregatedFrequencyLineDataEntity();
         AggregatedScalarDataEntity = new CmAggregatedScalarDataEntity();
         DominantBasketScalarDataEntity = new CmDominantBasketScalarDataEntity();
      }
      /// <summary>
      /// Creates no entities; the persistence factory uses this constructor, and loading the stored
      /// properties fills them in.
      /// </summary>
      public CmBandAggregationExtraction(Guid id) : base(id)
      {
      }
      /// <summary>
      /// Properties cannot be passed by ref, so each entity is copied to a local, passed to
      /// RemoveReference, and written back through its setter, which stores it with SetValue.
      /// </summary>
      public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
      {
         RemoveReference(ref _band, objToRemove, modifiedObjects);
         var aggregatedFrequencyLineDataEntityLocal = AggregatedFrequencyLineDataEntity;
         RemoveReference(ref aggregatedFrequencyLineDataEntityLocal, objToRemove, modifiedObjects);
         AggregatedFrequencyLineDataEntity = aggregatedFrequencyLineDataEntityLocal;
         var aggregatedScalarDataEntityLocal = AggregatedScalarDataEntity;
         RemoveReference(ref aggregatedScalarDataEntityLocal, objToRemove, modifiedObjects);
         AggregatedScalarDataEntity = aggregatedScalarDataEntityLocal;
         var dominantBasketScalarDataEntityLocal = DominantBasketScalarDataEntity;
         RemoveReference(ref dominantBasketScalarDataEntityLocal, objToRemove, modifiedObjects);
         DominantBasketScalarDataEntity = dominantBasketScalarDataEntityLocal;

         base.RemoveReference(objToRemove, modifiedObjects);
      }
      /// <summary>
      /// Each active entity is added only if it is a TEntityType, so a type that matches none of
      /// them yields an empty list rather than an error.
      /// </summary>
      public IEnumerable<TEntityType> GetEntities<TEntityType>()
         where TEntityType : class, IDataEntity
      {
         var entities = new List<TEntityType>();
         switch (Function)
         {
            case CmSpectrumFunction.Max:
            case CmSpectrumFunction.Min:
               var aggregatedFrequency_lineDataEntity = AggregatedFrequencyLineDataEntity as TEntityType;
               if (aggregatedFrequency_lineDataEntity != null)
                  entities.Add(aggregatedFrequency_lineDataEntity);
               var dominantBasketScalarDataEntity = DominantBasketScalarDataEntity as TEntityType;
               if (dominantBasketScalarDataEntity != null)
               {
                  entities.Add(dominantBasketScalarDataEntity);
               }
               break;
            case CmSpectrumFunction.Avg:
               var aggregatedScalar_dataEntity = AggregatedScalarDataEntity as TEntityType;
               if (aggregatedScalar_dataEntity != null)
               {
                  entities.Add(aggregatedScalar_dataEntity);
               }
               break;
            // An unhandled Function value is treated as an invalid state and is not ignored.
            default: throw new InvalidOperationException();
         }
         return entities;
      }
      /// <summary>
      /// Renews the node's own Id and all three entity Ids, whatever Function is; all three
      /// entities must be non-null.
      /// </summary>
      public override void RenewIds()
      {
         Id = Guid.NewGuid();

         AggregatedFrequencyLineDataEntity.RenewIds();
         DominantBasketScalarDataEntity.RenewIds();
         AggregatedScalarDataEntity.RenewIds();
      }

      /// <summary>
      /// Picks entities the same way GetEntities does, but skips null entities instead of testing
      /// their type.
      /// </summary>
      protected override void GetChildren(List<IConfigurationNode> children)
      {

         switch (Function)
         {
            case CmSpectrumFunction.Max:
            case CmSpectrumFunction.Min:
               AggregatedFrequencyLineDataEntity.DoIfNotNull(children.Add);
               DominantBasketScalarDataEntity.DoIfNotNull(children.Add);
               break;
            case CmSpectrumFunction.Avg:
               AggregatedScalarDataEntity.DoIfNotNull(children.Add);
               break;
            default: throw new InvalidOperationException();
         }
      }
      /// <summary>
      /// Runs the base copy first and then, only when the source is the same type, copies its own
      /// state.
      /// </summary>
      protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
      {
         base.CopyFrom(sourceNode, cloneManager);

         var sourceConfiguration = sourceNode as CmBandAggregationExtraction;
         if (sourceConfiguration != null)
         {
            IsDisabled = sourceConfiguration.IsDisabled;

            // Each entity is cloned through the shared clone manager, not shared by reference, and
            // the source must have all three entities set.
            AggregatedFrequencyLineDataEntity = (CmAggregatedFrequencyLineDataEntity)sourceConfiguration.AggregatedFrequencyLineDataEntity.Clone(cloneManager);
            AggregatedScalarDataEntity = (CmAggregatedScalarDataEntity)sourceConfiguration.AggregatedScalarDataEntity.Clone(cloneManager);
            DominantBasketScalarDataEntity = (CmDominantBasketScalarDataEntity)sourceConfiguration.DominantBasketScalarDataEntity.Clone(cloneManager);
            Function = sourceConfiguration.Function;
         }
      }

      /// <summary>
      /// A missing Band is reported at ActivationError level.
      /// </summary>
      protected override void ValidateNode(ValidationResultCollection results)
      {
         base.ValidateNode(results);
         this.ValidateProperty(e => e.Band, ValidationResultLevel.ActivationError, nameof(Band), Singleton<NotNullValidator<CmBandAggregationExtraction, CmBand>>.Instance, results);
      }

      /// <summary>
      /// Function and the three entities are declared with true, and Band with false. The
      /// definition extends the base ConfigurationNode definition.
      /// </summary>
      static CmBandAggregationExtraction()
      {
         const string elementName = "CmBandAggregationExtraction";

         IPropertyDefinition<CmBandAggregationExtraction>[] propertyDefinitions = new IPropertyDefinition<CmBandAggregationExtraction>[]
         {
            new ObjectDefinition<CmBandAggregationExtraction, CmSpectrumFunction>(nameof(Function), n => n.Function, (n,v) => n.Function = v, true),
            new ObjectDefinition<CmBandAggregationExtraction, CmBand>(nameof(Band), n => n.Band, (n,v) => n.Band = v,  false),
            new ObjectDefinition<CmBandAggregationExtraction, CmAggregatedFrequencyLineDataEntity>(nameof(AggregatedFrequencyLineDataEntity), n => n.AggregatedFrequencyLineDataEntity, (n,v) => n.AggregatedFrequencyLineDataEntity = v, true),
            new ObjectDefinition<CmBandAggregationExtraction, CmDominantBasketScalarDataEntity>(nameof(DominantBasketScalarDataEntity), n => n.DominantBasketScalarDataEntity, (n,v) => n.DominantBasketScalarDataEntity = v, true),
            new ObjectDefinition<CmBandAggregationExtraction, CmAggregatedScalarDataEntity>(nameof(AggregatedScalarDataEntity), n => n.AggregatedScalarDataEntity, (n,v) => n.AggregatedScalarDataEntity = v, true)
         };

         // The factory uses the Guid constructor, so loaded nodes get their entities only from
         // stored data.
         PersistanceDefinition = new PersistedElementDefinition<CmBandAggregationExtraction>(elementName, propertyDefinitions, id => new CmBandAggregationExtraction(id), ConfigurationNode.PersistanceDefinition);
      }
   }
}
