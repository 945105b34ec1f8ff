/*
 * Manages the axes and curves of one plot axis system, their active state, their error messages
 * and their XML persistence. Axes are kept per AxisId and curves in a list, each guarded by its
 * own recursive reader-writer lock; add and remove calls change state under the write lock and
 * raise their events after the lock is released. ReadXml stores only axis Guids and curve
 * descriptors; ResolveAxes later turns the stored Guids into Axis objects through the PlotModel.
 * Adding a curve drops its matching stored descriptor, so WriteXml writes live curves plus any
 * descriptors still unmatched. Active state and errors are pushed down to every curve, and the
 * errors are then collected back into Errors, which raises ErrorChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Dimensions;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesDimensions;

// ReSharper disable LoopCanBeConvertedToQuery
namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
  using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
  public abstract class AxisSystem : IAxisSystemElement, IDisposable, IXmlSerializable
  {
    private const string XML_ELEMENT_AXISSYSTEM        = "AxisSystem";
    private const string XML_ELEMENT_AXES              = "Axes";
    private const string XML_ELEMENT_AXISITEM          = "Item";
    private const string XML_ELEMENT_CURVES            = "Curves";
    private const string XML_ATTRIBUTE_AXISITEMID      = "Id";
    private const string XML_ATTRIBUTE_AXISITEMAXISID  = "AxisId";
    private const string XML_ATTRIBUTE_SUBAREA_COMPONENTTYPE = "SubAreaComponentType";

    /// <summary>
    /// Axis Guids read from XML, waiting for ResolveAxes; each resolved Guid is removed, so
    /// unresolved ones stay for a later call.
    /// </summary>
    private readonly Dictionary<AxisId, List<Guid>> m_axisDescriptors = new Dictionary<AxisId, List<Guid>>();
    /// <summary>
    /// Axes per AxisId, guarded by AxesReaderWriterLock. One axis may be listed under several
    /// AxisIds, but at most once per id.
    /// </summary>
    private readonly Dictionary<AxisId, List<Axis>> m_axes = new Dictionary<AxisId, List<Axis>>();
    private readonly List<Curve> m_curves = new List<Curve>();
    private bool m_active;
    /// <summary>
    /// Null means no error state has been set; TryGetErrors reports false only in that case.
    /// </summary>
    private IEnumerable<string> m_errors;

    protected object ErrorsSync { get; } = new object();
    /// <summary>
    /// Recursion is required: for example, RemoveCurve holds the write lock while SetErrorState
    /// reads Curves, and the Active setter holds a read lock while SetAxisSystemDataActiveState
    /// takes another.
    /// </summary>
    protected ReaderWriterLockSlim CurvesReaderWriterLock { get; } = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    /// <summary>
    /// Curve descriptors read from XML that no live curve has claimed yet; lookups take the curves
    /// lock.
    /// </summary>
    protected List<AxisSystemDataDescriptor> AxisSystemDataDescriptors { get; } = new List<AxisSystemDataDescriptor>();
    protected ReaderWriterLockSlim AxesReaderWriterLock { get; } = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    public abstract AxisSystemElementType Type { get; }

    public event EventHandler<CurvesAddedEventArgs>    CurvesAdded;
    public event EventHandler<CurvesRemovedEventArgs>  CurvesRemoved;
    public event EventHandler<AxisAddedEventArgs>      AxisAdded;
    public event EventHandler<AxisRemovedEventArgs>    AxisRemoved;
    public event EventHandler<AxisSystem, EventArgs>   ErrorChanged;

    public SubAreaComponentType SubAreaComponentType { get; private set; }

    public virtual bool Active
    {
      get { return m_active; }
      set
      {
        if (value.Equals(m_active))
          return;

        // The read lock keeps the curve list stable while every curve gets the new state.
        CurvesReaderWriterLock.EnterReadLock();
        try
        {
          m_active = value;
          // Curves are active only when both this system and the plot model are active; for
          // example, Active = true while PlotModel.Active is false leaves the curves inactive.
          SetAxisSystemDataActiveState(m_active && PlotModel.Active, false);
        }
        finally
        {
          CurvesReaderWriterLock.ExitReadLock();
        }
      }
    }

    public IEnumerable<Curve> Curves
    {
      get
      {
        CurvesReaderWriterLock.EnterReadLock();
        try
        {
          // Returns a snapshot array, so callers can enumerate it after the lock is released while
          // other threads add or remove curves.
          return m_curves.ToArray();
        }
        finally
        {
          CurvesReaderWriterLock.ExitReadLock();
        }
      }
    }

    public virtual IEnumerable<AxisSystemData> AxisSystemDataList => Curves;

    public IEnumerable<Axis> Axes
    {
      get
      {
        AxesReaderWriterLock.EnterReadLock();
        try
        {
          // Flattens all per-AxisId lists into a new list, so an axis registered under two AxisIds
          // appears twice.
          return new List<Axis>(m_axes.SelectMany(pair => pair.Value));
        }
        finally
        {
          AxesReaderWriterLock.ExitReadLock();
        }
      }
    }

    public PlotModel PlotModel { get; }

    /// <summary>
    /// A null sequence or an empty sequence both count as no error.
    /// </summary>
    public bool HasError => m_errors != null && m_errors.Any();

    #region IAxisSystemElement
    IEnumerable<AxisSystem> IAxisSystemElement.AxisSystems => new[] { this };

    #endregion // IAxisSystemElement

    protected IEnumerable<string> Errors
    {
      get { return m_errors; }
      set
      {
        // The first clause catches a switch between null and non-null; otherwise the value is
        // stored and ErrorChanged raised only when ContentEquals reports a difference.
        if (!Equals(value, m_errors) && (value == null || m_errors == null) || !m_errors.ContentEquals(value))
        {
          m_errors = value;
          NotifyErrorChanged();
        }
      }
    }

    protected AxisSystem(PlotModel plotModel)
    {
      if (plotModel is null)
      {
        throw new ArgumentNullException(Plot.Properties.Resources.AxisSystem_AxisSystem_plotModel_cannot_be_null);
      }

      PlotModel = plotModel;
      // Subscribes to the plot model's active-state event; Dispose removes this handler again.
      RegisterPlotModelEvents();
    }

    protected AxisSystem(PlotModel plotModel, SubAreaComponentType subAreaComponentType) : this(plotModel)
    {
      // Without this constructor SubAreaComponentType keeps its default until ReadXml sets it.
      SubAreaComponentType = subAreaComponentType;
    }

    public bool TryGetErrors(out IEnumerable<string> errors)
    {
      lock (ErrorsSync)
      {
        // Only a null error sequence yields false; an empty sequence yields true with an empty
        // array.
        if (m_errors is null)
        {
          errors = null;
          return false;
        }

        // Duplicate messages are removed, and the result is copied to an array so later changes to
        // m_errors do not affect it.
        errors = m_errors.Distinct().ToArray();
        return true;
      }
    }

    /// <summary>
    /// Adding an axis that is already listed under this AxisId changes nothing and raises no event.
    /// A new axis also gets this system added to its AxisSystems back-reference, and the abstract
    /// hook runs while the write lock is still held.
    /// </summary>
    public void AddAxisIfNotExist(AxisId axisId, Axis axis)
    {
      var axisAdded = false;

      AxesReaderWriterLock.EnterWriteLock();
      try
      {
        if (!m_axes.TryGetValue(axisId, out var axesList))
        {
          axesList = new List<Axis>();
          m_axes.Add(axisId, axesList);
        }

        if (!axesList.Contains(axis))
        {
          axesList.Add(axis);
          axis.AxisSystems.Add(this);
          HandleAxisAdded(axisId, axis);
          axisAdded = true;
        }
      }
      finally
      {
        AxesReaderWriterLock.ExitWriteLock();
      }

      if (axisAdded)
      {
        // The event is raised outside the lock so that handlers can call back into this object.
        NotifyAxisAdded(axisId, axis);
      }
    }

    public virtual void RemoveAxis(AxisId axisId, Axis axis)
    {
      AxesReaderWriterLock.EnterWriteLock();
      try
      {
        // Throws if the axis is not listed under this AxisId. On removal, the key stays in the
        // dictionary, possibly with an empty list.
        if (!m_axes.TryGetValue(axisId, out var list) || !list.Contains(axis))
        {
          throw new InvalidOperationException(Plot.Properties.Resources.AxisSystem_RemoveAxis_Invalid_operation);
        }

        list.Remove(axis);
        axis.AxisSystems.Remove(this);
      }
      finally
      {
        AxesReaderWriterLock.ExitWriteLock();
      }

      NotifyAxisRemoved(axisId, axis);
    }

    public bool ContainsAxis(AxisId axisId, Axis axis)
    {
      try
      {
        AxesReaderWriterLock.EnterReadLock();
        return m_axes.TryGetValue(axisId, out var axesList) && axesList.Any(a => a.Equals(axis));
      }
      finally
      {
        AxesReaderWriterLock.ExitReadLock();
      }
    }

    protected abstract void HandleAxisAdded(AxisId axisId, Axis axis);

    /// <summary>
    /// Throws on a duplicate curve, or when any curve dimension uses an axis not registered here.
    /// Axes takes the axes read lock while the curves write lock is held.
    /// </summary>
    public void AddCurve(Curve curve)
    {
      CurvesReaderWriterLock.EnterWriteLock();
      try
      {
        if (m_curves.Contains(curve))
        {
          throw new InvalidOperationException(Plot.Properties.Resources.AxisSystem_AddCurve_Collection_already_contains_manager);
        }

        if (curve.CurveDimensions.Any(curveDimension => !Axes.Contains(curveDimension.Axis)))
        {
          throw new InvalidOperationException(Plot.Properties.Resources.AxisSystem_AddCurve_Collection_already_contains_axis);
        }

        m_curves.Add(curve);
      }
      finally
      {
        CurvesReaderWriterLock.ExitWriteLock();
      }

      // Drops the stored XML descriptor for this curve's series and dimensions, so WriteXml does
      // not write it twice.
      RemoveDimensionDescriptor(curve);
      SetErrorState(curve.DataSeries);
      // Copies only this system's own flag, not combined with PlotModel.Active.
      curve.Active = m_active;

      NotifyCurvesAdded(new[] { curve });
    }

    public void RemoveCurve(Curve curve)
    {
      CurvesReaderWriterLock.EnterWriteLock();

      try
      {
        if (!m_curves.Contains(curve))
        {
          throw new InvalidOperationException(Plot.Properties.Resources.AxisSystem_RemoveCurve_Collection_does_not_contain_curve_manager);
        }

        m_curves.Remove(curve);
        // Refreshes errors for the removed curve's series while the write lock is held; the nested
        // read of Curves works because the lock allows recursion.
        SetErrorState(curve.DataSeries);
        // Detaches the curve's dimensions from their axes and disposes the curve before
        // CurvesRemoved is raised.
        HandleCurvesRemoved(new[] { curve });
      }
      finally
      {
        CurvesReaderWriterLock.ExitWriteLock();
      }

      NotifyCurvesRemoved(new[] { curve });
      curve.Dispose();
    }

    public void RemoveAllCurves()
    {
      List<Curve> curveList;

      CurvesReaderWriterLock.EnterWriteLock();
      try
      {
        if (m_curves.Count == 0)
        {
          // With no curves the method returns here, so no CurvesRemoved event is raised.
          return;
        }

        // Copies the list before clearing it, so the removed curves can be handed to
        // HandleCurvesRemoved and to the event.
        curveList = new List<Curve>(m_curves);
        m_curves.Clear();

        HandleCurvesRemoved(curveList);
      }
      finally
      {
        CurvesReaderWriterLock.ExitWriteLock();
      }

      NotifyCurvesRemoved(curveList);
    }

    /// <summary>
    /// Only Curve instances are removed here; other AxisSystemData types are ignored unless a
    /// subclass overrides this.
    /// </summary>
    public virtual void RemoveAxisSystemData(AxisSystemData axisSystemData)
    {
      if (axisSystemData is Curve curve)
      {
        RemoveCurve(curve);
      }
    }

    public bool HasAxisSystemDataDescriptor(Guid seriesId, IEnumerable<SeriesDimensionType> dimensionTypes)
    {
      return GetAxisSystemDataDescriptor(seriesId, dimensionTypes) != null;
    }

    /// <summary>
    /// A descriptor matches when its SeriesId is equal and its Dimensions keys include every
    /// requested type. An empty dimensionTypes matches the first descriptor with that series id.
    /// </summary>
    public AxisSystemDataDescriptor GetAxisSystemDataDescriptor(Guid seriesId, IEnumerable<SeriesDimensionType> dimensionTypes)
    {
      try
      {
        CurvesReaderWriterLock.EnterReadLock();
        return AxisSystemDataDescriptors.FirstOrDefault(
          d => d.SeriesId.Equals(seriesId) && dimensionTypes.All(dimensionType => d.Dimensions.Keys.Contains(dimensionType)));
      }
      finally
      {
        CurvesReaderWriterLock.ExitReadLock();
      }
    }

    public void UpdateSeriesId(Guid previousId, Guid newId)
    {
      try
      {
        CurvesReaderWriterLock.EnterReadLock();
        // Only the first descriptor with the previous id is renamed.
        var masterDescriptor = AxisSystemDataDescriptors.FirstOrDefault(d => d.SeriesId.Equals(previousId));

        if (masterDescriptor != null)
        {
          masterDescriptor.SeriesId = newId;
        }
      }
      finally
      {
        CurvesReaderWriterLock.ExitReadLock();
      }
    }

    /// <summary>
    /// Unites the series ids of live curves and of stored descriptors; the HashSet removes
    /// duplicates, for example a curve and a descriptor sharing one series.
    /// </summary>
    public IEnumerable<Guid> GetSeriesIds()
    {
      try
      {
        CurvesReaderWriterLock.EnterReadLock();
        var seriesIds = new HashSet<Guid>();
        foreach (var curve in m_curves)
        {
          seriesIds.Add(curve.Series.Id);
        }

        foreach (var axisSystemDataDescriptor in AxisSystemDataDescriptors)
        {
          seriesIds.Add(axisSystemDataDescriptor.SeriesId);
        }

        return seriesIds;
      }
      finally
      {
        CurvesReaderWriterLock.ExitReadLock();
      }
    }

    public virtual void Dispose()
    {
      // Unsubscribes first, so plot model state changes no longer reach this object during
      // teardown.
      UnregisterPlotModelEvents();

      AxesReaderWriterLock.EnterWriteLock();
      try
      {
        if (m_axes is not null)
        {
          // Iterates a copy while removing this system's back-reference from each axis. No
          // AxisRemoved or CurvesRemoved events are raised.
          foreach (var axis in m_axes.SelectMany(pair => pair.Value).ToList())
          {
            axis.AxisSystems.Remove(this);
          }

          m_axes.Clear();
        }
      }
      finally
      {
        AxesReaderWriterLock.ExitWriteLock();
      }

      CurvesReaderWriterLock.EnterWriteLock();
      try
      {
        if (m_curves is not null)
        {
          foreach (var curve in m_curves)
          {
            curve.Dispose();
          }

          m_curves.Clear();
        }
      }
      finally
      {
        CurvesReaderWriterLock.ExitWriteLock();
      }
    }

    #region IXmlSerializable
    public XmlSchema GetSchema()
    {
      return null;
    }

    /// <summary>
    /// Walks the reader from its current node and dispatches on element names. Axes and curves are
    /// read through subtree readers, so each section is consumed entirely before the outer loop
    /// continues.
    /// </summary>
    public virtual void ReadXml(XmlReader reader)
    {
      do
      {
        if (reader.NodeType != XmlNodeType.Element)
        {
          continue;
        }

        switch (reader.LocalName)
        {
          case XML_ELEMENT_AXISSYSTEM:
            // The attribute is required; a missing value or a name that Enum.TryParse rejects
            // throws InvalidOperationException, the second one with the raw value appended.
            var str = reader.GetAttribute(XML_ATTRIBUTE_SUBAREA_COMPONENTTYPE);
            if (str == null)
            {
              throw new InvalidOperationException(Plot.Properties.Resources.XmlSerializer_SubAreaComponentType_mandatory);
            }
            if (!Enum.TryParse(str, out SubAreaComponentType subAreaComponentType))
            {
              throw new InvalidOperationException(Plot.Properties.Resources.XmlSerializer_Invalid_SubAreaComponentType + str);
            }
            SubAreaComponentType = subAreaComponentType;
            break;

          case XML_ELEMENT_AXES:
            using (var subReader = reader.ReadSubtree())
            {
              // Moves the subtree reader onto the Axes element itself, so ReadAxes then reads its
              // children.
              subReader.Read();
              ReadAxes(subReader);
            }
            break;

          case XML_ELEMENT_CURVES:
            using (var subreader = reader.ReadSubtree())
            {
              while (subreader.Read())
              {
                if (subreader.NodeType == XmlNodeType.Element && subreader.LocalName == "Descriptor")
                {
                  using (var subsubreader = subreader.ReadSubtree())
                  {
                    subsubreader.Read();
                    // Each Descriptor element becomes a CurveDescriptor kept in
                    // AxisSystemDataDescriptors until a matching curve is added.
                    var axisSystemDataDescriptor = new AxisSystemDataDescriptor(AxisSystemDataDescriptorType.CurveDescriptor);
                    axisSystemDataDescriptor.ReadXml(subsubreader);
                    AxisSystemDataDescriptors.Add(axisSystemDataDescriptor);
                  }
                }
              }
            }
            break;
        }
      } while (reader.Read());
    }

    /// <summary>
    /// Writes AxisSystem with its SubAreaComponentType attribute, then an Axes element with one
    /// Item per axis and AxisId pair, then a Curves element with descriptors.
    /// </summary>
    public virtual void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement(XML_ELEMENT_AXISSYSTEM);
      writer.WriteAttributeString(XML_ATTRIBUTE_SUBAREA_COMPONENTTYPE, SubAreaComponentType);

      writer.WriteStartElement(XML_ELEMENT_AXES);

      foreach (var pair in m_axes)
      {
        var axisId = pair.Key;

        foreach (var axis in pair.Value)
        {
          writer.WriteStartElement(XML_ELEMENT_AXISITEM);
          // Id holds the axis Id, which ReadAxes parses back with Guid.Parse and ResolveAxes looks
          // up in the PlotModel.
          writer.WriteAttributeString(XML_ATTRIBUTE_AXISITEMID, axis.Id);
          writer.WriteAttributeString(XML_ATTRIBUTE_AXISITEMAXISID, axisId);
          writer.WriteEndElement();
        }
      }
      writer.WriteEndElement();

      writer.WriteStartElement(XML_ELEMENT_CURVES);

      foreach (var curve in m_curves)
      {
        curve.Descriptor.WriteXml(writer);
      }

      // Stored curve descriptors that no live curve has claimed are written as well, so they
      // survive a save and reload cycle.
      foreach (var axisSystemDataDescriptor in AxisSystemDataDescriptors.Where(a => a.AxisSystemDataDescriptorType == AxisSystemDataDescriptorType.CurveDescriptor))
      {
        axisSystemDataDescriptor.WriteXml(writer);
      }

      writer.WriteEndElement();
      writer.WriteEndElement();
    }
    #endregion // IXmlSerializable

    /// <summary>
    /// Turns axis Guids read from XML into Axis objects found in the PlotModel. Ids not found yet
    /// stay in m_axisDescriptors for a later call.
    /// </summary>
    internal void ResolveAxes()
    {
      foreach (var pair in m_axisDescriptors)
      {
        var axisId = pair.Key;

        // Iterates a copy because resolved ids are removed from the same list inside the loop.
        foreach (var axisSystemDescriptorId in new List<Guid>(pair.Value))
        {
          if (PlotModel.TryGetAxis(axisSystemDescriptorId, out var axis))
          {
            if (!m_axes.TryGetValue(axisId, out var axisCollection))
            {
              axisCollection = new List<Axis>();
              m_axes.Add(axisId, axisCollection);
            }

            AddAxisIfNotExist(axisId, axis);

            m_axisDescriptors[axisId].Remove(axisSystemDescriptorId);
          }
        }
      }
    }

    /// <summary>
    /// Called on every plot model active-state change; passing true rebuilds the active, error-free
    /// curves.
    /// </summary>
    protected virtual void HandlePlotModelActiveStateChanged()
    {
      SetAxisSystemDataActiveState(m_active && PlotModel.Active, true);
    }

    /// <summary>
    /// Maps each supported series dimension type to its curve dimension: date-time to time, float
    /// to value, state to state. Any other type throws NotSupportedException.
    /// </summary>
    protected CurveDimension CreateCurveDimension(ISeriesDimension seriesDimension)
    {
      switch (seriesDimension)
      {
        case SeriesDimensionDateTime dateTimeDimension:
          return new CurveTimeDimension(dateTimeDimension);
        case SeriesDimensionFloat valueDimension:
          return new CurveValueDimension(valueDimension);
        case SeriesDimensionState stateDimension:
          return new Plot.Axis_System.Dimensions.CurveDimensions.CurveStateDimension(stateDimension);
        default:
          throw new NotSupportedException(Plot.Properties.Resources.AxisSystem_CreateCurveDimension_Dimension_not_supported);
      }
    }

    /// <summary>
    /// A ValueAxis needs a value dimension and a TimeAxis needs a time dimension, otherwise it
    /// throws. Other axis types leave the dimension unchanged.
    /// </summary>
    protected void SetDimensionAxis(CurveDimension curveDimension, Axis axis)
    {
      switch (axis)
      {
        case ValueAxis valueAxis:
          if (curveDimension is not CurveValueDimension curveValueDimension)
          {
            throw new InvalidOperationException(Plot.Properties.Resources.AxisSystem_SetDimensionAxis_Dimension_axis_incompatible_with_dimension_type);
          }
          curveValueDimension.ValueAxis = valueAxis;
          break;
        case TimeAxis timeAxis:
          if (curveDimension is not CurveTimeDimension curveTimeDimension)
          {
            throw new InvalidOperationException(Plot.Properties.Resources.AxisSystem_SetDimensionAxis_Dimension_axis_incompatible_with_dimension_type);
          }
          curveTimeDimension.TimeAxis = timeAxis;
          break;
      }
    }

    private void RegisterPlotModelEvents()
    {
      PlotModel.ActiveStateChanged += OnPlotModelActiveStateChanged;
    }

    private void UnregisterPlotModelEvents()
    {
      PlotModel.ActiveStateChanged -= OnPlotModelActiveStateChanged;
    }

    private void SetAxisSystemDataActiveState(bool active, bool forceRebuild)
    {
      CurvesReaderWriterLock.EnterReadLock();
      try
      {
        foreach (var curve in m_curves)
        {
          curve.Active = active;
          // The rebuild happens only when forced, the state is active and the curve has no error.
          // The non-short-circuit & gives the same result as && for these bool operands.
          if (forceRebuild & active && !curve.HasError)
          {
            curve.Rebuild();
          }
        }
      }
      finally
      {
        CurvesReaderWriterLock.ExitReadLock();
      }

      if (active)
      {
        // Runs after the read lock is released and refreshes errors for all series, because series
        // is null.
        SetErrorState(null);
      }
    }

    /// <summary>
    /// Clears the axis reference of each curve dimension, then disposes every curve. An unknown
    /// dimension type throws ArgumentOutOfRangeException before any curve is disposed.
    /// </summary>
    private static void HandleCurvesRemoved(IEnumerable<Curve> curves)
    {
      foreach (var curve in curves.SelectMany(c => c.CurveDimensions))
      {
        switch (curve)
        {
          case CurveTimeDimension curveTimeDimension:
            curveTimeDimension.TimeAxis = null;
            break;

          case CurveValueDimension curveValueDimension:
            curveValueDimension.ValueAxis = null;
            break;

          case Plot.Axis_System.Dimensions.CurveDimensions.CurveStateDimension curveStateDimension:
            curveStateDimension.StateAxis = null;
            break;

          default:
            throw new ArgumentOutOfRangeException();
        }
      }

      curves.ForEach(c => { c.Dispose(); });
    }

    private void ReadAxes(XmlReader reader)
    {
      while (reader.Read())
      {
        // Skips every node except Item elements, which hold one axis reference each.
        if (reader.NodeType != XmlNodeType.Element || !reader.LocalName.Equals(XML_ELEMENT_AXISITEM))
        {
          continue;
        }

        using (var subReader = reader.ReadSubtree())
        {
          subReader.Read();

          var axisIdStr = subReader.GetAttribute(XML_ATTRIBUTE_AXISITEMID);
          if (axisIdStr == null)
          {
            throw new InvalidOperationException(Plot.Properties.Resources.XmlSerializer_AxisItem_Missing_Id);
          }

          // Guid.Parse throws on an Id that is not a valid Guid, and Enum.Parse below throws on an
          // unknown AxisId name.
          var axisSystemDescriptorId = Guid.Parse(axisIdStr);

          var axisIdStringValue = subReader.GetAttribute(XML_ATTRIBUTE_AXISITEMAXISID);
          if (axisIdStringValue == null)
          { 
            throw new InvalidOperationException(Plot.Properties.Resources.XmlSerializer_AxisItem_Missing_AxisId);
          }

          var axisId = (AxisId) Enum.Parse(typeof(AxisId), axisIdStringValue);

          if (!m_axisDescriptors.TryGetValue(axisId, out var list))
          {
            list = new List<Guid>();
            m_axisDescriptors.Add(axisId, list);
          }

          // Duplicate Ids are kept here; AddAxisIfNotExist ignores them later during ResolveAxes.
          list.Add(axisSystemDescriptorId);

          subReader.Read();
        }
      }
    }

    /// <summary>
    /// Removes the first stored descriptor with the same series id whose Dimensions values contain
    /// every dimension descriptor of the data. Data without a series is ignored.
    /// </summary>
    protected void RemoveDimensionDescriptor(AxisSystemData axisSystemData)
    {
      if (axisSystemData.Series is null)
      {
        return;
      }

      var dimensions = axisSystemData.Dimensions.Select(c => c.Descriptor);
      var descriptor = AxisSystemDataDescriptors.FirstOrDefault(
        d => d.SeriesId.Equals(axisSystemData.Series.Id) && dimensions.All(dimensionType => d.Dimensions.Values.Contains(dimensionType)));

      if (descriptor != null)
      {
        AxisSystemDataDescriptors.Remove(descriptor);
      }
    }

    /// <summary>
    /// First refreshes each item's errors from the ErrorManager, then derives Errors. With no data
    /// at all, the plot-wide data series errors are used instead.
    /// </summary>
    public void SetErrorState(ISeries series)
    {
      var axisSystemDataList = AxisSystemDataList;
      if (axisSystemDataList.Any())
      {
        SetAxisSystemDataErrorState(axisSystemDataList, series);

        lock (ErrorsSync)
        {
          // For example, take curve A without error at ChartPositionIndex 0 and curve B with an
          // error. Because A is plotted and error-free, Errors becomes null. If every plotted item
          // had errors, Errors would hold their distinct messages.
          if (axisSystemDataList.Any(c => !c.HasError && !(c is MachineData)))
          {
            var plottedItems = axisSystemDataList.Where(a => a.ChartPositionIndex >= 0);
            Errors = plottedItems.Any(c => !c.HasError)
              ? null
              : plottedItems.SelectMany(c => c.Errors).Distinct().ToArray();
          }
          else
          {
            // Reached when every item has an error or is MachineData, so Errors holds the distinct
            // errors of all items.
            Errors = axisSystemDataList.SelectMany(c => c.Errors).Distinct().ToArray();
          }
        }
      }
      else
      {
        SetEmptyAxisSystemErrorState();
      }
    }

    protected void SetAxisSystemDataErrorState(IEnumerable<AxisSystemData> axisSystemDataList, ISeries series)
    {
      // A null series selects every item; otherwise only items whose Series.Id matches.
      var items = axisSystemDataList.Where(a => series is null || a.Series.Id == series.Id);

      foreach (var axisSystemData in items)
      {
        if (PlotModel.ErrorManager.TryGetErrors(axisSystemData.Series, out var errors))
        {
          axisSystemData.SetErrors(true, errors);
        }
        else
        {
          axisSystemData.SetErrors(false, null);
        }
      }
    }

    protected void SetEmptyAxisSystemErrorState()
    {
      var errors = new List<string>();
      foreach (var seriesData in PlotModel.DataSeries)
      {
        if (PlotModel.ErrorManager.TryGetErrors(seriesData, out var dataSeriesErrors))
        {
          errors.AddRange(dataSeriesErrors);
        }
      }
      // Without any data series errors, a single no-data message is shown instead, so HasError
      // stays true for an empty system.
      Errors = errors.Any() ? errors.Distinct().ToArray() : new[] { Resources.ErrorManager_NoDataToDisplay };
    }

    /// <summary>
    /// The notify helpers are called by the methods above only after the relevant lock is released.
    /// </summary>
    private void NotifyAxisAdded(AxisId axisId, Axis axis)
    {
      AxisAdded?.Invoke(this, new AxisAddedEventArgs(axisId, axis));
    }

    private void NotifyAxisRemoved(AxisId axisId, Axis axis)
    {
      AxisRemoved?.Invoke(this, new AxisRemovedEventArgs(axisId, axis));
    }

    private void NotifyCurvesAdded(IEnumerable<Curve> curves)
    {
      CurvesAdded?.Invoke(this, new CurvesAddedEventArgs(curves));
    }

    private void NotifyCurvesRemoved(IEnumerable<Curve> curves)
    {
      CurvesRemoved?.Invoke(this, new CurvesRemovedEventArgs(curves));
    }

    private void NotifyErrorChanged()
    {
      ErrorChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Forwards to the virtual hook so subclasses can change the reaction to plot model state
    /// changes.
    /// </summary>
    private void OnPlotModelActiveStateChanged(object sender, EventArgs eventArgs)
    {
      HandlePlotModelActiveStateChanged();
    }
  }
}
// ReSharper restore LoopCanBeConvertedToQuery
