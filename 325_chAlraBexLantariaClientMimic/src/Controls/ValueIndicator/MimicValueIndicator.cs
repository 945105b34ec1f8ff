/*
 * Shows one value from the configuration tree as a bar, with a caption, a timeout marker, a unit
 * label and a rectifier label, inside a mimic display. A node reaches the control by drag-and-drop
 * (HandleDrop), by deserialization (PrepareForSerialization, then Bind) or through a sibling
 * variable selector polled in ForceRefresh (TrySetVariable). HandleDataEntityChange then writes
 * caption, unit, range and severity ranges into the shared MimicValueIndicatorModel, and the
 * model's PropertyChanged events are replayed on the UI thread by ProcessModelChanges, which
 * recomputes the displayed value. At runtime Start creates a GUI timer, ReceiveLiveData buffers
 * matching items under _liveDataLock and recomputes the min/max window, and every tick publishes
 * the newest item and the min/max into the model. Values pass through rectifier and unit
 * conversions, and in Baseline or Delta mode they are compared with baseline analysis parameters
 * fetched from a provider and re-fetched when it reports a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.DimensionSelector;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.VariableSelector;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using Nevron.GraphicsCore;
using ValueType = ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector.ValueType;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator
{
  /// <summary>
  /// Serializable mimic component that is both a runtime data consumer and a configuration-node
  /// holder. Its display state lives in _model rather than in the child controls, so most setters
  /// here end up as model changes handled in ProcessModelChanges.
  /// </summary>
  [Serializable]
  public class MimicValueIndicator : BaseMimicConfigurationNodeComponent, IMimicRuntimeComponent, IMimicDataEntitiesSubscriber
  {
    #region private members
    /// <summary>
    /// Single source of display state; it is also assigned to the base Model and handed to the bar
    /// control, so all three see the same instance.
    /// </summary>
    private readonly MimicValueIndicatorModel _model;
    /// <summary>
    /// Built over both this control and the model, which is why SetValue has to decide which object
    /// a descriptor writes to.
    /// </summary>
    private readonly ICustomTypeDescriptor _typeDescriptor;
    /// <summary>
    /// The data entity whose values are shown. After a processing block or point is dropped it
    /// stays null until a variable inside that channel is chosen, while ConfigurationNodes keeps
    /// the channel itself.
    /// </summary>
    private IConfigurationNode _currentConfigurationNode;
    
    /// <summary>
    /// Reference unit of the current entity for the model's FinalDimension at the time the node was
    /// set; ConvertUnit treats incoming measured values as being in this unit.
    /// </summary>
    private Unit _originalUnit;
    /// <summary>
    /// Last rectifier found for the rectifier label; only written by UpdateRectifierLabel.
    /// </summary>
    private Rectifier _rectifier; 
    /// <summary>
    /// Backing field for ToolTipText, compared before every update so unchanged text does not touch
    /// the tooltips.
    /// </summary>
    private string _toolTipText;
    /// <summary>
    /// Shows the full caption when ArrangeCaptionLabel has shortened it with an ellipsis; emptied
    /// when the caption fits.
    /// </summary>
    private readonly ToolTip _labelCaptionToolTip;
    private IContainer components;
    private Panel m_middlePanel;
    private TableLayoutPanel m_captionTablePanel;
    private Label m_lblCaption;
    private TableLayoutPanel m_middleTablePanel;
    private Label m_lblUnit;
    private Label m_lblRectifier;
    /// <summary>
    /// Draws the value bar and severity chart from the same model instance as this control.
    /// </summary>
    private MimicValueIndicatorBarControl _barControl;
    /// <summary>
    /// Shows the timeout text next to the caption while the model's Timeout flag is set.
    /// </summary>
    private Label m_lblCaptionTimeout;
    #endregion
    #region overrides
    public override string ComponentName => Properties.Resources.MimicValueIndicatorToolLabel;
    public override ICustomTypeDescriptor CustomTypeDescriptor => _typeDescriptor;
    #endregion
    #region internal properties
    /// <summary>
    /// Hidden from designer serialization because only CurrentConfigurationNodeId is persisted; the
    /// node is resolved again in Bind.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IConfigurationNode CurrentConfigurationNode
    {
      get => _currentConfigurationNode;
      set
      {
        _currentConfigurationNode = value;
        // The value is cast to IDataEntity, and the reference unit is taken for whatever
        // FinalDimension the model holds right now, so FinalDimension must be settled before
        // assigning a node for _originalUnit to match it.
        _originalUnit = GetReferenceUnit((IDataEntity) CurrentConfigurationNode);
      }
    }
    /// <summary>
    /// Flattened view of ConfigurationNodes: entities are returned as they are and other nodes are
    /// expanded into the entities below them.
    /// </summary>
    public IEnumerable<IDataEntity> DataEntities => GetDataEntities();
    /// <summary>
    /// User-facing wrapper over BackColor; BackColor itself is hidden from designer serialization
    /// so only this property is persisted and edited.
    /// </summary>
    [MimicUserProperty("BackgroundColor")]
    [Category("General")]
    [Editor(typeof (ColorPropertyEditor), typeof (UITypeEditor))]
    public Color BackgroundColor
    {
      get => BackColor;
      set => BackColor = value;
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public sealed override Color BackColor
    {
      get => base.BackColor;
      set => base.BackColor = value;
    }
    [MimicUserProperty("ForegroundColor")]
    [Category("General")]
    [Editor(typeof (ColorPropertyEditor), typeof (UITypeEditor))]
    public Color ForegroundColor
    {
      get => ForeColor;
      set => ForeColor = value;
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color ForeColor
    {
      get => base.ForeColor;
      set => base.ForeColor = value;
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color FillColor
    {
      get => base.FillColor;
      set => base.FillColor = value;
    }
    /// <summary>
    /// Reports the first configuration node's name; for a dropped channel this is the block or
    /// point, not the variable currently shown.
    /// </summary>
    [MimicUserProperty("ValueIndicatorAssociatedVariable")]
    [Category("General")]
    public string AssociatedVariable
    {
      get
      {
        IConfigurationNode configurationNode = ConfigurationNodes.FirstOrDefault();
        return configurationNode != null ? configurationNode.Name : Properties.Resources.MimicValueIndicator_AssociatedVariable_No_associated_data_entity;
      }
    }
    /// <summary>
    /// Persisted identity of CurrentConfigurationNode, written by PrepareForSerialization, remapped
    /// by ReplaceId and resolved by Bind.
    /// </summary>
    public Guid CurrentConfigurationNodeId { get; set; }
    public override bool HasRmbContextMenu => true;
    #endregion

    /// <summary>
    /// The order matters: the child labels must exist before defaults are applied, and the model
    /// must exist before ArrangeCaptionLabel, which returns early while it is null. PropertyChanged
    /// is subscribed only after the defaults and the unassociated state are written, so those
    /// initial writes do not go through ProcessModelChanges.
    /// </summary>
    public MimicValueIndicator()
    {
      InitializeComponent();
      // Caption tooltip stays up for 10 s, appears after 0.5 s and reappears after 0.1 s when
      // moving between controls.
      _labelCaptionToolTip = new ToolTip
      {
        AutoPopDelay = 10000,
        InitialDelay = 500,
        ReshowDelay = 100
      };
      _model = new MimicValueIndicatorModel();
      Model = _model;
      _typeDescriptor = new MimicValueIndicatorTypeDescriptor(this, _model);
      _model.SetDefaultValues();
      SetUnassociatedIndicatorProperties();
      ArrangeCaptionLabel();
      BackColor = Color.DarkGray;
      Model.PropertyChanged += HandlePropertyChange;
      _barControl.SetModel(_model);
      _barControl.ValueIndicator = this;
      // Double buffering with all painting done in WM_PAINT keeps the frequently refreshed bar
      // from flickering.
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    }

    /// <summary>
    /// The model handler is removed and the tooltip and bar control are disposed whatever the
    /// disposing flag says; only the designer container depends on the flag.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      Model.PropertyChanged -= HandlePropertyChange;
      _labelCaptionToolTip.Dispose();
      _barControl.Dispose();
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    #region public methods
    /// <summary>
    /// Only the first dropped node is used. The caption style follows the view the drag came from:
    /// machinery drops name the point, other drops name the channel.
    /// </summary>
    public override void HandleDrop(DragDropArgs args)
    {
      IConfigurationNode configurationNode = args.ConfigurationNodes.FirstOrDefault();
      if (IsDropAllowed(configurationNode))
      {
        _model.CaptionBehavior = args.ConfigurationView == ConfigurationView.Machinery
                                         ? MimicValueIndicatorCaption.AutomaticPointAndVariable
                                         : MimicValueIndicatorCaption.AutomaticChannelAndVariable;
        // A data entity is shown directly; a processing block or point becomes a channel whose
        // concrete variable is picked later by TrySetVariable.
        if (configurationNode is IDataEntity dataEntity)
          HandleStaticEntity(dataEntity);
        else
        {
          // Clearing the current node also resets _originalUnit to null, since the setter
          // recomputes it from the node.
          CurrentConfigurationNode = null;
          if (configurationNode is ProcessingBlock || configurationNode is IPoint)
          {
            ConfigurationNodes = new[] { configurationNode };
            _model.IsChannel = true;
            // Passing a null entity drives HandleDataEntityChange into its channel-caption branch.
            HandleDataEntityChange(null, false);
          }
        }
      }
      else
      {
        // A rejected drop clears any previous association before warning the user.
        ConfigurationNodes = new IConfigurationNode[0];
        LantariaMessageBox.ShowWarning(this, Properties.Resources.MimicValueIndicatorNodeNotSupported);
      }
    }

    /// <summary>
    /// Central update after the shown entity changes. With an entity it derives the automatic
    /// caption, unit and a reset value; without one it builds a channel caption or the unassociated
    /// state. Labels and ranges are refreshed in both cases.
    /// </summary>
    public void HandleDataEntityChange(IDataEntity dataEntity, bool isBinding)
    {
      // While binding a channel, a resolved entity is ignored so the channel caption and state
      // restored from the saved layout are kept.
      if (isBinding && _model.IsChannel)
      {
        dataEntity = null;
      }
      if (dataEntity != null)
      {
        if (_model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticChannelAndVariable
              || _model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticVariable
              || _model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticPointAndVariable)
        {
          UpdateCaptionAutomatic(dataEntity);
        }
        // GetUnit also updates the model's FinalDimension, which UpdateLabels and UpdateRanges
        // below depend on.
        _model.CurrentUnit = GetUnit(dataEntity);

        // The value is reset to the start of the range currently in the model, and the min/max
        // collapses to that single point; UpdateRanges replaces the range afterwards.
        _model.Value = _model.Range.Begin;
        // An empty MinMaxId marks the min/max as not belonging to any node until ForceRefresh
        // publishes a new one.
        _model.MinMaxId = Guid.Empty;
        _model.MinMax = new NRange1DF(_model.Value, _model.Value);
      }
      else
      {
        // No entity: if a channel is associated, the caption becomes the point or channel name
        // followed by a separator and the channel text; with no node at all the indicator shows
        // its no-data state.
        IConfigurationNode configurationNode = ConfigurationNodes.FirstOrDefault();
        if (configurationNode != null)
        {
          if (_model.CaptionBehavior == MimicValueIndicatorCaption.Manual)
            m_lblCaption.Text = _model.Caption;
          else
          {
            // A point without an associated machinery node, or any other node type, gets the
            // undefined-point text instead of a name.
            if (_model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticPointAndVariable)
              m_lblCaption.Text = (configurationNode is IPoint point && point.AssociatedMachineryNode != null ? point.PointName : Properties.Resources.ValueIndicatorPointUndefined)
                              + Properties.Resources.MimicValueIndicatorSlashSeparator + Properties.Resources.MimicValueIndicatorChannel;
            else
              m_lblCaption.Text = configurationNode.Name + Properties.Resources.MimicValueIndicatorSlashSeparator +
                                  Properties.Resources.MimicValueIndicatorChannel;
            // Storing the built text as Caption keeps ArrangeCaptionLabel, which works from the
            // model caption, in step with the label.
            _model.Caption = m_lblCaption.Text;
          }
        }
        else
          SetUnassociatedIndicatorProperties();
        ArrangeCaptionLabel();
      }
      // With a null entity these clear the rectifier label and empty the severity ranges.
      UpdateLabels(dataEntity);
      UpdateRanges(dataEntity);
      if (_model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticChannelAndVariable
                    || _model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticVariable
                    || _model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticPointAndVariable)
      {
        // Binding must not overwrite the caption loaded with the layout; only interactive changes
        // store the automatic text back into the model.
        if (!isBinding)
          _model.Caption = m_lblCaption.Text;
      }
    }
    /// <summary>
    /// Dimensions the indicator can show for an entity's data type. For example a Phasor offers
    /// Phase, Amplitude and Frequency, Scalar falls through to Amplitude only, and a null entity
    /// yields an empty list, so no dimension is available.
    /// </summary>
    public List<PhysicalDimension> GetAvailableDimensions(IDataEntity entity)
    {
      if (entity != null)
      {
        if (entity.DataType == DataType.Vector || entity.DataType == DataType.Cartesian)
          return new List<PhysicalDimension>
          {
            PhysicalDimension.Phase,
            PhysicalDimension.Amplitude
          };
        if (entity.DataType == DataType.Phasor)
          return new List<PhysicalDimension>
          {
            PhysicalDimension.Phase,
            PhysicalDimension.Amplitude,
            PhysicalDimension.Frequency
          };
        if (entity.DataType == DataType.FrequencyLine)
          return new List<PhysicalDimension>
          {
            PhysicalDimension.Frequency,
            PhysicalDimension.Amplitude
          };
        return new List<PhysicalDimension>
        {
          PhysicalDimension.Amplitude
        };
      }
      return new List<PhysicalDimension>(0);
    }

    /// <summary>
    /// Full-display range for a dimension. Phase and frequency ranges come straight from the
    /// entity's configured values without unit conversion; amplitude and every scalar go through
    /// GetDefaultRange, which converts into the current unit. Unknown data types and null give an
    /// empty NRange1DF.
    /// </summary>
    public NRange1DF GetRange(IDataEntity dataEntity, PhysicalDimension dimension)
    {
      if (dataEntity != null)
      {
        if (dataEntity.DataType == DataType.Scalar)
          return GetDefaultRange(dataEntity);
        if (dataEntity.DataType == DataType.Vector || dataEntity.DataType == DataType.Cartesian)
        {
          // The cast assumes vector and Cartesian entities implement IVectorDataEntity.
          IVectorDataEntity vectorDataEntity = (IVectorDataEntity) dataEntity;
          if (dimension != PhysicalDimension.Phase)
            return GetDefaultRange(dataEntity);
          return new NRange1DF(vectorDataEntity.PhaseMinFullDisplayValue.Value, vectorDataEntity.PhaseMaxFullDisplayValue.Value);
        }
        if (dataEntity.DataType == DataType.Phasor)
        {
          IPhasorDataEntity phasor = (IPhasorDataEntity)dataEntity;
          switch (dimension)
          {
            case PhysicalDimension.Amplitude:
              return GetDefaultRange(dataEntity);
            case PhysicalDimension.Phase:
              return new NRange1DF(phasor.PhaseMinFullDisplayValue.Value, phasor.PhaseMaxFullDisplayValue.Value);
            case PhysicalDimension.Frequency:
              return new NRange1DF(phasor.FrequencyMinFullDisplayValue.Value, phasor.FrequencyMaxFullDisplayValue.Value);
            default:
              return GetDefaultRange(dataEntity);
          }
        }
        if (dataEntity.DataType == DataType.FrequencyLine)
        {
          IFrequencyLineDataEntity freqLine = (IFrequencyLineDataEntity) dataEntity;
          if (dimension != PhysicalDimension.Frequency)
            return GetDefaultRange(dataEntity);
          return new NRange1DF(freqLine.FrequencyMinFullDisplayValue.Value, freqLine.FrequencyMaxFullDisplayValue.Value);
        }
        return new NRange1DF();
      }
      return new NRange1DF();
    }

    /// <summary>
    /// Base binding runs first; the node id is then resolved with the same lookup, and a missing id
    /// yields null, which leaves the indicator in its channel or unassociated state.
    /// </summary>
    public override void Bind(Func<Guid, IConfigurationNode> findFunc)
    {
      base.Bind(findFunc);
      CurrentConfigurationNode = findFunc(CurrentConfigurationNodeId);
      HandleDataEntityChange(CurrentConfigurationNode as IDataEntity, isBinding: true);
    }
    public override void PrepareForSerialization()
    {
      base.PrepareForSerialization();
      // An absent node is stored as Guid.Empty, which Bind passes to findFunc unchanged.
      CurrentConfigurationNodeId = CurrentConfigurationNode?.Id ?? Guid.Empty;
    }

    /// <summary>
    /// Keeps the persisted node id in step when the base remaps identifiers, e.g. after copying a
    /// mimic.
    /// </summary>
    public override void ReplaceId(Guid oldId, Guid newId)
    {
      base.ReplaceId(oldId, newId);
      if (CurrentConfigurationNodeId == oldId)
      {
        CurrentConfigurationNodeId = newId;
      }
    }
    /// <summary>
    /// Descriptors declared on the model type are applied to the model; every other descriptor is
    /// applied to the control itself.
    /// </summary>
    public override void SetValue(PropertyDescriptor descriptor, object value)
    {
      object obj = this;
      if (descriptor.ComponentType == typeof (MimicValueIndicatorModel))
        obj = _model;
      descriptor.SetValue(obj, value);
    }
    /// <summary>
    /// Design mode shows no delta, and the value is reset to 0 so no live reading stays on screen.
    /// </summary>
    public override void StartDesignMode()
    {
      if (ValueType.Delta == _model.ValueType)
        _model.ValueType = ValueType.Data;
      _model.Value = 0.0f;
    }
    #endregion
    #region overriden methods
    /// <summary>
    /// Navigation messages come from every child control except buttons; context-menu messages come
    /// from all of them.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      PrepareNavigationEvents(PostNavigationMessages, c => !(c is Button));
      PrepareContextMenuEvents(PostShowContextMenuMessages, c => true);
    }
    #endregion
    #region private methods
    /// <summary>
    /// A node that is not an entity contributes all entities found beneath it through its
    /// GetDataEntities extension.
    /// </summary>
    private IEnumerable<IDataEntity> GetDataEntities()
    {
      var dataEntities = new List<IDataEntity>();
      foreach (var node in ConfigurationNodes)
      {
        if (node is IDataEntity dataEntity)
        {
          dataEntities.Add(dataEntity);
        }
        else
        {
          dataEntities.AddRange(node.GetDataEntities());
        }
      }
      return dataEntities;
    }
    /// <summary>
    /// Model changes can come from other threads, for example while live data is received. Once a
    /// window handle exists they are queued to the UI thread with BeginInvoke and run later in
    /// posting order; before that there is no thread to marshal to, so they are handled at once.
    /// </summary>
    private void HandlePropertyChange(object sender, PropertyChangedEventArgs e)
    {
      if (IsHandleCreated)
      {
        BeginInvoke(new MethodInvoker(() =>
        {
          ProcessModelChanges(e);
        }));
      }
      else
      {
        ProcessModelChanges(e);
      }
    }
    /// <summary>
    /// Maps each changed model property onto the child controls or onto a recalculation of unit and
    /// value. Several branches set further model properties, which come back through
    /// HandlePropertyChange.
    /// </summary>
    private void ProcessModelChanges(PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case nameof(MimicValueIndicatorModel.IsChannel):
          // A channel association is marked with a bold font.
          Font = _model.IsChannel ? new Font(Font, FontStyle.Bold) : new Font(Font, FontStyle.Regular);
          break;
        case nameof(MimicValueIndicatorModel.CaptionBehavior):
        case nameof(MimicValueIndicatorModel.Caption):
          // Manual captions are copied as they are; automatic ones are rebuilt from the current
          // entity, and then the label is shortened to fit.
          if (_model.CaptionBehavior == MimicValueIndicatorCaption.Manual)
            m_lblCaption.Text = _model.Caption;
          else
          {
            UpdateCaptionAutomatic(CurrentConfigurationNode);
          }
          ArrangeCaptionLabel();
          break;
        case nameof(MimicValueIndicatorModel.ShowCaption):
          // Visibility of the caption row changes only while the control is visible; a change made
          // while hidden leaves the caption row as it was.
          if (Visible)
          {
            m_captionTablePanel.Visible = _model.ShowCaption;
            m_lblCaptionTimeout.Visible = _model.ShowCaption;
            m_lblCaption.Visible = _model.ShowCaption;
          }
          break;
        case nameof(MimicValueIndicatorModel.ShowUnit):
          m_lblUnit.Visible = _model.ShowUnit;
          break;
        case nameof(MimicValueIndicatorModel.ShowRectifier):
          m_lblRectifier.Visible = _model.ShowRectifier;
          break;
        // Any change that affects the unit or the source of the value recomputes unit, value,
        // labels and ranges, but only when the current node is a data entity.
        case nameof(MimicValueIndicatorModel.ValueDisplayFormat):
        case nameof(MimicValueIndicatorModel.PrefAmplitudeUnit):
        case nameof(MimicValueIndicatorModel.PrefFrequencyUnit):
        case nameof(MimicValueIndicatorModel.PrefPhaseUnit):
        case nameof(MimicValueIndicatorModel.DataItem):
        case nameof(MimicValueIndicatorModel.ValueType):
        {
          if (CurrentConfigurationNode is IDataEntity dataEntity)
          {
            _model.CurrentUnit = GetUnit(dataEntity);
            // Data and Delta read the last received item, Baseline reads the entity's baseline
            // parameter; any other value type throws.
            switch (_model.ValueType)
            {
              case ValueType.Data:
              case ValueType.Delta:
                _model.Value = ValueFromDataItem(_model.DataItem);
                break;
              case ValueType.Baseline:
                _model.Value = BaselineValueFromDataEntity(dataEntity);
                break;
              default:
                throw new ArgumentOutOfRangeException();
            }
            UpdateLabels(dataEntity);
            UpdateRanges(dataEntity);
            // The severity chart is updated only when the value type itself changes, and it is
            // hidden in Delta mode because the alarm limits apply to absolute values.
            if (e.PropertyName == nameof(MimicValueIndicatorModel.ValueType))
              _barControl.ShowSeverityBarChart(_model.ShowSeverityLevels && _model.ValueType != ValueType.Delta);
          }
          break;
        }
        case nameof(MimicValueIndicatorModel.CurrentUnit):
          // A null unit empties the unit label.
          m_lblUnit.Text = _model.CurrentUnit != null ? _model.CurrentUnit.Symbol : string.Empty;
          break;
      }
    }
    /// <summary>
    /// No-data state: automatic captions show the no-data text and store it in the model, manual
    /// captions keep the user's text, and the unit and rectifier labels are emptied. The value
    /// becomes NaN.
    /// </summary>
    private void SetUnassociatedIndicatorProperties()
    {
      if (_model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticChannelAndVariable
                    || _model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticVariable
                    || _model.CaptionBehavior == MimicValueIndicatorCaption.AutomaticPointAndVariable)
      {
        m_lblCaption.Text = Properties.Resources.NoData;
        m_lblCaptionTimeout.Text = string.Empty;
        _model.Caption = m_lblCaption.Text;
      }
      else
      {
        m_lblCaption.Text = _model.Caption;
      }
      m_lblUnit.Text = string.Empty;
      m_lblRectifier.Text = string.Empty;
      _model.Value = float.NaN;
    }
    /// <summary>
    /// Accepts only active nodes that are a static data entity other than Cartesian, a processing
    /// block, or a node of the point type.
    /// </summary>
    private static bool IsDropAllowed(IConfigurationNode node)
    {
      return node != null && node.IsActive && ((node is IStaticDataEntity &&
              ((IStaticDataEntity) node).DataType != DataType.Cartesian) ||
              node is ProcessingBlock || node.Type.Is(ConfigurationNodeTypeProvider.Point));
    }
    /// <summary>
    /// Direct association with one entity. Preferred units are reset so the entity's default units
    /// apply. CurrentConfigurationNode is assigned only after HandleDataEntityChange, so that
    /// _originalUnit is computed with the FinalDimension chosen during the update.
    /// </summary>
    private void HandleStaticEntity(IDataEntity dataEntity)
    {
      ConfigurationNodes = new[] {dataEntity};
      _model.IsChannel = false;
      _model.PrefAmplitudeUnit = null;
      _model.PrefFrequencyUnit = null;
      _model.PrefPhaseUnit = null;
      HandleDataEntityChange(dataEntity, isBinding: false);
      CurrentConfigurationNode = dataEntity;
    }
    /// <summary>
    /// Sets the bar range for the final dimension and builds one severity range per alarm region.
    /// Region i runs from limit i-1 to limit i, with the first open below and the last open above.
    /// For example, three regions with limits 2 and 5 give (-inf, 2), (2, 5) and (5, +inf), with
    /// the limits converted into the current unit.
    /// </summary>
    private void UpdateRanges(IConfigurationNode dataEntity)
    {
      if (dataEntity is IStaticDataEntity staticDataEntity)
      {
        _model.Range = GetRange(staticDataEntity, _model.FinalDimension);
        // GetAlarm returns null for any dimension other than amplitude, so phase and frequency
        // displays get no severity ranges.
        IFixedLimitsAlarm alarm = GetAlarm(staticDataEntity, _model.FinalDimension);
        if (alarm != null)
        {
          List<MimicValueIndicatorSeverityRange> ranges = new List<MimicValueIndicatorSeverityRange>();
          for (int i = 0; i < alarm.Regions.Length; ++i)
          {
            SeverityLevel level = alarm.Regions[i];
            float begin = i == 0 ? float.NegativeInfinity : ConvertUnit(alarm.Limits[i - 1].Value, alarm.Limits[i - 1].Unit, _model.CurrentUnit);
            float end = i == alarm.Regions.Length - 1
                          ? float.PositiveInfinity
                          : ConvertUnit(alarm.Limits[i].Value, alarm.Limits[i].Unit, _model.CurrentUnit);
            Color severityColor = staticDataEntity.GetSeverityColor(level);
            MimicValueIndicatorSeverityRange barSeverity = new MimicValueIndicatorSeverityRange(level, begin, end, severityColor);
            ranges.Add(barSeverity);
          }
          _model.SeverityRanges = ranges;
        }
        else
        {
          _model.SeverityRanges = new List<MimicValueIndicatorSeverityRange>();
        }
      }
      else
      {
        _model.SeverityRanges = new List<MimicValueIndicatorSeverityRange>();
      }
    }
    /// <summary>
    /// Rebuilds the automatic caption from an entity that has a processing block, or from a
    /// processing block itself. A block combined with point captions, or a node that matches
    /// neither case, leaves the label text unchanged.
    /// </summary>
    private void UpdateCaptionAutomatic(IConfigurationNode configurationNode)
    {
      if (configurationNode is IDataEntity dataEntity && dataEntity.ProcessingBlock != null)
      {
        switch (_model.CaptionBehavior)
        {
          case MimicValueIndicatorCaption.AutomaticVariable:
            m_lblCaption.Text = dataEntity.Name;
            break;
          case MimicValueIndicatorCaption.AutomaticChannelAndVariable:
            m_lblCaption.Text = dataEntity.ProcessingBlock.Name + Properties.Resources.MimicValueIndicatorUpdateCaptionSeparator + dataEntity.Name;
            break;
          case MimicValueIndicatorCaption.AutomaticPointAndVariable:
            IPoint point = dataEntity.Point;
            // A point without a machinery node, or a missing point, is shown with the
            // undefined-point text.
            m_lblCaption.Text = (point?.AssociatedMachineryNode == null ? Properties.Resources.ValueIndicatorPointUndefined : point.PointName)
                                      + Properties.Resources.MimicValueIndicatorUpdateCaptionSeparator + dataEntity.Name;
            break;
        }
      }
      else if (configurationNode is ProcessingBlock processingBlock)
      {
        switch (_model.CaptionBehavior)
        {
          case MimicValueIndicatorCaption.AutomaticChannelAndVariable:
            m_lblCaption.Text = processingBlock.Name + Properties.Resources.MimicValueIndicatorSlashSeparator + Properties.Resources.MimicValueIndicatorChannel;
            break;
          case MimicValueIndicatorCaption.AutomaticVariable:
            m_lblCaption.Text = processingBlock.Name;
            break;
        }
      }
      // The model is written only when its caption is set and differs from the label. This matters
      // because a Caption change makes ProcessModelChanges call this method again, and a matching
      // text then ends the cycle.
      if (_model.Caption != null && _model.Caption != m_lblCaption.Text)
        _model.Caption = m_lblCaption.Text;
    }

    /// <summary>
    /// Refreshes caption, timeout text and rectifier, then re-applies truncation because any of
    /// these may change the layout.
    /// </summary>
    private void UpdateLabels(IDataEntity dataEntity)
    {
      if (_model.CaptionBehavior == MimicValueIndicatorCaption.Manual)
        m_lblCaption.Text = _model.Caption;
      m_lblCaptionTimeout.Text = _model.Timeout ? Properties.Resources.MimicValueIndicatorTimeout : string.Empty;
      UpdateRectifierLabel(dataEntity);
      ArrangeCaptionLabel();
    }
    /// <summary>
    /// With no entity or no rectifier found the label is emptied.
    /// </summary>
    private void UpdateRectifierLabel(IDataEntity dataEntity)
    {
      string text = string.Empty;
      if (dataEntity != null)
      {
        _rectifier = GetRectifier(dataEntity);
        if (_rectifier != null)
        {
          text = _rectifier.Abbreviation;
        }
      }
      m_lblRectifier.Text = text;
    }
    /// <summary>
    /// The frequency dimension has no rectifier. Otherwise the rectifier for the final dimension
    /// comes from the utility, falling back to the entity's preferred rectifier.
    /// </summary>
    private Rectifier GetRectifier(IDataEntity dataEntity)
    {
      Rectifier rectifier = null;
      if (dataEntity != null && dataEntity.PhysicalQuantity != null)
      {
        if (_model.FinalDimension == PhysicalDimension.Frequency)
          return null;
        rectifier = MimicValueIndicatorUtils.GetRectifier(dataEntity, _model.FinalDimension);
        if (rectifier == null && dataEntity.PreferredRectifier != null)
        {
          rectifier = dataEntity.PreferredRectifier;
        }
      }
      return rectifier;
    }
    /// <summary>
    /// Fits the model caption into the caption column, shortening it with an ellipsis and moving
    /// the full text into a tooltip. Per-character widths are summed, and the prefix kept is the
    /// index of the last fitting character. For example, with a 50 px column and 10 px characters,
    /// characters 0 to 4 sum to 50, character 5 reaches 60, so the first four characters plus "..."
    /// are shown. An empty caption leaves the label as it is.
    /// </summary>
    private void ArrangeCaptionLabel()
    {
      if (_model == null)
        return;
      string text = _model.Caption;
      string caption = _model.Caption;
      if (!String.IsNullOrEmpty(text) && m_captionTablePanel != null)
      {
        Font font = m_lblCaption.Font;
        int labelCaptionColumn = m_captionTablePanel.GetColumn(m_lblCaption);
        // Width of the column that holds the caption label, as laid out by the table panel at this
        // moment; OnResize calls back here when it changes.
        int availableWidth = m_captionTablePanel.GetColumnWidths()[labelCaptionColumn];
        Size size = TextRenderer.MeasureText(text, font);
        if (!size.IsEmpty)
        {
          if (size.Width >= availableWidth)
          {
            int startOfMeasure = 0;
            int endOfMeasure = startOfMeasure;
            // If the summed character widths never exceed the column, the loop ends without
            // shortening, but the full caption is still set as tooltip.
            for (int chi = 0, l = text.Length; chi < l; ++chi)
            {
              startOfMeasure = startOfMeasure + TextRenderer.MeasureText(text[chi].ToString(CultureInfo.InvariantCulture), font).Width;
              if (startOfMeasure > availableWidth)
              {
                text = text.Substring(0, endOfMeasure) + "...";
                break;
              }
              endOfMeasure = chi;
            }
            m_lblCaption.Text = text;
            _labelCaptionToolTip.SetToolTip(m_lblCaption, caption);
          }
          else
          {
            m_lblCaption.Text = text;
            _labelCaptionToolTip.SetToolTip(m_lblCaption, string.Empty);
          }
        }
        else
        {
          m_lblCaption.Text = text;
          _labelCaptionToolTip.SetToolTip(m_lblCaption, string.Empty);
        }
      }
    }
    /// <summary>
    /// Chooses the display unit and sets the model's FinalDimension. In automatic mode the
    /// dimension comes from a sibling dimension selector. If the entity cannot show that dimension,
    /// FinalDimension is left unchanged and the current unit, or else the reference unit of the
    /// current node, is kept.
    /// </summary>
    private Unit GetUnit(IDataEntity dataEntity)
    {
      if (dataEntity != null && dataEntity.PhysicalQuantity != null)
      {
        PhysicalQuantity quantity;
        Unit chosenUnit;
        if (_model.DisplayedDimension == PhysicalDimension.Automatic)
        {
          var localFinalDim = FindDimensionFromSelector();
          if (!this.GetAvailableDimensions(dataEntity).Contains(localFinalDim))
          {
            Unit refUnit = GetReferenceUnit((IDataEntity) CurrentConfigurationNode);
            return _model.CurrentUnit ?? refUnit;
          }
          quantity = MimicValueIndicatorUtils.GetPhysicalQuantityAndDefaultUnit(dataEntity, localFinalDim, out Unit defaultUnit);
          // ChooseUnit throws if the utility returns no physical quantity for the dimension.
          chosenUnit = ChooseUnit(quantity, localFinalDim, defaultUnit);
          _model.FinalDimension = localFinalDim;
        }
        else
        {
          quantity = MimicValueIndicatorUtils.GetPhysicalQuantityAndDefaultUnit(dataEntity, _model.DisplayedDimension, out Unit defaultUnit);
          chosenUnit = ChooseUnit(quantity, _model.DisplayedDimension, defaultUnit);
          _model.FinalDimension = _model.DisplayedDimension;
        }
        // When no preferred or default unit applies, the quantity's reference unit is used.
        return chosenUnit ?? quantity.ReferenceUnit;
      }
      return null;
    }
    /// <summary>
    /// A preferred unit set by the user wins over the dimension's default; any dimension other than
    /// amplitude, frequency and phase yields null, which GetUnit replaces with the reference unit.
    /// </summary>
    private Unit ChooseUnit(PhysicalQuantity physicalQuantity, PhysicalDimension dimension, Unit dimensionDefaultUnit)
    {
      if (physicalQuantity == null)
        throw new ArgumentNullException("physicalQuantity");
      switch (dimension)
      {
        case PhysicalDimension.Amplitude:
          return _model.PrefAmplitudeUnit ?? dimensionDefaultUnit;
        case PhysicalDimension.Frequency:
          return _model.PrefFrequencyUnit ?? dimensionDefaultUnit;
        case PhysicalDimension.Phase:
          return _model.PrefPhaseUnit ?? dimensionDefaultUnit;
      }
      return null;
    }

    /// <summary>
    /// Only the first group is searched, and the first dimension selector found in it decides;
    /// without one Amplitude is used.
    /// </summary>
    private PhysicalDimension FindDimensionFromSelector()
    {
      var group = Groups.FirstOrDefault();
      if (group != null)
      {
        foreach (IMimicComponent component in group.Members)
        {
          if (component is MimicDimensionSelector ds)
            return ds.CurrentDimension;
        }
      }
      
      return PhysicalDimension.Amplitude;
    }

    #region static methods
    /// <summary>
    /// Reference unit for the model's current FinalDimension; null when the entity or its physical
    /// quantity is missing.
    /// </summary>
    private Unit GetReferenceUnit(IDataEntity dataEntity)
    {
      if (dataEntity != null && dataEntity.PhysicalQuantity != null)
      {
        var quantity = MimicValueIndicatorUtils.GetPhysicalQuantityAndDefaultUnit(dataEntity, _model.FinalDimension, out Unit defaultUnit);
        if (quantity != null)
          return quantity.ReferenceUnit;
      }
      return null;
    }
    /// <summary>
    /// Only the amplitude dimension carries fixed alarm limits here; the first active fixed-limits
    /// alarm is used and any others are ignored.
    /// </summary>
    private static IFixedLimitsAlarm GetAlarm(IStaticDataEntity staticDataEntity, PhysicalDimension dimension)
    {
      if (dimension != PhysicalDimension.Amplitude)
        return null;
      if (staticDataEntity != null)
      {
        IFixedLimitsAlarm alarm = staticDataEntity.Alarms.OfType<IFixedLimitsAlarm>().Where(a => a.IsActive).FirstOrDefault();
        if (alarm != null)
          return alarm;
      }
      return null;
    } 
    #endregion

    /// <summary>
    /// Column widths change with the control size, so the caption has to be shortened again.
    /// </summary>
    private void OnResize(object sender, EventArgs e)
    {
      ArrangeCaptionLabel();
    }

    /// <summary>
    /// Builds a top caption row (the caption in the stretching column, the timeout label beside it)
    /// above a filling middle row (the bar in the stretching column, then unit and rectifier).
    /// m_toolTip is created in the components container, so it is disposed with it.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      AutoScaleMode = AutoScaleMode.None;
      m_captionTablePanel = new TableLayoutPanel();
      m_lblCaption = new Label();
      m_lblCaptionTimeout = new Label();
      m_middlePanel = new Panel();
      m_middleTablePanel = new TableLayoutPanel();
      m_lblUnit = new Label();
      m_lblRectifier = new Label();
      _barControl = new MimicValueIndicatorBarControl();
      m_toolTip = new ToolTip(components);
      m_captionTablePanel.SuspendLayout();
      m_middlePanel.SuspendLayout();
      m_middleTablePanel.SuspendLayout();
      SuspendLayout();
      // 
      // m_captionTablePanel
      // 
      m_captionTablePanel.AutoSize = true;
      m_captionTablePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      m_captionTablePanel.ColumnCount = 4;
      m_captionTablePanel.ColumnStyles.Add(new ColumnStyle());
      m_captionTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      m_captionTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 100F));
      m_captionTablePanel.ColumnStyles.Add(new ColumnStyle());
      m_captionTablePanel.Controls.Add(m_lblCaption, 1, 0);
      m_captionTablePanel.Controls.Add(m_lblCaptionTimeout, 2, 0);
      m_captionTablePanel.Dock = DockStyle.Top;
      m_captionTablePanel.Location = new System.Drawing.Point(0, 0);
      m_captionTablePanel.RowCount = 1;
      m_captionTablePanel.RowStyles.Add(new RowStyle());
      m_captionTablePanel.Size = new Size(276, 13);
      m_captionTablePanel.TabIndex = 0;
      Resize += OnResize;
      // 
      // m_lblCaption
      // 
      m_lblCaption.AutoSize = true;
      m_lblCaption.Dock = DockStyle.Fill;
      m_lblCaption.Location = new System.Drawing.Point(3, 0);
      m_lblCaption.Padding = new Padding(0, 6, 0, 6);
      m_lblCaption.Margin = new Padding(0, 0, 0, 0);
      m_lblCaption.Size = new Size(270, 13);
      m_lblCaption.TabIndex = 0;
      m_lblCaption.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // m_lblCaptionTimeout
      // 
      m_lblCaptionTimeout.AutoSize = true;
      m_lblCaptionTimeout.Dock = DockStyle.Fill;
      m_lblCaptionTimeout.Location = new System.Drawing.Point(3, 0);
      m_lblCaptionTimeout.Padding = new Padding(0, 6, 0, 6);
      m_lblCaptionTimeout.Size = new Size(270, 13);
      m_lblCaptionTimeout.TabIndex = 0;
      m_lblCaptionTimeout.Text = "";
      m_lblCaptionTimeout.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // m_middlePanel
      // 
      m_middlePanel.AutoSize = true;
      m_middlePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      m_middlePanel.Controls.Add(m_middleTablePanel);
      m_middlePanel.Dock = DockStyle.Fill;
      m_middlePanel.Location = new System.Drawing.Point(0, 13);
      m_middlePanel.Size = new Size(276, 71);
      m_middlePanel.TabIndex = 1;
      // 
      // m_middleTablePanel
      // 
      m_middleTablePanel.AutoSize = true;
      m_middleTablePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      m_middleTablePanel.ColumnCount = 3;
      m_middleTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      m_middleTablePanel.ColumnStyles.Add(new ColumnStyle());
      m_middleTablePanel.ColumnStyles.Add(new ColumnStyle());
      m_middleTablePanel.Controls.Add(m_lblUnit, 1, 0);
      m_middleTablePanel.Controls.Add(m_lblRectifier, 2, 0);
      m_middleTablePanel.Controls.Add(_barControl, 0, 0);
      m_middleTablePanel.Dock = DockStyle.Fill;
      m_middleTablePanel.Location = new System.Drawing.Point(0, 0);
      m_middleTablePanel.RowCount = 1;
      m_middleTablePanel.RowStyles.Add(new RowStyle());
      m_middleTablePanel.Size = new Size(276, 71);
      m_middleTablePanel.TabIndex = 0;
      // 
      // m_lblUnit
      // 
      m_lblUnit.AutoSize = true;
      m_lblUnit.Dock = DockStyle.Fill;
      m_lblUnit.Location = new System.Drawing.Point(226, 0);
      m_lblUnit.Size = new Size(22, 71);
      m_lblUnit.TabIndex = 0;
      m_lblUnit.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // m_lblRectifier
      // 
      m_lblRectifier.AutoSize = true;
      m_lblRectifier.Dock = DockStyle.Fill;
      m_lblRectifier.Location = new System.Drawing.Point(254, 0);
      m_lblRectifier.Size = new Size(19, 71);
      m_lblRectifier.TabIndex = 1;
      m_lblRectifier.TextAlign = ContentAlignment.MiddleCenter;
      // 
      // _barControl
      // 
      _barControl.AutoSize = true;
      _barControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      _barControl.BackColor = SystemColors.Control;
      _barControl.Dock = DockStyle.Fill;
      _barControl.Location = new System.Drawing.Point(3, 3);
      _barControl.Size = new Size(217, 65);
      _barControl.TabIndex = 0;
      // 
      // m_toolTip
      // 
      m_toolTip.AutoPopDelay = 10000;
      m_toolTip.InitialDelay = 500;
      m_toolTip.ReshowDelay = 100;
      // 
      // MimicValueIndicator
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.None;
      BorderStyle = BorderStyle.FixedSingle;
      Controls.Add(m_middlePanel);
      Controls.Add(m_captionTablePanel);
      Size = new Size(276, 96);
      m_captionTablePanel.ResumeLayout(false);
      m_captionTablePanel.PerformLayout();
      m_middlePanel.ResumeLayout(false);
      m_middlePanel.PerformLayout();
      m_middleTablePanel.ResumeLayout(false);
      m_middleTablePanel.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion

    #region IMimicRuntimeComponent

    /// <summary>
    /// Set by Start and cleared by Stop.
    /// </summary>
    public bool IsRunning
    {
      get;
      private set;
    }
    /// <summary>
    /// Creates a WinForms timer, whose Tick runs on the UI thread, firing at the context's GUI
    /// update rate. The live buffer, min/max identifiers and timeout flag are reset under the
    /// live-data lock so old data from a previous run is not shown.
    /// </summary>
    public void Start(MimicRuntimeContext context)
    {
      lock (_liveDataLock)
      {
        _historicalData.Clear();
        _refreshTimer = new System.Windows.Forms.Timer();
        _refreshTimer.Tick += RefreshTimerTick;
        _refreshTimer.Interval = context.GuiUpdateRateInMs;
        _refreshTimer.Start();
        IsRunning = true;

        _model.MinMaxId = Guid.Empty;
        _minMaxLastId = Guid.Empty;
        _model.Timeout = false;
      }
    }

    /// <summary>
    /// Stopping detaches the tick handler and drops the timer; buffered data and the last item stay
    /// until the next Start.
    /// </summary>
    public void Stop()
    {
      ToolTipText = string.Empty;
      IsRunning = false;
      if (this._refreshTimer != null)
      {
        this._refreshTimer.Stop();
        this._refreshTimer.Tick -= this.RefreshTimerTick;
        this._refreshTimer = null;
      }
    }
    /// <summary>
    /// Returns false at once when no entity is shown. Otherwise only items with a measurement for
    /// the current node's id are buffered. The newest matching item in the whole buffer becomes
    /// _lastItem, so the result is true as long as any such item is buffered, even if this batch
    /// had none.
    /// </summary>
    public bool ReceiveLiveData(IEnumerable<ILantariaDataItem> data, DateTime sendingTime)
    {
      if (CurrentConfigurationNode == null)
        return false;

      // Any delivery clears the timeout flag before the buffer is examined.
      _model.Timeout = false;
      lock (_liveDataLock)
      {
        _historicalData.AddRange(data.Where(d => d.HasMeasurement && d.EntityIdentifier.Id.Equals(CurrentConfigurationNode.Id)).ToList());
        _lastItem = _historicalData.LastOrDefault(d => d.EntityIdentifier.Id.Equals(CurrentConfigurationNode.Id));
        _lastReceivedItemTime = sendingTime;
        // Runs inside the lock because it trims the shared buffer and writes the min/max fields
        // that ForceRefresh reads.
        ComputeMinMax();
      }
      return _lastItem != null;
    }

    /// <summary>
    /// Switches a channel association to the variable with exactly this name (case-sensitive).
    /// Returns false when the name is already shown, no node is associated, or the node is not a
    /// processing block or point; in the last case IsChannel is also set to false.
    /// </summary>
    public bool TrySetVariable(string variableName)
    {
      if (CurrentConfigurationNode != null && CurrentConfigurationNode.Name == variableName)
        return false;
      var currentConfigNode = ConfigurationNodes.FirstOrDefault();
      if (currentConfigNode == null)
        return false;

      _model.IsChannel = currentConfigNode is ProcessingBlock || currentConfigNode is IPoint;
      if (!_model.IsChannel)
        return false;

      // Preferred units are cleared before the search, even if no matching variable is found
      // afterwards.
      _model.PrefAmplitudeUnit = null;
      _model.PrefFrequencyUnit = null;
      _model.PrefPhaseUnit = null;

      // Points are searched in the machinery view, processing blocks in their own subtree.
      var dataEntities = currentConfigNode is IPoint ? currentConfigNode.FindAllFromView(i => i is IDataEntity, true, false, ConfigurationView.Machinery) : currentConfigNode.FindAll(i => i is IDataEntity, true, false);

      var newEntity = dataEntities.OfType<IDataEntity>().FirstOrDefault(e => e.Name.Equals(variableName));
      if (newEntity != null)
      {
        CurrentConfigurationNode = newEntity;
        HandleDataEntityChange(newEntity, false);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Marks a timeout unless a measured item was received within the timeout of the update timer
    /// control in the sender's first group. For example, with a 5 s timeout, an item sent 3 s ago
    /// keeps the indicator current, one sent 6 s ago sets Timeout. Without a timer control or any
    /// received item, Timeout is always set.
    /// </summary>
    public void NotifyTimeout(IMimicComponent timeoutSender)
    {
      var timerControl = timeoutSender.Groups.FirstOrDefault()?.Members
                                    .OfType<MimicUpdateTimerControl>()
                                    .FirstOrDefault();
      if (_lastItem != null && _lastReceivedItemTime.HasValue && _lastItem.HasMeasurement)
      {
        if (timerControl?.Model is MimicUpdateTimerControlModel model && _lastReceivedItemTime.Value >= LantariaEnvironment.Instance.Now.AddMilliseconds(-model.Timeout.ConvertToMillisecond()))
          return;
      }

      _model.Timeout = true;
    }

    /// <summary>
    /// A new variable invalidates the buffered history and the min/max, which are cleared under the
    /// lock before refreshing. The baselines of the node are then fetched again; on failure an
    /// empty list is kept and the error logged. With no current node the previous baselines remain.
    /// </summary>
    public void SelectedVariableChanged(MimicSelectVariableMessage message, IDataHandlingAnalysisParametersProvider analysisParametersProvider)
    {
      lock (_liveDataLock)
      {
        _model.MinMaxId = Guid.Empty;
        _minMaxLastId = Guid.Empty;
        _model.DataItem = null;
        _historicalData.Clear();
      }
      ForceRefresh();

      // Removing the handler before adding it keeps exactly one subscription per provider, because
      // removing a handler that is not attached has no effect in C#.
      analysisParametersProvider.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;

      if (CurrentConfigurationNode != null)
      {
        try
        {
          _analysisParameters = analysisParametersProvider.GetAnalysisParameters(CurrentConfigurationNode.AnalysisParameterEntities.Values
                                                                                     .Where(e => e.Definition == AnalysisParameterDefinitionProvider.BaseLine)
                                                                                     .Select(e => e.Identifier).ToArray());
        }
        catch (Exception ex)
        {
          _analysisParameters = new IAnalysisParameterItem[0];
          _logger.Error(ex, "Unable to retrieve baseline of selected configuration node.");
        }
      }

      analysisParametersProvider.AnalysisParameterItemChanged += OnAnalysisParameterItemChanged;
    }

    /// <summary>
    /// History is dropped only when the requested dimension is one the entity offers and differs
    /// from the one shown; a null entity offers none, so nothing is reset.
    /// </summary>
    public void SelectedDimensionChanged(MimicSelectDimensionMessage message)
    {
      lock (_liveDataLock)
      {
        IDataEntity entity = (IDataEntity)CurrentConfigurationNode;
        if (this.GetAvailableDimensions(entity).Contains(message.Dimension) && message.Dimension != _model.FinalDimension)
        {
          _model.MinMaxId = Guid.Empty;
          _minMaxLastId = Guid.Empty;
          _historicalData.Clear();
          _model.DataItem = null;
        }
      }
      ForceRefresh();
    }

    public void SelectedValueTypeChanged(MimicSelectValueTypeMessage message, IDataHandlingAnalysisParametersProvider analysisParametersProvider)
    {
      lock ( _liveDataLock)
      {
        analysisParametersProvider.AnalysisParameterItemChanged -= OnAnalysisParameterItemChanged;
        // Setting the value type raises a model change that recomputes the value and severity
        // chart in ProcessModelChanges.
        _model.ValueType = message.ValueType;
        // Baselines are fetched here only if none were loaded yet; a failure leaves an empty
        // sequence, so later calls do not retry.
        if (_analysisParameters == null && CurrentConfigurationNode != null)
        {
          try
          {
            _analysisParameters = analysisParametersProvider.GetAnalysisParameters(CurrentConfigurationNode.AnalysisParameterEntities.Values
                                                                                       .Where(e => e.Definition == AnalysisParameterDefinitionProvider.BaseLine)
                                                                                       .Select(e => e.Identifier).ToArray());
          }
          catch (Exception ex)
          {
            _analysisParameters = Enumerable.Empty<IAnalysisParameterItem>();
            _logger.Error(ex, "Unable to retrieve baseline of selected configuration node.");
          }
        }
        analysisParametersProvider.AnalysisParameterItemChanged += OnAnalysisParameterItemChanged;
      }

      ForceRefresh();
    }

    /// <summary>
    /// Overridden with an empty body, so changes of ConfigurationNodes cause no reaction here; the
    /// indicator updates through HandleDrop, Bind and TrySetVariable.
    /// </summary>
    protected override void HandleConfigurationNodesChanged()
    {
    }

    /// <summary>
    /// Computes min and max over buffered items younger than the model's lifetime, walking from the
    /// newest item backwards. The loop runs while i &gt; 0, so the item at index 0 is never
    /// counted. Example with a 10 s lifetime and items aged 12, 8 and 3 s: the 3 s and 8 s items
    /// are counted, then the loop stops at index 0. Must be called under _liveDataLock.
    /// </summary>
    private void ComputeMinMax()
    {
      if (CurrentConfigurationNode == null)
      {
        _historicalData.Clear();
        _minMaxLastId = Guid.Empty;
        return;
      }

      // Items of a previously shown node are discarded, so after this every remaining item belongs
      // to the current node.
      _historicalData.RemoveAll(d => !d.EntityIdentifier.Id.Equals(CurrentConfigurationNode.Id));

      int i = _historicalData.Count - 1;
      // With exactly one buffered item no min/max is published.
      if (i == 0)
      {
        _minMaxLastId = Guid.Empty;
      }

      _maxValue = float.NegativeInfinity;
      _minValue = float.PositiveInfinity;

      // Item timestamps are subtracted from UTC now, so they are treated as UTC.
      var now = DateTime.Now.ToUniversalTime();

      TimeSpan lifeTime = MimicHelper.LifeTimeToTimespan(_model.LifeTimeUnit, _model.LifeTime);
      int lifeTimeMs = (int)lifeTime.TotalMilliseconds;
      while (i > 0)
      {
        var current = _historicalData[i];
        if (now.Subtract(current.TimeStamp).TotalMilliseconds < lifeTimeMs)
        {
          float val = ValueFromDataItem(current);
          if (val > _maxValue)
          {
            _maxValue = val;
          }

          if (val < _minValue)
          {
            _minValue = val;
          }

          // Because of the filter above this is always the current node's id, which tells
          // ForceRefresh that the min/max belongs to that node.
          _minMaxLastId = current.EntityIdentifier.Id;
        }
        else
        {
          // The first expired item ends the walk; RemoveRange removes the i items before it and
          // leaves the expired item itself at index 0. With ages 15, 12 and 3 s, only the 15 s
          // item is removed.
          _historicalData.RemoveRange(0, i);
          break;
        }

        --i;
      }

      // Baseline mode has no meaningful spread, and a window with no counted items still holds the
      // infinite start values; both collapse to 0..0.
      if (_model.ValueType == ValueType.Baseline || (float.IsNegativeInfinity(_maxValue) && float.IsPositiveInfinity(_minValue)))
      {
        _minValue = _maxValue = 0.0f;
      }
    }

    private void RefreshTimerTick(object sender, EventArgs e)
    {
      ForceRefresh();
    }

    /// <summary>
    /// Polls sibling variable selectors, then publishes the newest item and the min/max into the
    /// model. The flag makes a nested call, such as one triggered by the model changes made here,
    /// return without doing anything.
    /// </summary>
    private void ForceRefresh()
    {
      if (!_isRefreshing)
      {
        _isRefreshing = true;
        try
        {
          var group = Groups.FirstOrDefault();
          if (group != null)
          {
            foreach (MimicVariableSelector variableSelector in group.Members.OfType<MimicVariableSelector>())
            {
              var curVariable = variableSelector.CurrentVariable;
              // Each selector's variable is compared with the last one applied, so TrySetVariable
              // runs only when a selection actually changed.
              if (curVariable != _lastVariable)
              {
                TrySetVariable(curVariable);
                _lastVariable = curVariable;
              }
            }
          }

          lock (_liveDataLock)
          {
            if (_lastItem != null && _model.DataItem != _lastItem)
            {
              // Setting DataItem raises a model change that recomputes the displayed value through
              // ValueFromDataItem.
              _model.DataItem = _lastItem;
            }
            // The min/max is published only when it was computed for the node currently shown;
            // otherwise an empty MinMaxId marks it as not valid.
            if (CurrentConfigurationNode != null && _minMaxLastId.Equals(CurrentConfigurationNode.Id))
            {
              NRange1DF newRange = new NRange1DF(_minValue, _maxValue);
              // The bounds are swapped if they arrive reversed, so the range always runs from low
              // to high.
              if (_minValue > _maxValue)
                newRange.Invert();
              _model.MinMax = newRange;
              _model.MinMaxId = _minMaxLastId;
            }
            else
            {
              _model.MinMaxId = Guid.Empty;
            }
          }
        }
        finally
        {
          _isRefreshing = false;
        }
      }
    }
    #endregion

    /// <summary>
    /// Items received for the current node, oldest first, trimmed by ComputeMinMax to the lifetime
    /// window.
    /// </summary>
    private readonly List<ILantariaDataItem> _historicalData = new List<ILantariaDataItem>();
    /// <summary>
    /// Guards the buffer, _lastItem, the min/max fields and _minMaxLastId between ReceiveLiveData
    /// and the UI-thread refresh.
    /// </summary>
    private readonly object _liveDataLock = new object();
    private ToolTip m_toolTip;
    private System.Windows.Forms.Timer _refreshTimer;
    private bool _isRefreshing;
    private ILantariaDataItem _lastItem;
    /// <summary>
    /// Variable last applied from a selector; compared on every refresh.
    /// </summary>
    private string _lastVariable;
    private float _minValue;
    private float _maxValue;
    private Guid _minMaxLastId;
    private DateTime? _lastReceivedItemTime;
    /// <summary>
    /// Baseline parameters of the current node; null until first fetched, empty after a failed
    /// fetch.
    /// </summary>
    private IEnumerable<IAnalysisParameterItem> _analysisParameters;
    private static readonly Lantaria.Logger _logger = LoggerProvider.GetLogger(typeof (MimicValueIndicator).FullName);

    /// <summary>
    /// Applied to the value area and its labels, but not to the caption, which has its own tooltip
    /// for truncated text.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ToolTipText
    {
      get => _toolTipText;
      private set
      {
        if (value == _toolTipText)
          return;
        _toolTipText = value;
        this.m_toolTip.SetToolTip(m_middlePanel, value);
        this.m_toolTip.SetToolTip(m_middleTablePanel, value);
        this.m_toolTip.SetToolTip(_barControl, value);
        this.m_toolTip.SetToolTip(m_lblUnit, value);
        this.m_toolTip.SetToolTip(m_lblRectifier, value);
        this._barControl.SetToolTipText(value);
      }
    }
    /// <summary>
    /// Returns the last baseline item, or null when none are loaded, and records in the model
    /// whether a baseline exists.
    /// </summary>
    public IAnalysisParameterItem GetCurrentAnalysisParameter()
    {
      IAnalysisParameterItem baseline = null;
      if (_analysisParameters != null)
      {
        baseline = _analysisParameters.LastOrDefault();
      }
      _model.HasCurrentBaseline = baseline != null;
      return baseline;
    }

    /// <summary>
    /// Baseline value of the entity for the final dimension, converted from the baseline rectifier
    /// to the entity's measured rectifier and then into the current unit, or the original unit if
    /// none. Returns NaN and clears HasCurrentBaseline when no matching baseline item exists;
    /// returns 0 in design mode.
    /// </summary>
    private float BaselineValueFromDataEntity(IDataEntity dataEntity)
    {
      //Don't bind during non-runtime
      if (DesignMode)
      {
        return 0.0f;
      }

      IAnalysisParameterItem analysisParameterItem = null;

      // The first baseline item is used; in Data mode no item is selected, so the result is NaN.
      if (_model.ValueType == ValueType.Baseline || _model.ValueType == ValueType.Delta)
      {
        analysisParameterItem = _analysisParameters?.FirstOrDefault();
      }

      Rectifier measuredDataRectifier = null;
      PhysicalValue baselinePhysicalValue = null;
      Rectifier baselineRectifier = null;

      if (dataEntity.DataType == DataType.Scalar)
      {
        measuredDataRectifier = dataEntity.PreferredRectifier;
        if (analysisParameterItem is ScalarAnalysisParameterItem scalarBaselineParamItem)
        {
          baselinePhysicalValue = scalarBaselineParamItem.Value;
          baselineRectifier = scalarBaselineParamItem.Rectifier;
        }
      }
      else if (dataEntity.DataType == DataType.Vector || dataEntity.DataType == DataType.Cartesian)
      {
        IVectorDataEntity vectorDataEntity = (IVectorDataEntity)dataEntity;
        if (analysisParameterItem is VectorAnalysisParameterItem vectorBaselineParamItem)
        {
          if (_model.FinalDimension == PhysicalDimension.Phase)
          {
            measuredDataRectifier = vectorDataEntity.PhasePreferredRectifier;
            baselinePhysicalValue = vectorBaselineParamItem.PhaseValue;
            baselineRectifier = vectorBaselineParamItem.PhaseRectifier;
          }
          else
          {
            measuredDataRectifier = vectorDataEntity.PreferredRectifier;
            baselinePhysicalValue = vectorBaselineParamItem.AmplitudeValue;
            baselineRectifier = vectorBaselineParamItem.AmplitudeRectifier;
          }
        }
        else
        {
          // A vector without a vector baseline only gets its phase rectifier, and the result is
          // NaN because no baseline value was found.
          measuredDataRectifier = vectorDataEntity.PhasePreferredRectifier;
        }
      }
      else if (dataEntity.DataType == DataType.Phasor)
      {
        IPhasorDataEntity phasor = (IPhasorDataEntity)dataEntity;
        if (analysisParameterItem is PhasorAnalysisParameterItem phasorBaselineParamItem)
        {
          switch (_model.FinalDimension)
          {
            case PhysicalDimension.Amplitude:
              measuredDataRectifier = phasor.PreferredRectifier;
              baselinePhysicalValue = phasorBaselineParamItem.AmplitudeValue;
              baselineRectifier = phasorBaselineParamItem.AmplitudeRectifier;
              break;
            case PhysicalDimension.Phase:
              measuredDataRectifier = phasor.PhasePreferredRectifier;
              baselinePhysicalValue = phasorBaselineParamItem.PhaseValue;
              baselineRectifier = phasorBaselineParamItem.PhaseRectifier;
              break;
            // Frequency has no measured rectifier, so the frequency baseline is converted only by
            // unit.
            case PhysicalDimension.Frequency:
              baselinePhysicalValue = phasorBaselineParamItem.FrequencyValue;
              baselineRectifier = phasorBaselineParamItem.FrequencyRectifier;
              break;
          }
        }
      }
      else if (dataEntity.DataType == DataType.FrequencyLine)
      {
        if (analysisParameterItem is FrequencyLineAnalysisParameterItem freqLineBaselineParamItem)
        {
          if (_model.FinalDimension == PhysicalDimension.Frequency)
          {
            baselinePhysicalValue = freqLineBaselineParamItem.FrequencyValue;
            baselineRectifier = freqLineBaselineParamItem.FrequencyRectifier;
          }
          else
          {
            baselinePhysicalValue = freqLineBaselineParamItem.AmplitudeValue;
            baselineRectifier = freqLineBaselineParamItem.AmplitudeRectifier;
          }
        }
      }

      if (baselinePhysicalValue != null)
      {
        _model.HasCurrentBaseline = true;
        float val = baselinePhysicalValue.Value;

        if (baselineRectifier != null && measuredDataRectifier != null)
        {
          val = baselineRectifier.ConvertTo(measuredDataRectifier, val);
        }

        Unit unit = _model.CurrentUnit ?? _originalUnit;
        return new PhysicalValue(val, baselinePhysicalValue.Unit, true).ConvertTo(unit).Value;
      }
      _model.HasCurrentBaseline = false;
      return float.NaN;
    }
    /// <summary>
    /// Turns a received item into the displayed number for the final dimension. In Delta mode the
    /// baseline is subtracted from the measurement; in Baseline mode the baseline replaces it. Then
    /// the value is converted from the measured rectifier to the preferred one, and from
    /// _originalUnit into the current unit. A null item gives NaN; design mode gives 0.
    /// </summary>
    private float ValueFromDataItem(ILantariaDataItem item)
    {
      //Don't bind during non-runtime
      if (DesignMode)
      {
        return 0.0f;
      }
      if (item == null)
      {
        return float.NaN;
      }
      IAnalysisParameterItem analysisParameterItem = null;

      if (_model.ValueType == ValueType.Baseline  || _model.ValueType == ValueType.Delta)
      {
        analysisParameterItem = _analysisParameters?.FirstOrDefault();
      }

      float returnValue = float.NaN;
      Rectifier dataRectifier = null;
      Rectifier baselineDataRectifier = null;
      PhysicalValue baselinePhysicalValue = null;
      Rectifier baselineRectifier = null;
      if (item.DataType == DataType.Scalar)
      {
        ILantariaScalarDataItem scalarItem = (ILantariaScalarDataItem)item;
        float val = scalarItem.Value;
        // A baseline item is used only when both its CLR type and its declared parameter type
        // match the item's data type.
        if (analysisParameterItem is ScalarAnalysisParameterItem scalarBaselineParamItem
              && analysisParameterItem.Type == AnalysisParameterType.Scalar)
        {
          // The baseline is brought into the reference unit and the measured rectifier so it is in
          // the same terms as the raw value. For example, a measured 7.0 against a baseline of 5.0
          // in the same unit and rectifier gives 2.0 in Delta mode and 5.0 in Baseline mode.
          float baselineRefVal = GetBaselineReferenceValue(scalarBaselineParamItem.Value, scalarBaselineParamItem.Rectifier, scalarItem.Configuration.MeasuredDataRectifier);
          if (_model.ValueType == ValueType.Delta)
          {
            val = val - baselineRefVal;
          }
          else
          {
            val = baselineRefVal;
          }
          baselinePhysicalValue = scalarBaselineParamItem.Value;
          baselineRectifier = scalarBaselineParamItem.Rectifier;
        }
        dataRectifier = scalarItem.Configuration.MeasuredDataRectifier;
        baselineDataRectifier = scalarItem.Configuration.PreferredRectifier;
        returnValue = val;
      }
      else if (item.DataType == DataType.Vector)
      {
        ILantariaVectorDataItem vectorItem = (ILantariaVectorDataItem)item;
        LantariaPolarValue value = vectorItem.Value;
        if (analysisParameterItem is VectorAnalysisParameterItem vectorBaselineParamItem
              && analysisParameterItem.Type == AnalysisParameterType.Vector)
        {
          float amplitudeBaselineRefVal = GetBaselineReferenceValue(vectorBaselineParamItem.AmplitudeValue, vectorBaselineParamItem.AmplitudeRectifier, vectorItem.Configuration.MeasuredDataRectifier);
          float phaseBaselineRefVal = GetBaselineReferenceValue(vectorBaselineParamItem.PhaseValue, vectorBaselineParamItem.PhaseRectifier, vectorItem.Configuration.PhaseMeasuredDataRectifier);
          // Amplitude and phase baselines are combined into one polar value so the subtraction is
          // done on the value as a whole, not on each component separately.
          LantariaPolarValue baselineCartesianValue = new LantariaPolarValue(amplitudeBaselineRefVal, phaseBaselineRefVal);
          if (_model.ValueType == ValueType.Delta)
          {
            value = value - baselineCartesianValue;
          }
          else
          {
            value = baselineCartesianValue;
          }
          if (_model.FinalDimension == PhysicalDimension.Phase)
          {
            baselinePhysicalValue = vectorBaselineParamItem.PhaseValue;
            baselineRectifier = vectorBaselineParamItem.PhaseRectifier;
          }
          else
          {
            baselinePhysicalValue = vectorBaselineParamItem.AmplitudeValue;
            baselineRectifier = vectorBaselineParamItem.AmplitudeRectifier;
          }
        }
        if (_model.FinalDimension == PhysicalDimension.Phase)
        {
          returnValue = value.Phase;
          dataRectifier = vectorItem.Configuration.PhaseMeasuredDataRectifier;
          baselineDataRectifier = vectorItem.Configuration.PhasePreferredRectifier;
        }
        else
        {
          returnValue = value.Amplitude;
          dataRectifier = vectorItem.Configuration.MeasuredDataRectifier;
          baselineDataRectifier = vectorItem.Configuration.PreferredRectifier;
        }
      }
      else if (item.DataType == DataType.Phasor)
      {
        ILantariaPhasorDataItem phasorItem = (ILantariaPhasorDataItem)item;
        LantariaPhasorValue value = phasorItem.Value;
        if (analysisParameterItem is PhasorAnalysisParameterItem phasorBaselineParamItem
              && analysisParameterItem.Type == AnalysisParameterType.Phasor)
        {
          float amplitudeBaselineRefVal = GetBaselineReferenceValue(phasorBaselineParamItem.AmplitudeValue, phasorBaselineParamItem.AmplitudeRectifier, phasorItem.Configuration.MeasuredDataRectifier);
          float phaseBaselineRefVal = GetBaselineReferenceValue(phasorBaselineParamItem.PhaseValue, phasorBaselineParamItem.PhaseRectifier, phasorItem.Configuration.PhaseMeasuredDataRectifier);
          // The phasor baseline is built with frequency 0.
          LantariaPhasorValue baselineCartesianValue = new LantariaPhasorValue(amplitudeBaselineRefVal, phaseBaselineRefVal, 0f);
          if (_model.ValueType == ValueType.Delta)
          {
            value = value - baselineCartesianValue;
          }
          else
          {
            value = baselineCartesianValue;
          }
          switch (_model.FinalDimension)
          {
            case PhysicalDimension.Amplitude:
            default:
              baselinePhysicalValue = phasorBaselineParamItem.AmplitudeValue;
              baselineRectifier = phasorBaselineParamItem.AmplitudeRectifier;
              break;
            case PhysicalDimension.Phase:
              baselinePhysicalValue = phasorBaselineParamItem.PhaseValue;
              baselineRectifier = phasorBaselineParamItem.PhaseRectifier;
              break;
            case PhysicalDimension.Frequency:
              baselinePhysicalValue = phasorBaselineParamItem.FrequencyValue;
              baselineRectifier = phasorBaselineParamItem.FrequencyRectifier;
              break;
          }
        }
        switch (_model.FinalDimension)
        {
          case PhysicalDimension.Amplitude:
          default:
            returnValue = value.Amplitude;
            dataRectifier = phasorItem.Configuration.MeasuredDataRectifier;
            baselineDataRectifier = phasorItem.Configuration.PreferredRectifier;
            break;
          case PhysicalDimension.Phase:
            returnValue = value.Phase;
            dataRectifier = phasorItem.Configuration.PhaseMeasuredDataRectifier;
            baselineDataRectifier = phasorItem.Configuration.PhasePreferredRectifier;
            break;
          case PhysicalDimension.Frequency:
            returnValue = value.Frequency;
            break;
        }
      }
      else if (item.DataType == DataType.FrequencyLine)
      {
        ILantariaFrequencyLineDataItem freqLine = (ILantariaFrequencyLineDataItem)item;
        LantariaFrequencyLineValue value = freqLine.Value;
        if (analysisParameterItem is FrequencyLineAnalysisParameterItem freqLineBaselineParamItem
              && analysisParameterItem.Type == AnalysisParameterType.FrequencyLine)
        {
          float amplitudeBaselineRefVal = GetBaselineReferenceValue(freqLineBaselineParamItem.AmplitudeValue, freqLineBaselineParamItem.AmplitudeRectifier, freqLine.Configuration.MeasuredDataRectifier);
          // The baseline has frequency 0; Delta subtracts only the amplitude and keeps the
          // measured frequency, while Baseline mode shows frequency 0.
          LantariaFrequencyLineValue baselineFreqLineValue = new LantariaFrequencyLineValue(amplitudeBaselineRefVal, 0f);
          if (_model.ValueType == ValueType.Delta)
          {
            value = new LantariaFrequencyLineValue(value.Amplitude - baselineFreqLineValue.Amplitude, value.Frequency);
          }
          else
          {
            value = baselineFreqLineValue;
          }
          if (_model.FinalDimension == PhysicalDimension.Frequency)
          {
            baselinePhysicalValue = freqLineBaselineParamItem.FrequencyValue;
            baselineRectifier = freqLineBaselineParamItem.FrequencyRectifier;
          }
          else
          {
            baselinePhysicalValue = freqLineBaselineParamItem.AmplitudeValue;
            baselineRectifier = freqLineBaselineParamItem.AmplitudeRectifier;
          }
        }
        // Frequency values get no rectifier conversion, since both rectifiers stay null.
        if (_model.FinalDimension == PhysicalDimension.Frequency)
        {
          returnValue = value.Frequency;
        }
        else
        {
          dataRectifier = freqLine.Configuration.MeasuredDataRectifier;
          baselineDataRectifier = freqLine.Configuration.PreferredRectifier;
          returnValue = value.Amplitude;
        }
      }
  
      // NaN is returned before any conversion or baseline tooltip handling.
      if (float.IsNaN(returnValue))
        return float.NaN;

      if (dataRectifier != null && baselineDataRectifier != null)
      {
        returnValue = dataRectifier.ConvertTo(baselineDataRectifier, returnValue);
      }
      returnValue = this.ConvertUnit(returnValue);

      // This block only updates HasCurrentBaseline and, in Delta mode, the tooltip text;
      // returnValue was fixed above.
      if (baselinePhysicalValue != null)
      {
        _model.HasCurrentBaseline = true;
        float val = baselinePhysicalValue.Value;
        if (baselineDataRectifier != null && baselineRectifier != null)
        {
          // For phase in a non-reference unit the baseline goes to the reference unit before the
          // rectifier conversion and back afterwards, so the rectifier is applied in reference
          // units.
          if (PhysicalDimension.Phase == _model.FinalDimension && baselinePhysicalValue.Unit != baselinePhysicalValue.Unit.ReferenceUnit)
          {
            val = baselinePhysicalValue.Unit.ConvertToReference(val);
          }
          val = baselineRectifier.ConvertTo(baselineDataRectifier, val);
          if (PhysicalDimension.Phase == _model.FinalDimension && baselinePhysicalValue.Unit != baselinePhysicalValue.Unit.ReferenceUnit)
          {
            val = baselinePhysicalValue.Unit.ConvertFromReference(val);
          }
        }
        Unit unit = _model.CurrentUnit ?? _originalUnit;
        PhysicalValue correspondingBaselineValue = new PhysicalValue(val, baselinePhysicalValue.Unit, true);
        correspondingBaselineValue = correspondingBaselineValue.ConvertTo(unit);
        if (ValueType.Delta == _model.ValueType)
        {
          string baselineText = string.Format(Properties.Resources.MimicValueIndicator_BaselineValueFormat, correspondingBaselineValue);
          // This method also runs on the thread that calls ReceiveLiveData, through ComputeMinMax,
          // so the tooltip change is marshalled to the main thread.
          this.BeginInvokeInMainThread(() => ToolTipText = baselineText);
        }
      }
      else
      {
        _model.HasCurrentBaseline = false;
      }
      return returnValue;
    }
    /// <summary>
    /// Baseline in its quantity's reference unit, converted into the measured rectifier when both
    /// rectifiers are known and differ.
    /// </summary>
    private static float GetBaselineReferenceValue(PhysicalValue baselinePhysicalValue, Rectifier baselineRectifier, Rectifier measuredDataRectifier)
    {
      PhysicalValue referenceBaselinePhysicalValue = baselinePhysicalValue.Unit.ReferenceUnit == baselinePhysicalValue.Unit ? baselinePhysicalValue : baselinePhysicalValue.ConvertToReference();
      if (baselineRectifier != null && measuredDataRectifier != null && !baselineRectifier.Equals(measuredDataRectifier))
      {
        return baselineRectifier.ConvertTo(measuredDataRectifier, referenceBaselinePhysicalValue.Value);
      }
      return referenceBaselinePhysicalValue.Value;
    }

    /// <summary>
    /// Converts a measured value from the entity's reference unit (_originalUnit) into the display
    /// unit; with no display unit it stays in the reference unit.
    /// </summary>
    private float ConvertUnit(float originalValue)
    {
      Unit targetUnit = _model.CurrentUnit ?? _originalUnit;
      return ConvertUnit(originalValue, _originalUnit, targetUnit);
    }
    /// <summary>
    /// Equal units, or a missing unit on either side, return the value unchanged; otherwise the
    /// value goes through the shared reference unit.
    /// </summary>
    private static float ConvertUnit(float originalValue, Unit originalValueUnit, Unit targetUnit)
    {
      if (originalValueUnit == targetUnit)
        return originalValue;
      if (targetUnit != null && originalValueUnit != null)
      {
        float refValue = originalValueUnit.ConvertToReference(originalValue);
        return targetUnit.ConvertFromReference(refValue);
      }
      return originalValue;
    }
    /// <summary>
    /// Amplitude range from the entity's full-display limits, converted into the current unit.
    /// Equal limits are widened by one, e.g. 0..0 becomes 0..1 before conversion, and a reversed
    /// range is inverted so Begin is at most End. Non-static entities give an empty range.
    /// </summary>
    private NRange1DF GetDefaultRange(IDataEntity item)
    {
      if (item is IStaticDataEntity staticDataEntity)
      {
        PhysicalValue min = staticDataEntity.MinFullDisplayValue;
        PhysicalValue max = staticDataEntity.MaxFullDisplayValue;
        if (min.Value == max.Value)
        {
          max.Value = min.Value + 1;
        }
        NRange1DF range = new NRange1DF(ConvertUnit(min.Value, min.Unit, _model.CurrentUnit), ConvertUnit(max.Value, max.Unit, _model.CurrentUnit));
        if (range.Begin > range.End)
          range.Invert();
        return range;
      }
      return new NRange1DF();
    }

    /// <summary>
    /// Reacts to baseline changes reported by the provider: the baselines of the current node are
    /// fetched again from the sender, an empty list is kept on failure, and a refresh runs on the
    /// UI thread.
    /// </summary>
    private void OnAnalysisParameterItemChanged(object sender, EventArgs<AnalysisParameterItemChangedNotification> args)
    {
      if (args.Data != null)
      {
        // Notifications for other nodes, or while no node is resolved, are ignored.
        if (this.CurrentConfigurationNode != null && args.Data.ConfigurationNodeId.Equals(this.CurrentConfigurationNode.Id))
        {
          try
          {
            _analysisParameters = ((Client.DataInterfaces.AnalysisParameters.IAnalysisParametersProvider)sender).GetAnalysisParameters(CurrentConfigurationNode.AnalysisParameterEntities.Values
                               .Where(e => e.Definition == AnalysisParameterDefinitionProvider.BaseLine)
                               .Select(e => e.Identifier).ToArray());
          }
          catch (Exception ex)
          {
            _analysisParameters = new IAnalysisParameterItem[0];
            _logger.Error(ex, "Unexpected error while retrieving Baseline on analysis parameter changed");
          }
          // The provider may raise this event off the UI thread, so the refresh is queued with
          // BeginInvoke in that case.
          if (InvokeRequired)
          {
            BeginInvoke(new MethodInvoker(ForceRefresh));
          }
          else
          {
            ForceRefresh();
          }
        }
      }
    }
  }
}
