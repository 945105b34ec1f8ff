/*
 * Splits a machine component's local points into top and bottom lists by point type and exposes,
 * for each part, whether it is visible and whether it is dual. Changes are tracked at two levels.
 * The point-location collection is watched through a weak event subscription, and each location's
 * Points collection through ordinary handlers that move as locations are added or removed. A
 * change at either level rebuilds all six properties from the current points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components
{
  public class MachineComponentWithTopBottomPartViewModel : MachineComponentViewModel
  {
    /// <summary>
    /// Types whose points fill TopPoints; a point matches when its type Is any entry, and a point
    /// matching both sets appears in both lists.
    /// </summary>
    private readonly IEnumerable<ConfigurationNodeType> _topProcessingsTypes;
    private readonly IEnumerable<ConfigurationNodeType> _bottomProcessingTypes;

    public bool IsTopPartVisible
    {
      get => GetValue<bool>("IsTopPartVisible");
      set => SetValue(value, "IsTopPartVisible");
    }

    public bool IsBottomPartVisible
    {
      get => GetValue<bool>("IsBottomPartVisible");
      set => SetValue(value, "IsBottomPartVisible");
    }

    public bool IsTopPartDual
    {
      get => GetValue<bool>(nameof (IsTopPartDual));
      set => SetValue(value, "IsTopPartDual");
    }

    public bool IsBottomPartDual
    {
      get => GetValue<bool>(nameof (IsBottomPartDual));
      set => SetValue(value, "IsBottomPartDual");
    }

    public List<IPoint> BottomPoints
    {
      get => GetValue<List<IPoint>>(nameof (BottomPoints));
      set => SetValue(value, "BottomPoints");
    }

    public List<IPoint> TopPoints
    {
      get => GetValue<List<IPoint>>(nameof (TopPoints));
      set => SetValue(value, "TopPoints");
    }

    protected MachineComponentWithTopBottomPartViewModel(
      DescribedMachineComponent machineComponent,
      double width,
      double height,
      ConnectionDescriptorMappings connectionDescriptorMappings,
      IEnumerable<ConfigurationNodeType> topProcessingsTypes,
      IEnumerable<ConfigurationNodeType> bottomProcessingTypes)
      : base(machineComponent, width, height, connectionDescriptorMappings)
    {
      this._topProcessingsTypes = topProcessingsTypes;
      this._bottomProcessingTypes = bottomProcessingTypes;
      // A weak subscription, so this handler on the PointLocations collection does not by itself
      // keep the view model alive.
      WeakEventManager<ch.AlraBex.Lantaria.Collections.LantariaObservableCollection<MachineComponentPointLocation>, NotifyCollectionChangedEventArgs>.AddHandler(machineComponent.PointLocations, "CollectionChanged", new EventHandler<NotifyCollectionChangedEventArgs>(this.OnMachineComponentPointLocationChanged));
      // Hooks the locations that already exist; locations added later are hooked in
      // OnMachineComponentPointLocationChanged.
      foreach (MachineComponentPointLocation pointLocation in (Collection<MachineComponentPointLocation>)machineComponent.PointLocations)
        pointLocation.Points.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnMachinePointsChanged);
      this.UpdateTopBottomPartVisibility();
    }

    private void OnMachineComponentPointLocationChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Detaches from removed locations before attaching to added ones, so a replaced location
      // stops triggering updates and its successor starts; OldItems and NewItems are null when the
      // change carries no such items.
      if (e.OldItems != null)
      {
        foreach (MachineComponentPointLocation oldItem in (IEnumerable) e.OldItems)
          oldItem.Points.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.OnMachinePointsChanged);
      }
      if (e.NewItems != null)
      {
        foreach (MachineComponentPointLocation newItem in (IEnumerable) e.NewItems)
          newItem.Points.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnMachinePointsChanged);
      }
      // Recomputes even when only locations changed, since added or removed locations bring their
      // points with them.
      this.UpdateTopBottomPartVisibility();
    }

    private void OnMachinePointsChanged(object sender, NotifyCollectionChangedEventArgs e) => this.UpdateTopBottomPartVisibility();

    private void UpdateTopBottomPartVisibility()
    {
      List<IPoint> list = MachineComponent.GetAssociatedPoints(FacilityPointFilter.Local).Values.ToList<IPoint>();
      this.TopPoints = list.Where<IPoint>(point => this._topProcessingsTypes.Any<ConfigurationNodeType>(pt => point.Type.Is(pt))).ToList<IPoint>();
      this.BottomPoints = list.Where<IPoint>(point => this._bottomProcessingTypes.Any<ConfigurationNodeType>(pt => point.Type.Is(pt))).ToList<IPoint>();
      this.IsTopPartVisible = TopPoints.Any<IPoint>();
      this.IsBottomPartVisible = BottomPoints.Any<IPoint>();
      // Single only runs when exactly one top point exists, because visibility guarantees at least
      // one and a count above one short-circuits. Example: two plain points give true, one
      // IMultiPoint gives true, one plain point gives false, and no points give false.
      this.IsTopPartDual = this.IsTopPartVisible && (TopPoints.Count<IPoint>() > 1 || TopPoints.Single<IPoint>() is IMultiPoint);
      // Same rule applied to the bottom list.
      this.IsBottomPartDual = this.IsBottomPartVisible && (BottomPoints.Count<IPoint>() > 1 || BottomPoints.Single<IPoint>() is IMultiPoint);
    }
  }
}
