/*
 * Shows a large generator with three connection layers and exposes, for each layer, whether any
 * points are attached and which snapped orientation directions those points face. The constructor
 * requires the described component to be a generator model and stores it in GeneratorLarge, which
 * all six derived properties read. When MachineComponent changes, the collection-change handler
 * moves from the old component's point collections to the new one's. An add or remove in those
 * collections then re-raises notifications for all six properties, because the GeneratorLarge
 * reference itself does not change.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;
using ch.AlraBex.Lantaria.Wpf.Controls.SensorOrientationEditor;


namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Machines.Generator;

public partial class GeneratorLarge : UserControl
{
    public GeneratorLarge()
    {
        this.InitializeComponent();
    }
}

public class GeneratorLargeViewModel : MachineComponentViewModel
{
    public const double WIDTH = 116;
    public const double HEIGHT = 423;
    public const double CONNECTION_POINT_HEIGHT = 153;

    public Lantaria.Common.Configuration.Machinery.GeneratorLarge GeneratorLarge
    {
        get => GetValue<Lantaria.Common.Configuration.Machinery.GeneratorLarge>();
        set => SetValue(value);
    }

    [DependsOnProperty(nameof(GeneratorLarge))]
    public bool IsTopLayerConnected => IsConnectionPointLocationConnected(MachineComponentPointLocationProvider.TopLayer);

    [DependsOnProperty(nameof(GeneratorLarge))]
    public bool IsMiddleLayerConnected => IsConnectionPointLocationConnected(MachineComponentPointLocationProvider.MiddleLayer);

    [DependsOnProperty(nameof(GeneratorLarge))]
    public bool IsBottomLayerConnected => IsConnectionPointLocationConnected(MachineComponentPointLocationProvider.BottomLayer);

    [DependsOnProperty(nameof(GeneratorLarge))]
    public IEnumerable<OrientationEditorDirection> TopLayerDirections => GetOrientationDirections(MachineComponentPointLocationProvider.TopLayer);

    [DependsOnProperty(nameof(GeneratorLarge))]
    public IEnumerable<OrientationEditorDirection> MiddleLayerDirections => GetOrientationDirections(MachineComponentPointLocationProvider.MiddleLayer);

    [DependsOnProperty(nameof(GeneratorLarge))]
    public IEnumerable<OrientationEditorDirection> BottomLayerDirections => GetOrientationDirections(MachineComponentPointLocationProvider.BottomLayer);

    public GeneratorLargeViewModel(Lantaria.Common.Configuration.Machinery.DescribedMachineComponent machineComponent, ConnectionDescriptorMappings connectionDescriptorMappings)
        : base(machineComponent, WIDTH, HEIGHT, connectionDescriptorMappings)
    {
        // The base constructor has already received the component when this check runs. A
        // component of any other type ends construction with an ArgumentException.
        if (machineComponent is not Lantaria.Common.Configuration.Machinery.GeneratorLarge generatorLarge)
        {
            throw new ArgumentException($"{nameof(machineComponent)} must be of type {nameof(Lantaria.Common.Configuration.Machinery.GeneratorLarge)}.", nameof(machineComponent));
        }

        this.GeneratorLarge = generatorLarge;
    }

    /// <summary>
    /// Only a change of MachineComponent is handled here. GeneratorLarge is set separately and is
    /// not rewired in this method.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        if (propertyName == nameof(MachineComponentViewModel.MachineComponent))
        {
            if (previousValue is Lantaria.Common.Configuration.Machinery.GeneratorLarge generatorLarge)
            {
                // Both a direct and a weak subscription are removed from the old component's
                // collections. Removing a C# event handler that was never added does nothing.
                generatorLarge.PointLocations.ForEach(pl => pl.Points.CollectionChanged -= OnPointsCollectionChanged);
                generatorLarge.PointLocations.ForEach(pl => WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.RemoveHandler(pl.Points, nameof(INotifyCollectionChanged.CollectionChanged), OnPointsCollectionChanged));
            }

            if (newValue is Lantaria.Common.Configuration.Machinery.GeneratorLarge generatorLarge1)
            {
                // Through WeakEventManager, the collections can notify this view model without
                // holding a strong reference to it.
                generatorLarge1.PointLocations.ForEach(pl => WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(pl.Points, nameof(INotifyCollectionChanged.CollectionChanged), OnPointsCollectionChanged));
            }
        }
    }

    /// <summary>
    /// Returns false when no generator is set, when no point location matches the descriptor, or
    /// when the matching location has no points.
    /// </summary>
    private bool IsConnectionPointLocationConnected(MachineComponentPointLocationDescriptor pointLocationDescriptor)
    {
        if (this.GeneratorLarge == null)
        {
            return false;
        }

        // SingleOrDefault throws if two point locations share a descriptor, so each layer
        // descriptor must appear at most once.
        MachineComponentPointLocation? topLayer = this.GeneratorLarge.PointLocations.SingleOrDefault(pl => pl.Descriptor.Equals(pointLocationDescriptor));
        return topLayer != null && topLayer.Points.Any();
    }

    private IEnumerable<OrientationEditorDirection> GetOrientationDirections(MachineComponentPointLocationDescriptor pointLocationDescriptor)
    {
        // The null-conditional makes a missing generator give the same empty result as a missing
        // layer.
        MachineComponentPointLocation? topLayer = this.GeneratorLarge?.PointLocations.SingleOrDefault(pl => pl.Descriptor.Equals(pointLocationDescriptor));

        if (topLayer == null)
        {
            return Enumerable.Empty<OrientationEditorDirection>();
        }

        var orientationDirections = new HashSet<OrientationEditorDirection>();

        // Points that are not ISinglePoint are skipped, and so are points whose HasAngle is not
        // true.
        foreach (ISinglePoint? point in topLayer.Points.OfType<ISinglePoint>().Where(p => p.HasAngle is true))
        {
            // Each angle is snapped to its closest editor direction. The set keeps one entry per
            // direction, so two points whose angles snap to the same direction yield a single
            // entry.
            orientationDirections.Add(OrientationEditorDirectionHelper.GetClosestOrientationEditorDirection(new Lantaria.Units.SensorOrientationValue(point.Angle)));
        }

        return orientationDirections;
    }

    /// <summary>
    /// The handler ignores which collection changed and how. Any edit in any layer refreshes all
    /// six properties, so the state of every layer is recomputed.
    /// </summary>
    private void OnPointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        this.RaisePropertyChanged(nameof(this.IsTopLayerConnected));
        this.RaisePropertyChanged(nameof(this.IsMiddleLayerConnected));
        this.RaisePropertyChanged(nameof(this.IsBottomLayerConnected));
        this.RaisePropertyChanged(nameof(this.TopLayerDirections));
        this.RaisePropertyChanged(nameof(this.MiddleLayerDirections));
        this.RaisePropertyChanged(nameof(this.BottomLayerDirections));
    }
}
