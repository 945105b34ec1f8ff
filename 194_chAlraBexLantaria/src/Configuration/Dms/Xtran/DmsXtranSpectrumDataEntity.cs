using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
       /// <summary>
       /// Class  describing Xtran Spectrum dataEntity
       /// </summary>
       public class DmsXtranSpectrumDataEntity: DmsXtranDataEntity, IDmsSpectrumDataEntity
       {
              /// <summary>
              /// PersistanceDefinition static object. This object is used when the object is serialized with SystemConfigurationSerializer.
              /// </summary>
              public static readonly PersistedElementDefinition<DmsXtranSpectrumDataEntity> PersistanceDefinition = new PersistedElementDefinition<DmsXtranSpectrumDataEntity>(StringTable.Get(101062), new IPropertyDefinition<DmsXtranSpectrumDataEntity>[0], id => new DmsXtranSpectrumDataEntity(id), DmsXtranDataEntity.PersistanceDefinition);
/// <summary>
/// Get Node Type
/// </summary>
protected override ConfigurationNodeType NodeType
{
get { return DmsConfigurationNodeTypeProvider.DmsXtranSpectrumDataEntity; }
}
              /// <summary>
              /// Spectrum parent, here it is the IDmsSpectrumParent
              /// </summary>
              [DependsOnProperty(nameof(Parent))]
              public IDmsXtranSpectrumDataEntityParent SpectrumParent
              {
                     // Every spectrum-specific value below is delegated to this parent, which is
                     // looked up by key rather than held in a field. Most getters use the
                     // null-conditional operator and return null while no parent is attached.
                     get { return GetValue<IDmsXtranSpectrumDataEntityParent>(StringTable.Get(101119)); }
              }
/// <summary>
/// Boolean Entities to memory segmentation assignment
/// </summary>
public override IEnumerable<IBooleanEntity> BooleanEntities
{
// The spectrum contributes no boolean entities, so GetBooleanEntities always adds nothing to the
// caller's list.
get { return Enumerable.Empty<IBooleanEntity>(); }
}
/// <summary>
/// LineCount property
/// </summary>
              public int LineCount
              {
                     // This getter has no null check, so it throws NullReferenceException when no
                     // parent is attached, unlike the neighbouring properties.
                     get { return SpectrumParent.LineCount; }
              }

              /// <summary>
              /// Determine if it's the full spectrum.
              /// </summary>
              public bool IsFullSpectrum
              {
                     // An Xtran spectrum always reports itself as not full, whatever its parent's
                     // settings are.
                     get { return false; }
              }

              /// <summary>
              /// Gets the default maximum full display value.
              /// </summary>
              public PhysicalValue DefaultMaxFullDisplayValue
              {
                     get { return SpectrumParent?.DefaultMaxFullDisplayValue; }
              }

              /// <summary>
              /// Gets the default minimum full display value.
              /// </summary>
              public PhysicalValue DefaultMinFullDisplayValue
              {
                     get
                     {
                            // Without a physical quantity there is no unit to attach to the zero,
                            // so null is returned instead of a unitless value.
                            if (PhysicalQuantity == null)
                            {
                                   return null;
                            }

                            // The lower display bound is always zero in the quantity's default
                            // unit, for example 0 in the default unit of velocity.
                            return new PhysicalValue(0, PhysicalQuantity.DefaultUnit);
                     }
              }

              /// <summary>
              /// Gets the maximum full display value.
              /// </summary>
              public PhysicalValue MaxFullDisplayValue
              {
                     // No user override is stored here, so the effective range always equals the
                     // default range.
                     get { return DefaultMaxFullDisplayValue; }
              }

              /// <summary>
              /// Gets the minimum full display value.
              /// </summary>
              public PhysicalValue MinFullDisplayValue
              {
                     get { return DefaultMinFullDisplayValue; }
              }

              /// <summary>
              /// Gets the maximum full display value for frequency.
              /// </summary>
              public PhysicalValue FrequencyMaxFullDisplayValue
              {
                     // The upper frequency bound is the sampling bandwidth, so a 1000 Hz bandwidth
                     // gives a 0 to 1000 Hz axis.
                     get { return SpectrumParent?.Sampling.BandwidthPhysicalValue; }
              }

              /// <summary>
              /// Gets the minimum full display value for frequency.
              /// </summary>
              public PhysicalValue FrequencyMinFullDisplayValue
              {
                     get
                     {
                            if (SpectrumParent != null)
                            {
                                   // The zero's unit must match the sampling mode, Hertz for
                                   // Frequency and Orders for Order, so the frequency axis stays
                                   // consistent with FrequencyMaxFullDisplayValue.
                                   switch (SpectrumParent.Sampling.Mode)
                                   {
                                          case SamplingMode.FixedFrequency:
                                                 return new PhysicalValue(0, SystemUnitsProvider.Units.Hertz);
                                          case SamplingMode.OrderTracked:
                                                 return new PhysicalValue(0, SystemUnitsProvider.Units.Orders);
                                          default:
                                                 // Any sampling mode other than Frequency or Order
                                                 // throws rather than producing an axis with a
                                                 // guessed unit.
                                                 throw new NotSupportedException();
                                   }
                            }

                            return null;
                     }
              }

              /// <summary>
              /// Gets the sampling settings of the dataEntity.
              /// </summary>
              public DmsSamplingSettings Sampling
              {
                     get { return SpectrumParent?.Sampling; }
              }

              /// <summary>
              /// Gets the sampling settings of the dataEntity.
              /// </summary>
              ISamplingSettings IDynamicDataEntity.Sampling
              {
                     // The explicit interface implementation exposes the same DmsSamplingSettings
                     // as the typed Sampling property.
                     get { return Sampling; }
              }
              /// <summary>
              /// Gets DataType of the dataEntity.
              /// </summary>
              public override DataType DataType
              {
                     get { return DataType.Spectrum; }
              }

              /// <summary>
              /// Returns the physical quantity of the underlying measured data.
              /// </summary>
              public override PhysicalQuantity PhysicalQuantity
              {
                     get
                     {
                            return SpectrumParent?.PhysicalQuantity;
                     }
              }

              /// <summary>
              /// Returns rectifier used for the measured data.
              /// </summary>
              public override Rectifier MeasuredDataRectifier
              {
                     get
                     {
                            // Measured spectrum values are always treated as band RMS scaled to
                            // peak, independent of the parent.
                            return SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak;
                     }
              }

              /// <summary>
              /// Definition of the object used when the object is serialized with SystemConfigurationSerializer.
              /// </summary>
              public override IElementDefinition ElementDefinition
              {
                     get { return PersistanceDefinition; }
              }
              /// <summary>
              /// Gets  Point of the dataEntity.
              /// </summary>
              public override IPoint Point
              {
                     get { return SpectrumParent?.Point; }
              }

              /// <summary>
              /// Rectifier used for phase measured value.
              /// </summary>
              public Rectifier PhasePreferredRectifier
              {
                     // The preferred phase rectifier (cos lag, all positive) is used for display
                     // limits, while the data itself is delivered with PhaseMeasuredDataRectifier
                     // (cos lead, negative and positive). Consumers must convert between the two
                     // conventions.
                     get { return SystemRectifierProvider.Phase.PhaseCosLagAllPositive; }
              }

              /// <summary>
              /// Rectifier used for measured data
              /// </summary>
              public Rectifier PhaseMeasuredDataRectifier
              {
                     get { return SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive; }
              }

              /// <summary>
              /// Defines if DataEntity has phase
              /// </summary>
              public bool HasPhase
              {
                     get { return true; }
              }

              /// <summary>
              /// Gets a display string with a description of the spectrum, i.e. the settings of the underlying window function.
              /// </summary>
              public string WindowTypeInfo
              {
                     get
                     {
                            var spectrumDataEntity = SpectrumParent;
                            // The parent is read once into a local so that the null check and the
                            // call both use the same instance.
                            return spectrumDataEntity == null
                                   ? null
                                   : spectrumDataEntity.WindowType.ToLocalizedString();
                     }
              }

              /// <summary>
              /// Gets the maximum full display value for phase.
              /// </summary>
              public PhysicalValue PhaseMaxFullDisplayValue
              {
                     // Phase display limits come from the range of the preferred rectifier,
                     // converted to the default phase unit so that maximum and minimum share one
                     // unit.
                     get { return SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit); }
              }

              /// <summary>
              /// Gets the minimum full display value for phase.
              /// </summary>
              public PhysicalValue PhaseMinFullDisplayValue
              {
                     get { return SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit); }
              }

              /// <summary>
              /// Constructor
              /// </summary>
              public DmsXtranSpectrumDataEntity()
              {
              }


              /// <summary>
              /// Constructor that creates an entity with specific id.
              /// </summary>
              /// <param name="id">Id to set.</param>
              public DmsXtranSpectrumDataEntity(Guid id) : base(id) { }

              /// <summary>
              /// Order sampling maps to TrackedFrequency rather than Frequency. Any other mode
              /// throws NotSupportedException, matching FrequencyMinFullDisplayValue.
              /// </summary>
              PhysicalQuantity ISpectrumDataEntity.GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
              {
                     switch (samplingMode)
                     {
                            case SamplingMode.FixedFrequency:
                                   return SystemUnitsProvider.PhysicalQuantities.Frequency;
                            case SamplingMode.OrderTracked:
                                   return SystemUnitsProvider.PhysicalQuantities.TrackedFrequency;
                            default:
                                   throw new NotSupportedException();
                     }
              }

              /// <summary>
              /// Adds all configured boolean entities of type TBooleanEntity to the list.
              /// </summary>
              /// <typeparam name="TBooleanEntity">The type of IBooleanEntity to return all instances of</typeparam>
              /// <param name="list">The list to add the boolean entities to.</param>
              /// <param name="filter">An optional filter. Only boolean entities who match the filter are added to the list. May be null.</param>
              public override void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter)
              {
                     // A null filter accepts every entity of the requested type.
                     list.AddRange(BooleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));
              }

              /// <summary>
              /// Gets processing block
              /// </summary>
              /// <typeparam name="T">Desired type of processing block</typeparam>
              /// <returns>Processing block</returns>
              protected override T GetProcessingBlock<T>()
              {
                     // Processing blocks belong to the parent. Without a parent the default of T
                     // is returned, which is null for reference types.
                     return SpectrumParent == null ? default(T) : SpectrumParent.GetProcessingBlock<T>();
              }

              /// <summary>
              /// Returns the scalar dataEntity which is displayed as the speed reference.
              /// If not speed ratio is used for display, the method shall return null or throw a NotSupportedException.
              /// </summary>
              protected override IScalarDataEntity GetSpeedReference()
              {
                     return SpectrumParent?.GetSpeedReference();
              }

              /// <summary>
              /// Adds all parent objects to the input list.
              /// </summary>
              /// <param name="parents">The list to add the parent objects to.</param>
              protected override void GetParents(List<IConfigurationNode> parents)
              {
                     // The parent is added only if it exists, so the list stays unchanged for a
                     // detached entity.
                     SpectrumParent.DoIfNotNull(parents.Add);
              }

              protected override void FillMetaData(MetaDataCollection collection)
              {
                     // The base metadata is added first, and the spectrum-specific entries are
                     // appended after it.
                     base.FillMetaData(collection);
                     collection.Add(DmsMetaData.SamplingMode);
                     collection.Add(DmsMetaData.Bandwidth);
                     collection.Add(DmsMetaData.SpectrumResolution);
                     collection.Add(DmsMetaData.WindowType);
              }
       }
}
