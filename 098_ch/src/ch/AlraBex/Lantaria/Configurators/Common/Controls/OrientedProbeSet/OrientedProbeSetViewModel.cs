/*
 * Keeps a per-family summary of the oriented single-sensor points at a machine component location.
 * Replacing ProbeLocation moves the Points change subscription from the old location to the new
 * one and recomputes Probes. Any later change to the current location's Points recomputes Probes
 * again.
 */
using ch.AlraBex.Lantaria.Wpf.Structure;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using System.Linq;
using System.Collections.Specialized;
using System.Windows;
using ch.AlraBex.Lantaria.Wpf.Controls.SensorOrientationEditor;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.OrientedProbeSet
{
    internal class OrientedProbeSetViewModel : LantariaViewModel
    {

        public MachineComponentPointLocation ProbeLocation
        {
            get { return GetValue<MachineComponentPointLocation>();}
            set { SetValue(value);}
        }

        /// <summary>
        /// Gets the resolved Probes from the point location
        /// </summary>
        public IEnumerable<ProbeFamilyGroup> Probes
        {
            get { return GetValue<IEnumerable<ProbeFamilyGroup>>(); }
            private set { SetValue(value); }
        }


        /// <summary>
        /// Runs after the base class has stored a new property value.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(ProbeLocation))
            {
                // Detaching from the replaced location stops its point changes from recomputing
                // Probes for a location no longer shown.
                if (previousValue is MachineComponentPointLocation machineComponentPointLocation)
                    machineComponentPointLocation.Points.CollectionChanged -= OnPointListChanged;

                if (newValue is MachineComponentPointLocation machineComponentPointLocation1)
                    machineComponentPointLocation1.Points.CollectionChanged += OnPointListChanged;

                // Recomputes at once, since a new location raises no collection change of its own.
                UpdateProbesSet();
            }
        }

        private void OnPointListChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateProbesSet();
        }

        private void UpdateProbesSet()
        {
            // With a null location, Probes keeps its previous value.
            if (ProbeLocation != null)
            {
                // Points without a sensor orientation, or not ISingleSensorPoint, are dropped.
                var singleSensorPoint = ProbeLocation.Points.Where(p => p.HasSensorOrientation()).OfType<ISingleSensorPoint>().ToList();
                // Probes holds a deferred query. Each enumeration builds new group objects. For
                // example, points of families A, A and B give two groups, and two A points nearest
                // the same direction give A one direction.
                Probes = singleSensorPoint.GroupBy(s => s.SensorFamily)
                .Select(s => new ProbeFamilyGroup
                {
                    Probes = s.ToList(),
                    Directions = s.Select(a => a.SensorOrientationValue.GetClosestOrientationEditorDirection()).Distinct().ToList(),
                });
            }
        }

        internal class ProbeFamilyGroup
        {
            public IList<ISingleSensorPoint> Probes { get; set; }
            public IEnumerable<OrientationEditorDirection> Directions { get; set; }
        }
    }
}
