/*
 * Combines two dynamic processing blocks, one for a relative channel and one for an absolute
 * channel, into one multi-channel processing block that acts as a measurement point with two
 * single points. Most hardware-facing properties read from the two sub-blocks, some preferring the
 * relative one and others the absolute one. Each channel's frequency-domain physical quantity is
 * cached per channel and refreshed when its integration count changes or the input channel's unit
 * group no longer matches. Three dynamic-data buffer lengths get defaults from the card's update
 * rate and the sub-blocks' waveform size, and validation limits their combined slot count.
 * Changing either sub-block raises SinglePointsChanged, because the single points are those
 * blocks' input channels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Validation.Xmc;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc;

/// <summary>
/// The point's single points, sampling settings, speed reference and electrical quantity are taken
/// from the two sub-blocks rather than stored here.
/// </summary>
public class XmcDualShaftAbsoluteProcessingBlock : XmcProcessingBlock, IXmcFrequencyDomainProcessingBlock, IXmcMultiChannelProcessingBlock, ISupportAutoNaming, IPoint, IMultiPoint
{
    #region Fields

    /// <summary>
    /// Default length of the high-rate buffer, used by SetDefaultDynamicBuffersLength when the card
    /// updates at one second or slower.
    /// </summary>
    private static readonly TimeSpan DYNAMIC_DATA_HIGH_RATE_BUFFER_DEFAULT_LENGTH = TimeSpan.FromSeconds(1);
    /// <summary>
    /// Default length of the 10-second buffer in that same case; 150 seconds gives 15 slots in
    /// DynamicDataTotalBufferLength.
    /// </summary>
    private static readonly TimeSpan DYNAMIC_DATA_10S_BUFFER_LENGTH = TimeSpan.FromSeconds(150);

    /// <summary>
    /// Cached frequency-domain quantities, one per channel. The getters return them only when their
    /// unit group still matches the channel's current integrated unit group.
    /// </summary>
    private PhysicalQuantity _relativeChannelPhysicalQuantity;
    private PhysicalQuantity _absoluteChannelPhysicalQuantity;

    /// <summary>
    /// Integration counts per channel, starting at zero. While a count is zero, the matching getter
    /// returns the input channel's sensitivity quantity directly.
    /// </summary>
    private int _relativeChannelIntegrationCount;
    private int _absoluteChannelIntegrationCount;

    /// <summary>
    /// Backing field for AssociatedMachineryNode; its setter keeps the node's Points list in step
    /// with this field.
    /// </summary>
    private MachineryConfigurationNode _associatedMachineryNode;
    /// <summary>
    /// Backing field for PointName; it is filled lazily from Name when it is null or empty.
    /// </summary>
    private string _pointName;

    /// <summary>
    /// Lower limits checked in ValidateNode. The 2-second minimum applies only when the card's
    /// standard update rate is 100 ms or faster.
    /// </summary>
    private static readonly TimeSpan _dynamicData100MsBufferMinLength = TimeSpan.FromMilliseconds(100);
    private static readonly TimeSpan _dynamicData100MsBufferMinLengthWithCardAt100Ms = TimeSpan.FromSeconds(2);

    /// <summary>
    /// Zero minimums, so the 1-second and 10-second buffers only have to be non-negative.
    /// </summary>
    private static readonly TimeSpan _dynamicData1SBufferMinLength = TimeSpan.FromSeconds(0);
    private static readonly TimeSpan _dynamicData10SBufferMinLength = TimeSpan.FromSeconds(0);

    #endregion

    #region Definition

    /// <summary>
    /// Lists the persisted properties with their getters and setters, and restores instances
    /// through the private Guid constructor. It chains to the base processing block's definition so
    /// inherited properties are persisted as well.
    /// </summary>
    public static readonly PersistedElementDefinition<XmcDualShaftAbsoluteProcessingBlock> PersistanceDefinition =
      new PersistedElementDefinition<XmcDualShaftAbsoluteProcessingBlock>(nameof(XmcDualShaftAbsoluteProcessingBlock),
        new IPropertyDefinition<XmcDualShaftAbsoluteProcessingBlock>[]
        {
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, XmcDualShaftAbsoluteSpectrumDataEntity>(nameof(PrincipalSpectrum), n => n.PrincipalSpectrum, (n, v) => n.PrincipalSpectrum = v, true),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, XmcDynamicProcessingBlock>(nameof(RelativeProcessingBlock), n => n.RelativeProcessingBlock, (n, v) => n.RelativeProcessingBlock = v, false),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, XmcDynamicProcessingBlock>(nameof(AbsoluteProcessingBlock), n => n.AbsoluteProcessingBlock, (n, v) => n.AbsoluteProcessingBlock = v, false),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, PhysicalQuantity>(nameof(RelativeChannelPhysicalQuantity), n => n.RelativeChannelPhysicalQuantity, (n, v) => n.RelativeChannelPhysicalQuantity = v, true),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, PhysicalQuantity>(nameof(AbsoluteChannelPhysicalQuantity), n => n.AbsoluteChannelPhysicalQuantity, (n, v) => n.AbsoluteChannelPhysicalQuantity = v, true),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, int>(nameof(RelativeChannelIntegrationCount), n => n.RelativeChannelIntegrationCount, (n, v) => n.RelativeChannelIntegrationCount = v, true),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, int>(nameof(AbsoluteChannelIntegrationCount), n => n.AbsoluteChannelIntegrationCount, (n, v) => n.AbsoluteChannelIntegrationCount = v, true),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, TimeSpan>(nameof(DynamicData100MsBufferLength), n => n.DynamicData100MsBufferLength, (n, v) => n.DynamicData100MsBufferLength = v, true),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, TimeSpan>(nameof(DynamicData1SBufferLength), n => n.DynamicData1SBufferLength, (n, v) => n.DynamicData1SBufferLength = v, true),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, TimeSpan>(nameof(DynamicData10SBufferLength), n => n.DynamicData10SBufferLength, (n, v) => n.DynamicData10SBufferLength = v, true),
          new ObjectDefinition<XmcDualShaftAbsoluteProcessingBlock, string>(nameof(PointName), n => n.PointName, (n, v) => n.PointName = v, true)
        }, id => new XmcDualShaftAbsoluteProcessingBlock(id), XmcProcessingBlock.PersistanceDefinition);
    #endregion

    #region Events

    /// <summary>
    /// Raised from HandleAfterNewValueSet whenever RelativeProcessingBlock or
    /// AbsoluteProcessingBlock is set, since the SinglePoints list depends on both.
    /// </summary>
    public event EventHandler SinglePointsChanged;

    #endregion Events

    #region Properties

    /// <summary>
    /// Total slot count: high-rate slots in the 100 ms buffer, plus one slot per second of the 1 s
    /// buffer, plus one per ten seconds of the 10 s buffer. With the slow-card defaults and a 100
    /// ms high rate this is 1/0.1 + 17 + 150/10 = 10 + 17 + 15 = 42.
    /// </summary>
    private int DynamicDataTotalBufferLength
    {
      // The sum is truncated toward zero by the int cast, after all three terms are added as
      // doubles.
      get { return (int)(DynamicData100MsBufferLength.TotalSeconds / DynamicDataHighRate.TotalSeconds + DynamicData1SBufferLength.TotalSeconds + DynamicData10SBufferLength.TotalSeconds / 10); }
    }

    #region Overriden Properties

    protected override ConfigurationNodeType NodeType
    {
        get { return XmcConfigurationNodeTypeProvider.XmcAbsoluteShaftProcessingBlock; }
    }

    public override IElementDefinition ElementDefinition
    {
      get { return PersistanceDefinition; }
    }    

    [OutputCountValidation(LogicalOperation.Equal, 20, ValidationResultLevel.ActivationError)]
    public override XmcProcessingBlockType ProcessingBlockType
    {
      get { return XmcProcessingBlockType.MultiChannel; }
    }    

    #endregion Overriden Properties
    
    #region PhysicalProperties

    /// <summary>
    /// Reads from the relative block when one is set and falls back to the absolute block. It
    /// returns null when neither is set.
    /// </summary>
    public XmcMachineScalarDataEntity SpeedReference
    {
      get { return RelativeProcessingBlock != null ? RelativeProcessingBlock.SpeedReference : AbsoluteProcessingBlock?.SpeedReference; }
    }

    /// <summary>
    /// Stored through the base GetValue/SetValue store. The private setter is reached only from the
    /// constructor, persistence, CopyFrom and RemoveReference.
    /// </summary>
    public XmcDualShaftAbsoluteSpectrumDataEntity PrincipalSpectrum
    {
      get { return GetValue<XmcDualShaftAbsoluteSpectrumDataEntity>("PrincipalSpectrum"); }
      private set { SetValue(value, "PrincipalSpectrum"); }
    }

    /// <summary>
    /// The comparison attributes require the relative block's card, sampling settings and speed
    /// reference to match the absolute block's, as warnings. The NotEqual comparison warns when
    /// both properties reference the same block.
    /// </summary>
    [NotNullValidation(ValidationResultLevel.ActivationError)]
    [PropertyComparisonWithValidation(nameof(XmcProcessingBlock.Card),LogicalOperation.Equal, nameof(AbsoluteProcessingBlock), ValidationResultLevel.Warning)]
    [PropertyComparisonWithValidation(nameof(IXmcFrequencyDomainProcessingBlock.SamplingSettings), LogicalOperation.Equal, nameof(AbsoluteProcessingBlock), "3D970588-0A57-4DCD-A747-53BCBB4C5D23", ValidationResultLevel.Warning)]
    [PropertyComparisonWithValidation(nameof(SpeedReference), LogicalOperation.Equal, nameof(AbsoluteProcessingBlock), ValidationResultLevel.Warning)]
    [AbsoluteShaftPbSensorOrientationValidation("0 [Degree]", "180 [Degree]")]
    [ComparisonWithValidation(LogicalOperation.NotEqual, nameof(AbsoluteProcessingBlock), "52F7D069-FD9A-42db-9E94-A1D5ACFF3E27", ValidationResultLevel.Warning)]
    public XmcDynamicProcessingBlock RelativeProcessingBlock
    {
      // Set through SetValue, so HandleAfterNewValueSet runs and raises SinglePointsChanged.
      get { return GetValue<XmcDynamicProcessingBlock>("RelativeProcessingBlock"); }
      set { SetValue(value, "RelativeProcessingBlock"); }
    }

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    public XmcDynamicProcessingBlock AbsoluteProcessingBlock
    {
      get { return GetValue<XmcDynamicProcessingBlock>("AbsoluteProcessingBlock"); }
      set { SetValue(value, "AbsoluteProcessingBlock"); }
    }

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    [PhysicalQuantityComparisonValidation("Displacement", LogicalOperation.Equal, ValidationResultLevel.ActivationError)]
    public PhysicalQuantity RelativeChannelPhysicalQuantity
    {
      // Resolution order: with no integration the sensor's own quantity is returned. Otherwise the
      // cached value is used if it exists and its unit group equals
      // RelativeFrequencyDomainUnitsGroup, and if not, a recomputed value is returned without
      // being cached.
      get
      {
        if (RelativeChannelIntegrationCount == 0)
        {
          if (RelativeProcessingBlock?.InputChannel != null)
          {
            return RelativeProcessingBlock.InputChannel.SensitivityPhysicalQuantity;
          }
        }

        // A stale cache, for example after the input channel's sensor was changed, is recomputed
        // on each read until the integration count setter or the property setter stores a fresh
        // value.
        if (_relativeChannelPhysicalQuantity == null
            || !_relativeChannelPhysicalQuantity.UnitsGroup.Equals(RelativeFrequencyDomainUnitsGroup))
        {
          return GetRelativeChannelPhysicalQuantity();
        }

        return _relativeChannelPhysicalQuantity;
      }
      // The setter stores the value as given; the getter may still ignore it when the integration
      // count is zero or the unit group differs.
      set { _relativeChannelPhysicalQuantity = value; }
    }

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    [PhysicalQuantityComparisonValidation("Displacement", LogicalOperation.Equal, ValidationResultLevel.ActivationError)]
    public PhysicalQuantity AbsoluteChannelPhysicalQuantity
    {
      // Same resolution order as RelativeChannelPhysicalQuantity, applied to the absolute block's
      // input channel and integration count.
      get
      {
        if (AbsoluteChannelIntegrationCount == 0)
        {
          if (AbsoluteProcessingBlock?.InputChannel != null)
          {
            return AbsoluteProcessingBlock.InputChannel.SensitivityPhysicalQuantity;
          }
        }

        if (_absoluteChannelPhysicalQuantity == null
            || !_absoluteChannelPhysicalQuantity.UnitsGroup.Equals(AbsoluteFrequencyDomainUnitsGroup))
        {
          return GetAbsoluteChannelPhysicalQuantity();
        }

        return _absoluteChannelPhysicalQuantity;
      }
      set { _absoluteChannelPhysicalQuantity = value; }
    }

    public int RelativeChannelIntegrationCount
    {
      get { return _relativeChannelIntegrationCount; }
      // Setting the same value is a no-op. Any change refreshes the cached quantity so it matches
      // the new integrated unit group, overwriting any quantity set earlier.
      set
      {
        if (value == _relativeChannelIntegrationCount)
        {
          return;
        }

        _relativeChannelIntegrationCount = value;

        _relativeChannelPhysicalQuantity = GetRelativeChannelPhysicalQuantity();
      }
    }

    public int AbsoluteChannelIntegrationCount
    {
      get { return _absoluteChannelIntegrationCount; }
      // Same refresh rule as RelativeChannelIntegrationCount, for the absolute channel.
      set
      {
        if (value == _absoluteChannelIntegrationCount)
        {
          return;
        }

        _absoluteChannelIntegrationCount = value;
        _absoluteChannelPhysicalQuantity = GetAbsoluteChannelPhysicalQuantity();
      }
    }

    /// <summary>
    /// Null when there is no relative block or it has no input channel. Otherwise it is the
    /// sensor's sensitivity unit group passed through GetTimeIntegratedUnitGroup with the relative
    /// integration count.
    /// </summary>
    public UnitsGroup RelativeFrequencyDomainUnitsGroup
    {
      get
      {
        PhysicalQuantity sensitivityPhysicalQuantity = null;
        if (RelativeProcessingBlock?.InputChannel != null)
        {
          sensitivityPhysicalQuantity = RelativeProcessingBlock.InputChannel.SensitivityPhysicalQuantity;
        }

        return sensitivityPhysicalQuantity?.GetTimeIntegratedUnitGroup(_relativeChannelIntegrationCount);
      }
    }

    /// <summary>
    /// Same derivation as RelativeFrequencyDomainUnitsGroup, using the absolute block's input
    /// channel and integration count.
    /// </summary>
    public UnitsGroup AbsoluteFrequencyDomainUnitsGroup
    {
      get
      {
        PhysicalQuantity sensitivityPhysicalQuantity = null;
        if (AbsoluteProcessingBlock?.InputChannel != null)
        {
          sensitivityPhysicalQuantity = AbsoluteProcessingBlock.InputChannel.SensitivityPhysicalQuantity;
        }

        return sensitivityPhysicalQuantity?.GetTimeIntegratedUnitGroup(_absoluteChannelIntegrationCount);
      }
    }

    #endregion PhysicalProperties

    #region IMultiChannelProcessingBlock Properties

    /// <summary>
    /// The block is its own point, so IPoint and IMultiPoint members are implemented on this class.
    /// </summary>
    public override IPoint Point
    {
      get { return this; }
    }

    /// <summary>
    /// Each buffer length must be a whole multiple of its slot period. ValidateNode also checks
    /// minimums and their combined count through DynamicDataTotalBufferLength.
    /// </summary>
    [TimeSpanMultipleOfValidation(@"00:00:00.100", ValidationResultLevel.ActivationError)]
    public TimeSpan DynamicData100MsBufferLength { get; set; }

    [TimeSpanMultipleOfValidation(@"00:00:01.000", ValidationResultLevel.ActivationError)]
    public TimeSpan DynamicData1SBufferLength { get; set; }

    [TimeSpanMultipleOfValidation(@"00:00:10.000", ValidationResultLevel.ActivationError)]
    public TimeSpan DynamicData10SBufferLength { get; set; }

    public override PhysicalQuantity ElectricalPhysicalQuantity
    {
      // Prefers the relative block and falls back to the absolute block, like SpeedReference.
      get { return RelativeProcessingBlock != null ? RelativeProcessingBlock.ElectricalPhysicalQuantity : AbsoluteProcessingBlock?.ElectricalPhysicalQuantity; }
    }

    public override string AutoUserId
    {
      // Builds "Xmc " followed by the relative and then the absolute input number, each 1-based,
      // or "[-]" when that channel is missing. For example, inputs 0 and 1 give "Xmc 12", and a
      // missing relative channel with absolute input 3 gives "Xmc [-]4".
      get
      {
        var autoNameBuilder = new StringBuilder("Xmc ");

        var allProcessingBlocksInvolved = true;
        if (RelativeProcessingBlock?.InputChannel == null)
        {
          autoNameBuilder.Append("[-]");
          allProcessingBlocksInvolved = false;
        }
        else
        {
          autoNameBuilder.Append((RelativeProcessingBlock.InputChannel.InputId + 1).ToString(CultureInfo.InvariantCulture));
        }

        if (AbsoluteProcessingBlock?.InputChannel == null)
        {
          autoNameBuilder.Append("[-]");
          allProcessingBlocksInvolved = false;
        }
        else
        {
          autoNameBuilder.Append((AbsoluteProcessingBlock.InputChannel.InputId + 1).ToString(CultureInfo.InvariantCulture));
        }

        // The letter suffix is only considered when both channels are present. It is added only
        // when more than one dual-shaft block on the same card uses exactly this relative and
        // absolute input pair.
        if (allProcessingBlocksInvolved)
        {
          // Matching blocks are ordered by SortIndex, so each block's position, and therefore its
          // suffix, stays stable as long as the sort indices do.
          var processingBlockInvolved = Card
            .ProcessingBlocks
            .OfType<XmcDualShaftAbsoluteProcessingBlock>()
            .Where(
              pb => pb.AbsoluteProcessingBlock?.InputChannel != null
                    && pb.AbsoluteProcessingBlock.InputChannel.InputId == AbsoluteProcessingBlock.InputChannel.InputId
                    && pb.RelativeProcessingBlock?.InputChannel != null
                    && pb.RelativeProcessingBlock.InputChannel.InputId == RelativeProcessingBlock.InputChannel.InputId)
            .OrderBy(pb => pb.SortIndex)
            .ToList();

          if (processingBlockInvolved.Count > 1)
          {
            // This block is itself in the list because it matches its own input IDs, so IndexOf
            // returns its zero-based rank among the matches.
            autoNameBuilder.Append(AutoNaming.GetIndexToChars(processingBlockInvolved.IndexOf(this), processingBlockInvolved.Count));
          }
        }

        return autoNameBuilder.ToString();
      }
    }

    public override ActivationState ActivationState
    {
      // Delegates to the base helper with the disabled flag, both sub-blocks and the parent, so a
      // missing sub-block can affect the result.
      get { return DetermineActivationState(IsDisabled, RelativeProcessingBlock, AbsoluteProcessingBlock, Parent); }
    }

    public TimeSpan DynamicDataHighRate
    {
      // Chooses the high-rate slot period from the larger waveform point count of the two
      // sub-blocks, treating a missing block as 0. For example, counts 4096 and 2048 give 100 ms,
      // counts 8192 and 4096 give 200 ms, and 16384 gives 500 ms.
      get
      {
        var absoluteHighRatePointCount = AbsoluteProcessingBlock?.PrincipalProcessing.Waveform.PointCount;
        var relativeHighRatePointCount = RelativeProcessingBlock?.PrincipalProcessing.Waveform.PointCount;

        if (!absoluteHighRatePointCount.HasValue && !relativeHighRatePointCount.HasValue)
        {
          // With neither sub-block present, the slowest period is returned.
          return TimeSpan.FromMilliseconds(500);
        }

        var resolution = Math.Max(absoluteHighRatePointCount ?? 0, relativeHighRatePointCount ?? 0);

        if (resolution <= 4096)
        {
          return TimeSpan.FromMilliseconds(100);
        }

        // Only exactly 8192 maps to 200 ms; any count above 4096 other than 8192 falls through to
        // 500 ms.
        if (resolution == 8192)
        {
          return TimeSpan.FromMilliseconds(200);
        }

        return TimeSpan.FromMilliseconds(500);
      }
    }

    #endregion IMultiChannelProcessingBlock Properties

    #region IPoint

    PointType IPoint.PointType
    {
      get { return PointType.MultiPoint; }
    }

    public string PointName
    {
      // On the first read with an empty name, Name is copied into the field. Later changes to Name
      // therefore no longer show here until PointName is cleared.
      get
      {
        if (string.IsNullOrEmpty(_pointName))
        {
          _pointName = Name;
        }

        return _pointName;
      }
      set { _pointName = value; }
    }

    IEnumerable<ISinglePoint> IMultiPoint.SinglePoints
    {
      // Returns a new list on each call, holding the relative input channel first and then the
      // absolute one, each only if present. The list therefore holds zero, one or two entries.
      get
      {
        var channelPointList = new List<ISinglePoint>();
        if (RelativeProcessingBlock?.InputChannel != null)
        {
          channelPointList.Add(RelativeProcessingBlock.InputChannel);
        }

        if (AbsoluteProcessingBlock?.InputChannel != null)
        {
          channelPointList.Add(AbsoluteProcessingBlock.InputChannel);
        }

        return channelPointList;
      }
    }

    public MachineryConfigurationNode AssociatedMachineryNode
    {
      get { return _associatedMachineryNode; }
      // Keeps the link two-way: this block is removed from the old node's Points list and added to
      // the new node's. The Contains checks avoid duplicate entries.
      set
      {
        // This early return also stops recursion if the node's own collection logic sets this
        // property again.
        if (_associatedMachineryNode == value)
        {
          return;
        }

        if (_associatedMachineryNode != null && _associatedMachineryNode.Points.Contains(this))
        {
          _associatedMachineryNode.Points.Remove(this);
        }

        _associatedMachineryNode = value;

        if (value != null && !value.Points.Contains(this))
        {
          value.Points.Add(this);
        }
      }
    }

    #endregion IPoint

    #region IXmcFrequencyDomainProcessingBlock

    XmcSamplingSettings IXmcFrequencyDomainProcessingBlock.SamplingSettings
    {
      // Prefers the relative block and falls back to the absolute block, unlike Resolution and
      // Card below, which prefer the absolute block.
      get { return RelativeProcessingBlock != null ? RelativeProcessingBlock.SamplingSettings : AbsoluteProcessingBlock?.SamplingSettings; }
    }

    int IXmcFrequencyDomainProcessingBlock.Resolution
    {
      // Returns the absolute block's waveform size when one exists, else the relative block's,
      // else 0.
      get
      {
        if (AbsoluteProcessingBlock != null)
        {
          return AbsoluteProcessingBlock.PrincipalProcessing.WaveformSize;
        }

        if (RelativeProcessingBlock != null)
        {
          return RelativeProcessingBlock.PrincipalProcessing.WaveformSize;
        }

        return 0;
      }
    }

    IXmcCard IXmcFrequencyDomainProcessingBlock.Card
    {
      // Prefers the absolute block's card and falls back to the relative block's; it is null when
      // neither exists.
      get { return AbsoluteProcessingBlock != null ? AbsoluteProcessingBlock.Card : RelativeProcessingBlock?.Card; }
    }
    #endregion IXmcFrequencyDomainProcessingBlock

    #endregion Properties

    #region Constructor

    /// <summary>
    /// A new block gets its own empty spectrum entity. Buffer defaults are computed from whatever
    /// card and sub-blocks exist at this point.
    /// </summary>
    public XmcDualShaftAbsoluteProcessingBlock()
    {
      PrincipalSpectrum = new XmcDualShaftAbsoluteSpectrumDataEntity();
      SetDefaultDynamicBuffersLength();
    }

    /// <summary>
    /// Used by the persistence factory; PrincipalSpectrum is not created here because persistence
    /// restores it.
    /// </summary>
    private XmcDualShaftAbsoluteProcessingBlock(Guid id) : base(id)
    {
      SetDefaultDynamicBuffersLength();
    }

    #endregion Constructor

    #region Methods

    #region Overriden Methods

    /// <summary>
    /// On cards updating faster than once a second, the whole budget of 42 high-rate periods goes
    /// to the 100 ms buffer. For example, with a 100 ms high rate it becomes 4.2 s, and the other
    /// two buffers are empty.
    /// </summary>
    public void SetDefaultDynamicBuffersLength()
    {
      if (Card != null && Card.StandardUpdateRate < TimeSpan.FromSeconds(1))
      {
        DynamicData100MsBufferLength = TimeSpan.FromTicks(DynamicDataHighRate.Ticks * 42);
        DynamicData1SBufferLength = TimeSpan.Zero;
        DynamicData10SBufferLength = TimeSpan.Zero;
      }
      else
      {
        // Otherwise fixed 1 s and 150 s buffers are used, and the 1 s buffer gets the slots left
        // over from 42. With a 100 ms high rate, 42 - (10 + 15) = 17 s; with a 500 ms high rate,
        // 42 - (2 + 15) = 25 s.
        DynamicData100MsBufferLength = DYNAMIC_DATA_HIGH_RATE_BUFFER_DEFAULT_LENGTH;
        DynamicData10SBufferLength = DYNAMIC_DATA_10S_BUFFER_LENGTH;
        var dynamicData1SBufferLength = 42 - (int)(DynamicData100MsBufferLength.TotalSeconds / DynamicDataHighRate.TotalSeconds + DynamicData10SBufferLength.TotalSeconds / 10);
        DynamicData1SBufferLength = TimeSpan.FromSeconds(dynamicData1SBufferLength);
      }
    }

    public override string GetName(ConfigurationView configurationView)
    {
      // The hardware view shows the node's Name; every other view shows the point name.
      return !Equals(configurationView, ConfigurationView.Hardware) ? PointName : Name;
    }

    /// <summary>
    /// The spectrum is added only when it matches the requested type, and the extractions then add
    /// their own entities. Dictionary.Add throws if an ID is already present.
    /// </summary>
    public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
    {
      if (PrincipalSpectrum is TEntityType entity)
      {
        entities.Add(entity.Id, entity);
      }

      foreach (var extraction in Extractions)
      {
        extraction.GetEntities(entities);
      }
    }

    /// <summary>
    /// The explicit IPoint version delegates to the base class's parameterless overload rather than
    /// to the override above.
    /// </summary>
    Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
    {
      return base.GetEntities<TEntity>();
    }

    /// <summary>
    /// Clears each reference that points to the removed node. Sub-blocks and the spectrum are
    /// matched by reference; the machinery node is matched by Id.
    /// </summary>
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
      var modified = false;
      if (objToRemove is XmcDynamicProcessingBlock && RelativeProcessingBlock != null && RelativeProcessingBlock == objToRemove)
      {
        RelativeProcessingBlock = null;
        modified = true;
      }

      if (objToRemove is XmcDynamicProcessingBlock && AbsoluteProcessingBlock != null && AbsoluteProcessingBlock == objToRemove)
      {
        AbsoluteProcessingBlock = null;
        modified = true;
      }

      if (objToRemove is XmcSpectrumDataEntity && PrincipalSpectrum != null && PrincipalSpectrum == objToRemove)
      {
        PrincipalSpectrum = null;
        modified = true;
      }

      // Clearing through the property setter also removes this block from that node's Points list.
      if (objToRemove is MachineryConfigurationNode && AssociatedMachineryNode != null && objToRemove.Id.Equals(AssociatedMachineryNode.Id))
      {
        AssociatedMachineryNode = null;
        modified = true;
      }

      // The block is recorded at most once in modifiedObjects, and only when one of its own
      // references was cleared, before the base class handles inherited references.
      if (modified && !modifiedObjects.Contains(this))
      {
        modifiedObjects.Add(this);
      }

      base.RemoveReference(objToRemove, modifiedObjects);
    }

    bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
    {
      // Only bearing planes accept this point; any other machinery node type is refused.
      return configurationNode is BearingPlane;
    }

    /// <summary>
    /// Maps the two contextual point names to the relative and absolute input channels. Either
    /// value is null when its block or channel is missing.
    /// </summary>
    public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
    {
      return new Dictionary<ContextualPointName, ISinglePoint>
      {
        {XmcConfigurationNodeTypeProvider.AbsoluteShaftRelativeContextualPointName, RelativeProcessingBlock?.InputChannel},
        {XmcConfigurationNodeTypeProvider.AbsoluteShaftAbsoluteContextualPointName, AbsoluteProcessingBlock?.InputChannel},
      };
    }

    PhysicalValue IXmcFrequencyDomainProcessingBlock.GetAmplitudeMaxFullDisplayValue(XmcMeasurementMode measurementMode)
    {
      // Read once because the getter may recompute on each access.
      var rpbPhysicalQantity = RelativeChannelPhysicalQuantity; //This value is computed only once. This method doesn't change the base value.

      if (RelativeProcessingBlock != null && rpbPhysicalQantity != null)
      {
        // The relative block's maximum display value, in reference units, is the starting point;
        // without it there is no result.
        var rpb_VFr_Peak = ((IXmcFrequencyDomainProcessingBlock)RelativeProcessingBlock).GetAmplitudeMaxFullDisplayValue(measurementMode)?.ConvertToReference();

        if (rpb_VFr_Peak == null)
        {
          return null;
        }

        // discovering the current integration to the Time (subtracting or adding)
        var currentIntegrationCount = rpb_VFr_Peak.Unit.UnitsGroup.GetDerivedUnitGroup(SystemUnitsProvider.UnitsGroups.Time, RelativeProcessingBlock.PrincipalProcessing.IntegrationCount)?.GetIntegratedUnitGroup(SystemUnitsProvider.UnitsGroups.Time, _relativeChannelIntegrationCount);
        // Null means the relative block's unit group cannot be moved from its integration count to
        // this block's relative integration count, so no value is produced.
        if (currentIntegrationCount == null)
        {
          return null;
        }
        

        // The relative block's high-pass cutoff in hertz sets the angular frequency used for
        // integration. A zero or negative cutoff is replaced by 0.1 Hz so the power terms below
        // stay finite and non-zero.
        var highPassValueFr = RelativeProcessingBlock.HighPassFilterCutoffFrequency.ConvertTo(SystemUnitsProvider.Units.Hertz).Value;
        if (highPassValueFr <= 0)
        {
          highPassValueFr = 0.1f;
        }

        // Multiplying by (2πf)^n, with n the relative block's integration count, undoes its
        // integration. Dividing by (2πf)^m applies this block's count m. For f = 10 Hz, n = 0 and
        // m = 1, a peak of 1 becomes 1 / 62.83 ≈ 0.0159.
        var kParam1 = (float)(Math.Pow(2 * highPassValueFr * Math.PI, RelativeProcessingBlock.PrincipalProcessing.IntegrationCount));
        var noneIntegratedValue = rpb_VFr_Peak.Value * kParam1;

        var kParam2 = (float)(1 / Math.Pow(2 * highPassValueFr * Math.PI, _relativeChannelIntegrationCount));
        // The scaled value is expressed in the channel quantity's reference unit and then
        // converted to its default unit with significant-digit rounding.
        var value = new PhysicalValue(noneIntegratedValue * kParam2, rpbPhysicalQantity.ReferenceUnit, true);

        return value.ConvertTo(rpbPhysicalQantity.DefaultUnit).RoundSignificantDigits();
      }

      return null;
    }

    PhysicalQuantity IXmcFrequencyDomainProcessingBlock.GetFrequencyDomainPhysicalQuantity(XmcMeasurementMode measurementMode)
    {
      // Only the principal measurement mode is supported; any other mode throws
      // InvalidOperationException.
      return measurementMode == XmcMeasurementMode.Principal
        ? GetPhysicalQuantity()
        : throw new InvalidOperationException($"What's the value of the constant {nameof(XmcMeasurementMode)} {measurementMode}?");
    }

    /// <summary>
    /// Runs after every value-store change. Base handling goes first, then SinglePointsChanged is
    /// raised for either sub-block property.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
      base.HandleAfterNewValueSet<T>(propertyName, previousValue, newValue);

      if (propertyName == nameof(RelativeProcessingBlock) || propertyName == nameof(AbsoluteProcessingBlock))
      {
        SinglePointsChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    protected override void ValidateNode(ValidationResultCollection results)
    {
      base.ValidateNode(results);

      PointValidationHelper.Validate(this, results);

      // The minimum for the 100 ms buffer depends on the card rate: at 100 ms or faster it must be
      // at least 2 s, otherwise at least 100 ms.
      if (Card.StandardUpdateRate.TotalMilliseconds <= 100)
      {
        ConfigurationValidable.ValidateProperty(this, pb => pb.DynamicData100MsBufferLength, ValidationResultLevel.ActivationError, new Guid("71E2A37A-144B-4C7A-A084-3FC85AE4337F"), nameof(DynamicData100MsBufferLength),
          new ComparisonValidator<XmcDualShaftAbsoluteProcessingBlock, TimeSpan>(ComparisonOperator.GreaterOrEquals, _dynamicData100MsBufferMinLengthWithCardAt100Ms), results);
      }
      else
      {
        ConfigurationValidable.ValidateProperty(this, pb => pb.DynamicData100MsBufferLength, ValidationResultLevel.ActivationError, XmcValidationResultMessageProvider.PropertyMustBeEmpty,
          new ComparisonValidator<XmcDualShaftAbsoluteProcessingBlock, TimeSpan>(ComparisonOperator.GreaterOrEquals, _dynamicData100MsBufferMinLength), results);
      }

      // The 1 s and 10 s buffers only have to be non-negative here; their multiples are enforced
      // by the attributes.
      ConfigurationValidable.ValidateProperty(this, pb => pb.DynamicData1SBufferLength, ValidationResultLevel.ActivationError, XmcValidationResultMessageProvider.PropertyMustBeEmpty,
        new ComparisonValidator<XmcDualShaftAbsoluteProcessingBlock, TimeSpan>(ComparisonOperator.GreaterOrEquals, _dynamicData1SBufferMinLength), results);

      ConfigurationValidable.ValidateProperty(this, pb => pb.DynamicData10SBufferLength, ValidationResultLevel.ActivationError, XmcValidationResultMessageProvider.PropertyMustBeEmpty,
        new ComparisonValidator<XmcDualShaftAbsoluteProcessingBlock, TimeSpan>(ComparisonOperator.GreaterOrEquals, _dynamicData10SBufferMinLength), results);

      // The total slot count must not exceed 42. Note that the defaults computed in
      // SetDefaultDynamicBuffersLength add up to exactly 42.
      ConfigurationValidable.ValidateProperty(this, pb => pb.DynamicDataTotalBufferLength, ValidationResultLevel.ActivationError, new Guid("D23D3DD7-9500-49C0-866B-88389375B32D"), nameof(DynamicDataTotalBufferLength),
        new ComparisonValidator<XmcDualShaftAbsoluteProcessingBlock, int>(ComparisonOperator.LessOrEqual, 42), results);

      // The point-count equality check runs only when both sub-blocks have a waveform, so a
      // missing block yields no waveform-size error.
      if (RelativeProcessingBlock?.PrincipalProcessing?.Waveform != null && AbsoluteProcessingBlock?.PrincipalProcessing?.Waveform != null)
      {
        ConfigurationValidable.ValidateProperty<XmcDualShaftAbsoluteProcessingBlock, long>(this, pb => pb.RelativeProcessingBlock.PrincipalProcessing.Waveform.PointCount, ValidationResultLevel.ActivationError, XmcValidationResultMessageProvider.ProcessingBlockWaveformSizesMustBeEqual, nameof(RelativeProcessingBlock),
          new ComparisonWithValidator<XmcDualShaftAbsoluteProcessingBlock, long>(ComparisonOperator.Equal, pb => pb.AbsoluteProcessingBlock.PrincipalProcessing.Waveform.PointCount, nameof(AbsoluteProcessingBlock)), results);
      }
    }

    /// <summary>
    /// Copies the point name and the three buffer lengths as plain values, and takes the spectrum
    /// from the clone manager.
    /// </summary>
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
      base.CopyFrom(sourceNode, cloneManager);

      if (sourceNode is XmcDualShaftAbsoluteProcessingBlock sourceProcessingBlock)
      {
        PointName = sourceProcessingBlock.PointName;
        DynamicData1SBufferLength = sourceProcessingBlock.DynamicData1SBufferLength;
        DynamicData10SBufferLength = sourceProcessingBlock.DynamicData10SBufferLength;
        DynamicData100MsBufferLength = sourceProcessingBlock.DynamicData100MsBufferLength;

        if (sourceProcessingBlock.PrincipalSpectrum != null)
        {
          PrincipalSpectrum = cloneManager.GetClone<XmcDualShaftAbsoluteSpectrumDataEntity>(sourceProcessingBlock.PrincipalSpectrum);
        }

        // The sub-blocks are remapped to their clones only when the clone does not originate from
        // a processing block. Otherwise the references set by the base copy are kept.
        if (!cloneManager.Origin.Is(ConfigurationNodeTypeProvider.ProcessingBlock))
        {
          if (sourceProcessingBlock.RelativeProcessingBlock != null)
          {
            RelativeProcessingBlock = cloneManager.GetClone<XmcDynamicProcessingBlock>(sourceProcessingBlock.RelativeProcessingBlock);
          }

          if (sourceProcessingBlock.AbsoluteProcessingBlock != null)
          {
            AbsoluteProcessingBlock = cloneManager.GetClone<XmcDynamicProcessingBlock>(sourceProcessingBlock.AbsoluteProcessingBlock);
          }
        }
      }
    }

    /// <summary>
    /// Exposes the spectrum and only the frequency-domain extractions as children, after the base
    /// children.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
      base.GetChildren(children);

      if (PrincipalSpectrum != null)
      {
        children.Add(PrincipalSpectrum);
      }

      children.AddRange(Extractions.OfType<XmcFrequencyDomainExtraction>());
    }

    /// <summary>
    /// The absolute channel's quantity wins whenever it is non-null, so the relative one is used
    /// only as a fallback.
    /// </summary>
    private PhysicalQuantity GetPhysicalQuantity()
    {
      return AbsoluteChannelPhysicalQuantity ?? RelativeChannelPhysicalQuantity;
    }

    /// <summary>
    /// Picks a quantity for the relative channel's integrated unit group: Displacement if it is
    /// among the preferred quantities, else the first preferred one, else null. It returns null
    /// when there is no input channel.
    /// </summary>
    private PhysicalQuantity GetRelativeChannelPhysicalQuantity()
    {
      var unitGroup = RelativeFrequencyDomainUnitsGroup;
      if (unitGroup == null)
      {
        return null;
      }

      var compatibleQuantities = unitGroup.PhysicalQuantities.Where(quantity => quantity.IsPreferred);

      return compatibleQuantities.Contains(SystemUnitsProvider.PhysicalQuantities.Displacement) ? SystemUnitsProvider.PhysicalQuantities.Displacement : compatibleQuantities.FirstOrDefault();
    }

    /// <summary>
    /// Same choice as GetRelativeChannelPhysicalQuantity, using the absolute channel's integrated
    /// unit group.
    /// </summary>
    private PhysicalQuantity GetAbsoluteChannelPhysicalQuantity()
    {
      var unitGroup = AbsoluteFrequencyDomainUnitsGroup;
      if (unitGroup == null)
      {
        return null;
      }

      var compatibleQuantities = unitGroup.PhysicalQuantities.Where(quantity => quantity.IsPreferred);

      return compatibleQuantities.Contains(SystemUnitsProvider.PhysicalQuantities.Displacement) ? SystemUnitsProvider.PhysicalQuantities.Displacement : compatibleQuantities.FirstOrDefault();
    }
    #endregion Overriden Methods


    #endregion Methods
}
