/*
 * Configures a peak-hold stage that works on a single input spectrum. Line count, full-spectrum
 * flag, display ranges, rectifier, physical quantity, speed reference, window info and frequency
 * quantity are all read from PeakHoldInputSpectrum. With no input they fall back to 0, false or
 * null. The peak-hold output entities live in one collection, which is both the node's child list
 * and the source for GetEntities. On copy, the input is shared by reference while the outputs are
 * cloned through the clone manager.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
   public class CmPeakHoldProcessing : CmProcessing
   {
      /// <summary>
      /// Kept as a field so RemoveReference can clear it by ref.
      /// </summary>
      private ISpectrumDataEntity _peakHoldInputSpectrum;

      public static readonly PersistedElementDefinition<CmPeakHoldProcessing> PersistanceDefinition;


      protected override ConfigurationNodeType NodeType
      {
         get
         {
            return CmConfigurationNodeTypeProvider.PeakHoldProcessing;
         }
      }

      /// <summary>
      /// With no input the line count is 0, not null.
      /// </summary>
      internal override int LineCount
      {
         get
         {
            return _peakHoldInputSpectrum?.LineCount ?? 0;
         }
      }
      /// <summary>
      /// With no input the spectrum is reported as not full.
      /// </summary>
      internal override bool IsFullSpectrum
      {
         get
         {
            return _peakHoldInputSpectrum != null && _peakHoldInputSpectrum.IsFullSpectrum;
         }
      }
      /// <summary>
      /// This and the following read-through properties return null when no input spectrum is set.
      /// </summary>
      internal override PhysicalValue MaxFullDisplayValue
      {
         get
         {
            return _peakHoldInputSpectrum?.MaxFullDisplayValue;
         }
      }
      internal override PhysicalValue MinFullDisplayValue
      {
         get
         {
            return _peakHoldInputSpectrum?.MinFullDisplayValue;
         }
      }
      internal override PhysicalValue FrequencyMaxFullDisplayValue
      {
         get
         {
            return _peakHoldInputSpectrum?.FrequencyMaxFullDisplayValue;
         }
      }
      internal override PhysicalValue FrequencyMinFullDisplayValue
      {
         get
         {
            return _peakHoldInputSpectrum?.FrequencyMinFullDisplayValue;
         }
      }
      internal override Rectifier MeasuredDataRectifier
      {
         get
         {
            return _peakHoldInputSpectrum?.MeasuredDataRectifier;
         }
      }
      internal override PhysicalQuantity PhysicalQuantity
      {
         get
         {
            return _peakHoldInputSpectrum?.PhysicalQuantity;
         }
      }
      internal override IScalarDataEntity SpeedReference
      {
         get
         {
            return _peakHoldInputSpectrum?.SpeedReference;
         }
      }
      internal override string WindowTypeInfo
      {
         get
         {
            return _peakHoldInputSpectrum?.WindowTypeInfo;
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
      /// Stored through SetValue; both constructors give it an empty collection.
      /// </summary>
      public ItemCollection<CmPeakHoldSpectrumDataEntity> PeakHoldSpectrumDataEntities
      {
         get { return GetValue<ItemCollection<CmPeakHoldSpectrumDataEntity>>(nameof(PeakHoldSpectrumDataEntities)); }
         set { SetValue(value, nameof(PeakHoldSpectrumDataEntities)); }
      }
      public ISpectrumDataEntity PeakHoldInputSpectrum
      {
         get { return _peakHoldInputSpectrum; }
         set { _peakHoldInputSpectrum = value; }
      }

      /// <summary>
      /// The collection must exist before loading, because the persistence definition adds loaded
      /// entries by calling Add on it.
      /// </summary>
      public CmPeakHoldProcessing() : base()
      {
         PeakHoldSpectrumDataEntities = new ItemCollection<CmPeakHoldSpectrumDataEntity>();
      }
      public CmPeakHoldProcessing(Guid id) : base(id)
      {
         PeakHoldSpectrumDataEntities = new ItemCollection<CmPeakHoldSpectrumDataEntity>();
      }
      /// <summary>
      /// Clears the input reference and removes matching entries from the collection before the
      /// base cleanup.
      /// </summary>
      public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
      {
         base.RemoveReference(ref _peakHoldInputSpectrum, objToRemove, modifiedObjects);
         base.RemoveReference(PeakHoldSpectrumDataEntities, objToRemove, modifiedObjects);
         base.RemoveReference(objToRemove, modifiedObjects);
      }
      /// <summary>
      /// OfType is deferred, so the result reflects the collection when it is enumerated and skips
      /// entries that are not TEntityType.
      /// </summary>
      public override IEnumerable<TEntityType> GetEntities<TEntityType>()
      {
         return PeakHoldSpectrumDataEntities.OfType<TEntityType>();
      }
      /// <summary>
      /// Null when no input spectrum is set.
      /// </summary>
      internal override PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
      {
         return _peakHoldInputSpectrum?.GetFrequencyPhysicalQuantity(samplingMode);
      }

      /// <summary>
      /// Every entry in the collection is a child, including disabled ones.
      /// </summary>
      protected override void GetChildren(List<IConfigurationNode> children)
      {
         children.AddRange(PeakHoldSpectrumDataEntities);
      }
      /// <summary>
      /// The base copy runs first; the rest applies only when the source is a CmPeakHoldProcessing.
      /// </summary>
      protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
      {
         base.CopyFrom(sourceNode, cloneManager);

         var sourceCmPeakHoldProcessing = sourceNode as CmPeakHoldProcessing;
         if (sourceCmPeakHoldProcessing != null)
         {
            // The input spectrum is shared with the source, not cloned.
            this.PeakHoldInputSpectrum = sourceCmPeakHoldProcessing.PeakHoldInputSpectrum;
            foreach (var peakHoldSpectrumFct in sourceCmPeakHoldProcessing.PeakHoldSpectrumDataEntities)
            {
               // Clones are appended, so any entries already in this node's collection stay ahead
               // of them.
               PeakHoldSpectrumDataEntities.Add(cloneManager.GetClone(peakHoldSpectrumFct));
            }
         }
      }
      /// <summary>
      /// A missing input is an ActivationError; the entry count is checked at Warning level against
      /// zero, using the IsNotLocalyDisabled filter.
      /// </summary>
      protected override void ValidateNode(ValidationResultCollection results)
      {
         base.ValidateNode(results);
         this.ValidateProperty(e => e.PeakHoldInputSpectrum, ValidationResultLevel.ActivationError, nameof(PeakHoldInputSpectrum), Singleton<NotNullValidator<CmPeakHoldProcessing, ISpectrumDataEntity>>.Instance, results);
         this.ValidateProperty(f => f.PeakHoldSpectrumDataEntities, ValidationResultLevel.Warning, nameof(PeakHoldSpectrumDataEntities), new CountValidator<CmPeakHoldProcessing, CmPeakHoldSpectrumDataEntity>(ComparisonOperator.GreaterOrEquals, 0, CountValidator<ISpectrumDataEntity>.IsNotLocalyDisabled), results);
      }

      /// <summary>
      /// The collection definition loads entries through Add and removes them through Remove. The
      /// input is declared with false, and the definition extends CmProcessing's.
      /// </summary>
      static CmPeakHoldProcessing()
      {
         const string elementName = "CmPeakHoldProcessing";

         IPropertyDefinition<CmPeakHoldProcessing>[] propertyDefinitions = new IPropertyDefinition<CmPeakHoldProcessing>[]
         {
            new CollectionDefinition<CmPeakHoldProcessing, CmPeakHoldSpectrumDataEntity>(nameof(PeakHoldSpectrumDataEntities), n => n.PeakHoldSpectrumDataEntities, (n, v) => n.PeakHoldSpectrumDataEntities.Add(v), (n, v) => n.PeakHoldSpectrumDataEntities.Remove(v), true),
            new ObjectDefinition<CmPeakHoldProcessing, ISpectrumDataEntity>(nameof(PeakHoldInputSpectrum), conf => conf.PeakHoldInputSpectrum, (conf,o) => conf.PeakHoldInputSpectrum = o, false)
         };

         PersistanceDefinition = new PersistedElementDefinition<CmPeakHoldProcessing>(elementName, propertyDefinitions, id => new CmPeakHoldProcessing(id), CmProcessing.PersistanceDefinition);
      }
   }
}
