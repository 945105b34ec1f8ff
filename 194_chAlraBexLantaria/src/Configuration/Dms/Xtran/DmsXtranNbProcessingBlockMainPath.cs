/*
 * Configures the main path of an Xtran narrowband processing block: it owns a collection of
 * frequency-domain extractions plus one waveform and one spectrum data entity. It also acts as the
 * parent those children query for sampling, units, display limits, band limits and the owning
 * processing block. Most of those answers are forwarded from the processing block or from
 * inherited members. The class also covers the node's tree duties: adding children, removing
 * references, listing children, cloning, validation and persistence. Both constructors call
 * Initialize first, so Extractions is never null on a newly built node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
  public class DmsXtranNbProcessingBlockMainPath :
    DmsXtranNbProcessingBlockPath,
    IDmsXtranWaveformDataEntityParent,
    IDmsXtranSpectrumDataEntityParent,
    IDmsXtranFrequencyDomainExtractionParent
  {
    #region fields

    private PhysicalQuantity _integratedPhysicalQuantity;

    #endregion fields

    #region properties

    /// <summary>
    /// Identifies this node type to the configuration framework through the Dms node type provider.
    /// </summary>
    protected override ConfigurationNodeType NodeType
    {
      get { return DmsConfigurationNodeTypeProvider.DmsXtranNbProcessingBlockMainPath ; }
    }

    public DmsSamplingSettings Sampling
    {
      // Sampling is always constant-bandwidth; the rate is the processing block's bandwidth
      // converted to its reference unit, or 0 when the block or its bandwidth is null.
      get { return new DmsSamplingSettings( SamplingMode.ConstantBandwidth , ProcessingBlock?.Bandwidth?.ConvertToReference().Value ?? 0.0f ); }
    }

    public DmsXtranExtractionParentType ParentType
    {
      get { return DmsXtranExtractionParentType.MainPath; }
    }

    public override string Name
    {
      // The name always comes from the resources, and the empty setter discards any assigned
      // value, so renaming has no effect.
      get { return Properties.Resources.ProcessingBlockMainPath_Name ; }
      set { }
    }

    public override IElementDefinition ElementDefinition
    {
      // Returns the shared static persistence definition, so every instance reports the same
      // element definition.
      get { return PersistanceDefinition ; }
    }

    public ItemCollection<DmsXtranFrequencyDomainExtraction> Extractions
    {
      get { return GetValue<ItemCollection<DmsXtranFrequencyDomainExtraction>>(global::StringTable.Get(113910)); }
      set { SetValue(value , global::StringTable.Get(113870)); }
    }

    public bool IsFrequencyDomainProcessingDisabled
    {
      // Yields true only when this path is active and either the waveform exists and is active or
      // at least one extraction is active; an inactive path always yields false.
      get
      {
        if (IsActive)
        {
          return (Waveform != null && Waveform.IsActive) ||
                 Extractions.Count(e => e.IsActive) > 0;
        }

        return false;
      }
    }

    public int FftLineCount
    {
      get; set;
    }

    public DmsXtranWindowType FftWindowFunction
    {
      // The FFT window is fixed to rectangle and cannot be configured.
      get { return DmsXtranWindowType.Rectangle; }
    }

    public int FftSpectrumExponentialAverageNumber
    {
      get; set;
    }

    public int SpectrumIntegrationCount
    {
      get; set;
    }

    public PhysicalQuantity SpectrumIntegratedPhysicalQuantity
    {
      // If an integrated quantity is stored but its unit group no longer matches the
      // time-integrated group for SpectrumIntegrationCount, the getter returns that group's first
      // quantity instead. It returns null when the group is null or empty. When nothing is stored,
      // or the stored value still matches, the stored value (possibly null) is returned. The
      // stored field itself is never updated here.
      get
      {
        // Without an input channel there is no base quantity to integrate, so null is returned.
        if( ProcessingBlock?.InputChannel == null )
          return null;

        if( _integratedPhysicalQuantity != null &&
            !_integratedPhysicalQuantity.UnitsGroup.Equals(ProcessingBlock.InputChannel.PhysicalQuantity.GetTimeIntegratedUnitGroup( SpectrumIntegrationCount )) )
        {
          var unitGroup = ProcessingBlock.InputChannel.PhysicalQuantity.GetTimeIntegratedUnitGroup(SpectrumIntegrationCount);
          return unitGroup?.PhysicalQuantities.Count > 0 ? unitGroup.PhysicalQuantities[0] : null;
        }
        else
        {
          return _integratedPhysicalQuantity;
        }
      }
      set { _integratedPhysicalQuantity = value; }
    }

    public DmsXtranWaveformDataEntity Waveform
    {
      get { return GetValue<DmsXtranWaveformDataEntity>(global::StringTable.Get(113792)); }
      set { SetValue(value , global::StringTable.Get(113810)); }
    }

    public DmsXtranSpectrumDataEntity Spectrum
    {
      get { return GetValue<DmsXtranSpectrumDataEntity>(global::StringTable.Get(113779)); }
      set { SetValue(value , global::StringTable.Get(113704)); }
    }

    public int WaveformAverageNumber
    {
      get; set;
    }

    #endregion properties

    #region constructors

    public DmsXtranNbProcessingBlockMainPath()
    {
      // Initialize sets defaults before the data entities are created; this constructor creates a
      // fresh waveform and spectrum entity.
      Initialize();

      Waveform = new DmsXtranWaveformDataEntity { Name = global::StringTable.Get(113713)};
      Spectrum = new DmsXtranSpectrumDataEntity { Name = global::StringTable.Get(113669)};
    }

    /// <summary>
    /// Used by the persistence factory; waveform and spectrum are not created here and are left for
    /// the loaded properties to set.
    /// </summary>
    internal DmsXtranNbProcessingBlockMainPath( Guid id ) : base( id )
    {
      Initialize();
    }

    #endregion constructors

    #region methods

    public void GetEntities<TEntity>( Dictionary<Guid , TEntity> entities ) where TEntity : class, IDataEntity
    {
      // Extractions add their own entities first, then the waveform and spectrum are added when
      // they match TEntity. A null entity fails the type test and is skipped. Dictionary.Add
      // throws if an Id is already present.
      Extractions?.ForEach( e => e.GetEntities( entities ) );

      if( Waveform is TEntity waveform )
        entities.Add( Waveform.Id , waveform );
      if( Spectrum is TEntity spectrum )
        entities.Add( Spectrum.Id , spectrum );
    }

    public override bool AddChild( ConfigurationNode childObj )
    {
      // Extractions are the only child type handled here; any other node is passed to the base
      // class, which decides the result.
      if( childObj is DmsXtranFrequencyDomainExtraction extraction )
      {
        Extractions.Add( extraction );
        return true;
      }

      return base.AddChild( childObj );
    }

    public override void RemoveReference( ConfigurationNode objToRemove , List<ConfigurationNode> modifiedObjects )
    {
      // Drops the reference from the extraction collection before the base class handles its own
      // references, recording changed nodes in modifiedObjects.
      RemoveReference( Extractions , objToRemove , modifiedObjects );
      base.RemoveReference( objToRemove , modifiedObjects );
    }

    #region IDmsXtranWaveformDataEntityParent

    DmsXtranProcessingBlock IDmsXtranExtractionParent.ProcessingBlock
    {
      get { return ProcessingBlock; }
    }

    PhysicalQuantity IDmsXtranFrequencyDomainExtractionParent.PhysicalQuantity
    {
      get { return PhysicalQuantity; }
    }

    IPoint IDmsXtranWaveformDataEntityParent.Point
    {
      get { return Point; }
    }

    PhysicalQuantity IDmsXtranWaveformDataEntityParent.PhysicalQuantity
    {
      get { return PhysicalQuantity; }
    }

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.DefaultMaxFullDisplayValue
    {
      get { return DefaultMaxFullDisplayValue; }
    }

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.DefaultMinFullDisplayValue
    {
      get { return DefaultMinFullDisplayValue; }
    }

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.MinInclusiveBandLimit
    {
      // The lower band limit is a shared zero value with no unit.
      get {  return _minimumInclusiveValue; }
    }

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.MaxInclusiveBandLimit
    {
      // The upper band limit is the processing block's bandwidth.
      get { return ProcessingBlock.Bandwidth; }
    }

    IDmsRealTimeNetworkTachoChannel IDmsXtranFrequencyDomainExtractionParent.TachoInputChannel
    {
      get { return ProcessingBlock?.TachoInputChannel; }
    }

    SamplingMode IDmsXtranFrequencyDomainExtractionParent.SamplingMode
    {
      get { return SamplingMode.ConstantBandwidth; }
    }

    DmsSamplingSettings IDmsXtranWaveformDataEntityParent.Sampling
    {
      get { return Sampling; }
    }

    int IDmsXtranWaveformDataEntityParent.PointCount
    {
      // The waveform length is 2.56 samples per FFT line, rounded. For example, 400 lines give
      // 1024 points, and 6400 lines give 16384.
      get { return (int)System.Math.Round( FftLineCount * 2.56f ); }
    }

    PhysicalValue IDmsXtranWaveformDataEntityParent.DefaultMaxFullDisplayValue
    {
      get { return DefaultMaxFullDisplayValue; }
    }

    PhysicalValue IDmsXtranWaveformDataEntityParent.DefaultMinFullDisplayValue
    {
      get { return DefaultMinFullDisplayValue; }
    }

    T IDmsXtranWaveformDataEntityParent.GetProcessingBlock<T>()
    {
      return ProcessingBlock as T;
    }

    IDmsScalarDataEntity IDmsXtranWaveformDataEntityParent.GetSpeedReference()
    {
      return ProcessingBlock.SpeedReference;
    }

    #endregion IDmsXtranWaveformDataEntityParent

    #region IDmsXtranSpectrumDataEntityParent

    IPoint IDmsXtranSpectrumDataEntityParent.Point
    {
      get { return Point; }
    }

    PhysicalQuantity IDmsXtranSpectrumDataEntityParent.PhysicalQuantity
    {
      // Spectra use the integrated quantity when one resolves; otherwise they fall back to the
      // path's own physical quantity.
      get { return SpectrumIntegratedPhysicalQuantity ?? PhysicalQuantity; }
    }

    DmsSamplingSettings IDmsXtranSpectrumDataEntityParent.Sampling
    {
      get { return Sampling; }
    }

    int IDmsXtranSpectrumDataEntityParent.LineCount
    {
      // The spectrum line count is the FFT line count itself, unlike the waveform point count,
      // which scales it by 2.56.
      get { return FftLineCount; }
    }

    PhysicalValue IDmsXtranSpectrumDataEntityParent.DefaultMaxFullDisplayValue
    {
      get { return DefaultMaxFullDisplayValue; }
    }

    PhysicalValue IDmsXtranSpectrumDataEntityParent.DefaultMinFullDisplayValue
    {
      get { return DefaultMinFullDisplayValue; }
    }

    DmsXtranWindowType IDmsXtranSpectrumDataEntityParent.WindowType
    {
      get { return FftWindowFunction; }
    }

    T IDmsXtranSpectrumDataEntityParent.GetProcessingBlock<T>()
    {
      return ProcessingBlock as T;
    }

    IDmsScalarDataEntity IDmsXtranSpectrumDataEntityParent.GetSpeedReference()
    {
      return ProcessingBlock.SpeedReference;
    }

    #endregion IDmsXtranSpectrumDataEntityParent

    #region other

    protected override void CopyFrom( ConfigurationNode sourceNode , ConfigCloneManager cloneManager )
    {
      // Base state is copied first, then this class's settings. The stored integrated quantity is
      // copied from the field, not through the getter, so no unit-group substitution happens on
      // copy.
      base.CopyFrom( sourceNode , cloneManager );

      if( sourceNode is DmsXtranNbProcessingBlockMainPath source )
      {
        IsDisabled = source.IsDisabled;
        FftLineCount = source.FftLineCount;
        FftSpectrumExponentialAverageNumber = source.FftSpectrumExponentialAverageNumber;
        _integratedPhysicalQuantity = source._integratedPhysicalQuantity;
        SpectrumIntegrationCount = source.SpectrumIntegrationCount;
        WaveformAverageNumber = source.WaveformAverageNumber;
        // Each source extraction is cloned through the clone manager and appended, so the copy is
        // built from clones rather than from the source's own instances.
        foreach( var extraction in source.Extractions )
        {
          Extractions.Add( cloneManager.GetClone<DmsXtranFrequencyDomainExtraction>( extraction ) );
        }

        // A null source entity stays null in the copy instead of being replaced by a new default
        // entity.
        Waveform = source.Waveform != null ? cloneManager.GetClone<DmsXtranWaveformDataEntity>( source.Waveform ) : null;

        Spectrum = source.Spectrum != null ? cloneManager.GetClone<DmsXtranSpectrumDataEntity>( source.Spectrum ) : null;
      }
    }

    protected override void GetChildren( List<IConfigurationNode> children )
    {
      // Lists extractions first, then waveform and spectrum, skipping whichever is null.
      Extractions?.ForEach( children.Add );
      Waveform.DoIfNotNull( children.Add );
      Spectrum.DoIfNotNull( children.Add );
    }

    protected override void GetChildren( List<IConfigurationNode> children , ConfigurationView view )
    {
      Extractions.DoIfNotNull( children.AddRange );

      // In view-specific listings, waveform and spectrum are hidden when the processing block's
      // module is an Xstat module; extractions are always listed.
      if( !(ProcessingBlock.Module is DmsXstatModule) )
      {
        Waveform.DoIfNotNull( children.Add );
        Spectrum.DoIfNotNull( children.Add );
      }
    }

    protected override void ValidateNode( ValidationResultCollection results )
    {
      base.ValidateNode( results );

      // Counts only active extractions, checked with the Greater operator against 11, and reports
      // at warning level.
      this.ValidateProperty( p => p.Extractions , ValidationResultLevel.Warning , global::StringTable.Get(113673) ,
                            new CountValidator<DmsXtranNbProcessingBlockMainPath , DmsXtranFrequencyDomainExtraction>( ComparisonOperator.Greater , 11 , e => e.IsActive ) , results );

      // The line count must be one of PossibleFftLineCount; any other value only produces a
      // warning.
      this.ValidateProperty( p => p.FftLineCount , ValidationResultLevel.Warning , global::StringTable.Get(114134) ,
                            new EnumerationValidator<DmsXtranNbProcessingBlockMainPath , int>( PossibleFftLineCount ) , results );

      // The exponential average count is checked against the range 1 to 100 with both bound flags
      // set.
      this.ValidateProperty( p => p.FftSpectrumExponentialAverageNumber , ValidationResultLevel.Warning , global::StringTable.Get(113647) ,
                            new RangeValidator<DmsXtranNbProcessingBlockMainPath , int>( 1 , true , 100 , true ) , results );

      // A missing waveform or spectrum is reported at ActivationError level, unlike the other
      // checks, which are warnings.
      this.ValidateProperty( p => p.Waveform , ValidationResultLevel.ActivationError , global::StringTable.Get(113584) ,
                            NotNullValidator<DmsXtranNbProcessingBlockMainPath , DmsXtranWaveformDataEntity>.Instance , results );

      this.ValidateProperty( p => p.Spectrum , ValidationResultLevel.ActivationError , global::StringTable.Get(113510) ,
                            NotNullValidator<DmsXtranNbProcessingBlockMainPath , DmsXtranSpectrumDataEntity>.Instance , results );

      this.ValidateProperty( p => p.WaveformAverageNumber , ValidationResultLevel.Warning , global::StringTable.Get(113519) ,
                            new RangeValidator<DmsXtranNbProcessingBlockMainPath , int>( 1 , true , 100 , true ) , results );

      // Warns when the integrated quantity resolves to null, which includes the case of no input
      // channel.
      this.ValidateProperty( p => p.SpectrumIntegratedPhysicalQuantity , ValidationResultLevel.Warning , global::StringTable.Get(113529) ,
                            NotNullValidator<DmsXtranNbProcessingBlockMainPath , PhysicalQuantity>.Instance , results );
    }

    private void Initialize()
    {
      // Defaults are an empty extraction list, averaging counts of 1, and the first allowed line
      // count, 100.
      Extractions = new ItemCollection<DmsXtranFrequencyDomainExtraction>();
      WaveformAverageNumber = 1;
      FftLineCount = PossibleFftLineCount[0];
      FftSpectrumExponentialAverageNumber = 1;
    }

    #endregion other

    #endregion methods

    #region static

    /// <summary>
    /// Shared zero value with no unit, returned as the lower band limit to every extraction.
    /// </summary>
    private static readonly PhysicalValue _minimumInclusiveValue = new PhysicalValue( 0 , SystemUnitsProvider.Units.NoUnit );

    /// <summary>
    /// Allowed FFT line counts, doubling from 100 to 6400; validation checks against this list, and
    /// Initialize takes index 0 as the default.
    /// </summary>
    public static readonly int[] PossibleFftLineCount = new int[]
    {
      100 ,
      200 ,
      400 ,
      800 ,
      1600 ,
      3200 ,
      6400
    };

    /// <summary>
    /// Describes the persisted properties. Extractions are loaded through add and remove delegates
    /// on the collection, and the other properties through getter and setter pairs. New nodes are
    /// built with the Guid constructor, and the base path definition is passed along for inherited
    /// properties.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranNbProcessingBlockMainPath> PersistanceDefinition =
      new PersistedElementDefinition<DmsXtranNbProcessingBlockMainPath>(nameof(DmsXtranNbProcessingBlockMainPath), new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<DmsXtranNbProcessingBlockMainPath>[]
        {
          new CollectionDefinition<DmsXtranNbProcessingBlockMainPath, DmsXtranFrequencyDomainExtraction>(global::StringTable.Get(7552), n => n.Extractions, ( n , v ) => n.Extractions.Add( v ), ( n , v ) => n.Extractions.Remove( v )),
          new ObjectDefinition<DmsXtranNbProcessingBlockMainPath, int>(global::StringTable.Get(7664), processingBlock => processingBlock.FftLineCount, ( processingBlock , fftLineCount ) => processingBlock.FftLineCount = fftLineCount),
          new ObjectDefinition<DmsXtranNbProcessingBlockMainPath, int>(global::StringTable.Get(7719), processingBlock => processingBlock.FftSpectrumExponentialAverageNumber, ( processingBlock , fftSpectrumExponentialAverageNumber ) => processingBlock.FftSpectrumExponentialAverageNumber = fftSpectrumExponentialAverageNumber),
          new ObjectDefinition<DmsXtranNbProcessingBlockMainPath, int>(global::StringTable.Get(7630), processingBlock => processingBlock.SpectrumIntegrationCount, ( processingBlock , spectrumIntegrationCount ) => processingBlock.SpectrumIntegrationCount = spectrumIntegrationCount),
          new ObjectDefinition<DmsXtranNbProcessingBlockMainPath, PhysicalQuantity>(global::StringTable.Get(7541), n => n.SpectrumIntegratedPhysicalQuantity, ( n , v ) => n.SpectrumIntegratedPhysicalQuantity = v),
          new ObjectDefinition<DmsXtranNbProcessingBlockMainPath, DmsXtranWaveformDataEntity>(global::StringTable.Get(7501), processingBlock => processingBlock.Waveform, ( processingBlock , waveform ) => processingBlock.Waveform = waveform),
          new ObjectDefinition<DmsXtranNbProcessingBlockMainPath, DmsXtranSpectrumDataEntity>(global::StringTable.Get(7458), processingBlock => processingBlock.Spectrum, ( processingBlock , spectrum ) => processingBlock.Spectrum = spectrum),
          new ObjectDefinition<DmsXtranNbProcessingBlockMainPath, int>(global::StringTable.Get(7428), processingBlock => processingBlock.WaveformAverageNumber, ( processingBlock , waveformAverageNumber ) => processingBlock.WaveformAverageNumber = waveformAverageNumber)
        }, id => new DmsXtranNbProcessingBlockMainPath( id ), DmsXtranNbProcessingBlockPath.PersistanceDefinition);

    #endregion static
  }
}
