/*
 * Defines an orbit data entity whose X and Y data come from the two source waveforms of its parent
 * dual-shaft-relative processing block. Nearly every value is worked out on each read from that
 * parent: sampling, point count, display limits, sensor orientations and physical quantity prefer
 * the X side, and some fall back to Y. Most of these give null when the parent is missing or is
 * not a DmsXtranDualShaftRelativeProcessingBlock. Linking, parent lookup and metadata extend the
 * base behaviour with the two waveforms and the parent block.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
  public class DmsXtranOrbitDataEntity : DmsXtranDataEntity, IDmsXtranDualShaftRelativeDataEntity, IDmsUnfilteredOrbitDataEntity
  {
    /// <summary>
    /// Adds no properties of its own, creates instances through the Guid constructor and inherits
    /// the base persistence definition.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranOrbitDataEntity> PersistanceDefinition =
      new PersistedElementDefinition<DmsXtranOrbitDataEntity>("Dms_Xtran_Orbit", new IPropertyDefinition<DmsXtranOrbitDataEntity>[0], id => new DmsXtranOrbitDataEntity(id), DmsXtranDataEntity.PersistanceDefinition, null);

    protected override ConfigurationNodeType NodeType =>
      DmsConfigurationNodeTypeProvider.DmsXtranOrbitDataEntity;

    public override global::ch.AlraBex.Lantaria.Common.Configuration.DataType DataType =>
      global::ch.AlraBex.Lantaria.Common.Configuration.DataType.Orbit;

    public DmsXtranDualShaftRelativeProcessingBlock DualShaftRelativeProcessingBlock =>
      Parent as DmsXtranDualShaftRelativeProcessingBlock;

    /// <summary>
    /// Activation depends on the disabled flag, the parent and both source waveforms, so a missing
    /// waveform affects the result.
    /// </summary>
    public override ActivationState ActivationState =>
      ConfigurationNode.DetermineActivationState(IsDisabled, Parent, XWaveform, YWaveform);

    /// <summary>
    /// Null whenever Parent is not the dual-shaft-relative block type, because the cast uses as.
    /// </summary>
    public override IPoint Point => DualShaftRelativeProcessingBlock;

    public override PhysicalQuantity PhysicalQuantity
    {
      get
      {
        if (DualShaftRelativeProcessingBlock == null)
          return null;
        // The X channel is preferred; the Y channel is used only when the X block is missing or
        // its channel is not a DmsXtranDynamicInputChannel.
        DmsXtranDynamicInputChannel inputChannel = (DualShaftRelativeProcessingBlock.XProcessingBlock?.InputChannel as DmsXtranDynamicInputChannel) ?? (DualShaftRelativeProcessingBlock.YProcessingBlock?.InputChannel as DmsXtranDynamicInputChannel);
        return inputChannel?.PhysicalQuantity;
      }
    }

    public override global::ch.AlraBex.Lantaria.Rectifier MeasuredDataRectifier => null;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Exposes the DMS-specific Sampling through the generic interface without a second
    /// implementation.
    /// </summary>
    global::ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings IDynamicDataEntity.Sampling =>
       Sampling;

    public DmsSamplingSettings Sampling
    {
      get
      {
        if (DualShaftRelativeProcessingBlock == null)
          return null;
        // X sampling is preferred and Y is used only when X has none; the result is null when
        // neither has sampling or there is no block.
        if (XWaveform?.Sampling != null)
          return XWaveform.Sampling;
        return YWaveform?.Sampling != null ? YWaveform.Sampling : null;
      }
    }

    public IDmsWaveformDataEntity XWaveform => DualShaftRelativeProcessingBlock?.XSourceWaveformDataEntity;

    public IDmsWaveformDataEntity YWaveform => DualShaftRelativeProcessingBlock?.YSourceWaveformDataEntity;

    IWaveformDataEntity IUnfilteredOrbitDataEntity.XWaveform => XWaveform;
    IWaveformDataEntity IUnfilteredOrbitDataEntity.YWaveform => YWaveform;

    IDataEntity IDualChannelDataEntity.XDataEntity => XWaveform;
    IDataEntity IDualChannelDataEntity.YDataEntity => YWaveform;

    public override TimeSpan QuickestUpdateRate
    {
      get
      {
        // Keeps the shortest span among the base rate and the present waveforms; with a base of 1
        // s, X at 200 ms and Y at 500 ms the result is 200 ms.
        TimeSpan timeSpan1 = base.QuickestUpdateRate;
        if (XWaveform != null && XWaveform.QuickestUpdateRate.CompareTo(timeSpan1) < 0)
          timeSpan1 = XWaveform.QuickestUpdateRate;
        if (YWaveform != null && YWaveform.QuickestUpdateRate.CompareTo(timeSpan1) < 0)
          timeSpan1 = YWaveform.QuickestUpdateRate;
        return timeSpan1;
      }
    }

    /// <summary>
    /// Only the X waveform is counted, so the result is 0 when X is missing even if Y exists.
    /// </summary>
    public int PointCount => ((IWaveformDataEntity) XWaveform)?.PointCount ?? 0;

    /// <summary>
    /// A null limit raises an activation error during validation; because each limit is read from a
    /// waveform, a missing waveform shows up here.
    /// </summary>
    [NotNullValidation(ValidationResultLevel.ActivationError)]
    public PhysicalValue XMaxFullDisplayValue => ((IWaveformDataEntity) XWaveform)?.MaxFullDisplayValue;

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    public PhysicalValue XMinFullDisplayValue => ((IWaveformDataEntity) XWaveform)?.MinFullDisplayValue;

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    public PhysicalValue YMaxFullDisplayValue => ((IWaveformDataEntity) YWaveform)?.MaxFullDisplayValue;

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    public PhysicalValue YMinFullDisplayValue => ((IWaveformDataEntity) YWaveform)?.MinFullDisplayValue;

    public PhysicalValue XDefaultMaxFullDisplayValue => ((IWaveformDataEntity) XWaveform)?.DefaultMaxFullDisplayValue;

    public PhysicalValue XDefaultMinFullDisplayValue => ((IWaveformDataEntity) XWaveform)?.DefaultMinFullDisplayValue;

    public PhysicalValue YDefaultMaxFullDisplayValue => ((IWaveformDataEntity) YWaveform)?.DefaultMaxFullDisplayValue;

    public PhysicalValue YDefaultMinFullDisplayValue => ((IWaveformDataEntity) YWaveform)?.DefaultMinFullDisplayValue;

    /// <summary>
    /// The processing block and its InputChannel are null-checked here; when either is missing the
    /// orientation is null.
    /// </summary>
    public AngleValue XSensorOrientation => DualShaftRelativeProcessingBlock?.XProcessingBlock?.InputChannel?.SensorOrientation;

    /// <summary>
    /// Mirrors the X orientation: any missing link in the chain gives null.
    /// </summary>
    public AngleValue YSensorOrientation => DualShaftRelativeProcessingBlock?.YProcessingBlock?.InputChannel?.SensorOrientation;

    public override IEnumerable<ILantariaEntity> SourceEntities
    {
      // Always returns two entries, X then Y, and an entry is null when its waveform is missing.
      get { return new ILantariaEntity[2]
        {
           XWaveform,
           YWaveform
        }; }
    }

    public DmsXtranOrbitDataEntity()
    {
    }

    public DmsXtranOrbitDataEntity(Guid id)
      : base(id)
    {
    }

    /// <summary>
    /// Chooses the time-axis quantity from the sampling mode; any other mode throws
    /// NotSupportedException.
    /// </summary>
    public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
    {
      switch (samplingMode)
      {
        case SamplingMode.FixedFrequency:
          return SystemUnitsProvider.PhysicalQuantities.Time;
        case SamplingMode.OrderTracked:
          return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
        default:
          throw new NotSupportedException();
      }
    }

    protected override T GetProcessingBlock<T>() => DualShaftRelativeProcessingBlock as T;

    /// <summary>
    /// Adds nothing, so the caller's list is left unchanged.
    /// </summary>
    public override void GetBooleanEntities<TBooleanEntity>(
      List<TBooleanEntity> list,
      Predicate<TBooleanEntity> filter)
    {
    }

    protected override void GetParents(List<IConfigurationNode> parents)
    {
      base.GetParents(parents);
      // The block is appended after the base parents and is null when Parent is not the
      // dual-shaft-relative block type.
      parents.Add(DualShaftRelativeProcessingBlock);
    }

    public override IConfigurationNode GetParent(ConfigurationView view)
    {
      // Only the Hardware view is rerouted to the processing block; every other view keeps the
      // base parent.
      if (!view.Equals(ConfigurationView.Hardware))
        return base.GetParent(view);
      global::ch.AlraBex.Lantaria.Common.Configuration.IConfigurationNode parent = DualShaftRelativeProcessingBlock;
      return parent;
    }

    protected override void GetLinkedDataEntities<T>(
      DataEntityLink link,
      Predicate<T> filter,
      List<T> entities)
    {
      switch (link)
      {
        // X is checked before Y, and each waveform is added only when it is a T and passes the
        // filter.
        case DataEntityLink.WaveformSourceEntity:
          if (XWaveform is T xWaveform && filter(xWaveform))
            entities.Add(xWaveform);
          if (!(YWaveform is T yWaveform) || !filter(yWaveform))
            break;
          entities.Add(yWaveform);
          break;
        case DataEntityLink.MaximumChildEntity:
          // Collects entities from the parent block: all DmsXtranSElteToEntity matches first, then
          // all orbit entities, each filtered by type T and predicate.
          if (DualShaftRelativeProcessingBlock == null)
            break;
          entities.AddRange(DualShaftRelativeProcessingBlock.DataEntities.OfType<DmsXtranSElteToEntity>().OfType<T>().Where<T>(e => filter(e)));
          entities.AddRange(DualShaftRelativeProcessingBlock.DataEntities.OfType<DmsXtranOrbitDataEntity>().OfType<T>().Where<T>(e => filter(e)));
          break;
        default:
          base.GetLinkedDataEntities<T>(link, filter, entities);
          break;
      }
    }

    protected override void FillMetaData(MetaDataCollection collection)
    {
      // After the base entries, adds sampling mode, bandwidth and waveform resolution, which
      // depend on the source waveforms.
      base.FillMetaData(collection);
      collection.Add(DmsMetaData.SamplingMode);
      collection.Add(DmsMetaData.Bandwidth);
      collection.Add(DmsMetaData.WaveformResolution);
    }
  }
}
