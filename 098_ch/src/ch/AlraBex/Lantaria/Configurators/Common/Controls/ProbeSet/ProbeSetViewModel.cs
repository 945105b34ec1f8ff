/*
 * Turns a probe location into the list of single points a probe-set view can draw, together with
 * derived display values. Setting ProbeLocation moves a CollectionChanged subscription from the
 * old location's Points to the new one and rebuilds Probes. Each later change to that collection
 * rebuilds Probes again. DependsOnProperty attributes tie the derived properties to the inputs
 * they read.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ProbeSet
{
    public class ProbeSetViewModel : LantariaViewModel
    {
        public const int DEFAULT_MAX_DISPLAYED_PROBE = 3;

        public MachineComponentPointLocation ProbeLocation
        {
            get => GetValue<MachineComponentPointLocation>();
            set => SetValue(value);
        }

        [DependsOnProperty(nameof(ProbeLocation))]
        public Machine Machine => ProbeLocation?.FindClosestParentOfType<Machine>(ConfigurationView.Machinery);
        [DependsOnProperty(nameof(ProbeLocation))]
        public MachineTrain MachineTrain => ProbeLocation?.FindClosestParentOfType<MachineTrain>(ConfigurationView.Machinery);

        public IList<IPoint> Probes
        {
            get => GetValue<IList<IPoint>>();
            private set => SetValue(value);
        }

        public bool Inversed
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public int MaxDisplayedProbes
        {
            get => GetValue<int>();
            set => SetValue(value);
        }

        [DependsOnProperty(nameof(MaxDisplayedProbes))]
        [DependsOnProperty(nameof(Probes))]
        public bool IsSummarizedMode => (Probes?.Count ?? default) > MaxDisplayedProbes;
        [DependsOnProperty(nameof(Probes))]
        public bool HasProbes => Probes?.Count > 0;

        public System.Windows.Controls.Orientation Orientation
        {
            get => GetValue<System.Windows.Controls.Orientation>();
            set => SetValue(value);
        }

        [DependsOnProperty(nameof(Orientation))]
        [DependsOnProperty(nameof(Inversed))]
        public double ProbeOrientation
        {
            get
            {
                // Angles are in degrees: horizontal gives 0, or 180 when inversed, and any other
                // orientation gives 270, or 90 when inversed.
                if (Orientation == System.Windows.Controls.Orientation.Horizontal)
                {
                    return !Inversed ? 0 : 180;
                }

                return !Inversed ? 270 : 90;
            }
        }

        public ProbeSetViewModel()
        {
            MaxDisplayedProbes = DEFAULT_MAX_DISPLAYED_PROBE;
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(ProbeLocation))
            {
                // Unhooking the old location stops its point edits from rebuilding Probes for a
                // location no longer shown; the type patterns also skip null, as on the first
                // assignment.
                if (previousValue is MachineComponentPointLocation previousPointLocation)
                {
                    previousPointLocation.Points.CollectionChanged -= OnPointListChanged;
                }
                if (newValue is MachineComponentPointLocation newPointLocation)
                {
                    newPointLocation.Points.CollectionChanged += OnPointListChanged;
                }
                // Runs even when the new location is null, which sets Probes to null.
                UpdateProbesSet();
            }
        }

        private void OnPointListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateProbesSet();
        }

        private void UpdateProbesSet()
        {
            // Builds a new list on each call rather than editing the old one, keeping only points
            // that are not multi-points and have no sensor orientation; a null location or Points
            // gives null.
            Probes = ProbeLocation?.Points?.Where(p => p is not IMultiPoint && !p.HasSensorOrientation()).ToList();
        }
    }
}
