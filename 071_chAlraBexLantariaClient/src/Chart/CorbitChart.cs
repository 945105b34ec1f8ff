/*
 * Tracks two header values for a 3D chart of Corbit series: the rotation direction and the machine
 * reference direction. Each time data is added or removed, both values are recomputed from a
 * Corbit series in the axis system, and a change event fires whenever either value actually
 * changes. The machine reference direction is shown only when every Corbit series shares it;
 * otherwise it becomes an empty string, and with no curves left it becomes null.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class CorbitChart : Cartesian3DChart
    {
        public event EventHandler<CorbitChart, EventArgs> MachineReferenceDirectionChanged;
        public event EventHandler<CorbitChart, EventArgs> RotationDirectionChanged;

        public RotationDirection RotationDirection
        {
            get => m_rotationDirection;
            // The private setter raises RotationDirectionChanged only when the value really
            // differs, so recomputing the same value on every add or remove raises no event.
            private set
            {
                if (value == m_rotationDirection)
                {
                    return;
                }

                m_rotationDirection = value;
                RotationDirectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string MachineReferenceDirection
        {
            get => m_machineReferenceDirection;
            private set
            {
                if (value == m_machineReferenceDirection)
                {
                    return;
                }

                m_machineReferenceDirection = value;
                MachineReferenceDirectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public CorbitChart(IChartOwner owner, Cartesian3DAxisSystem axisSystem, Chart3DViewPoint viewPoint, Chart3DDimensions dimensions) :
            base(owner, axisSystem, viewPoint, dimensions)
        {
            LoadChartAdapter();
        }

        protected override void HandleAxisSystemDataAdded(AxisSystemData axisSystemData)
        {
            base.HandleAxisSystemDataAdded(axisSystemData);

            // The cast throws InvalidCastException for any series that is not a CorbitSeries.
            var corbitSeries = (CorbitSeries)axisSystemData.Series;

            // The added series is the reference. If any Corbit series in the axis system has a
            // different machine reference direction, the text is cleared. For example, series with
            // directions A, A and B give an empty string.
            MachineReferenceDirection = CanDisplayMachineReferenceDirection(corbitSeries)
                ? corbitSeries.OrbitSeriesConfiguration.MachineReferenceDirection
                : string.Empty;

            RotationDirection = corbitSeries.OrbitSeriesConfiguration.RotationDirection;
        }

        protected override void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData)
        {
            base.HandleAxisSystemDataRemoved(axisSystemData);

            //re-init properties if there are more series displayed 
            if (AxisSystem.Curves.Any())
            {
                // Values come from the first curve whose series is a CorbitSeries. If the
                // remaining curves hold no Corbit series at all, NotSupportedException is raised.
                var anyCorbitSeries = AxisSystem.Curves.FirstOrDefault(c => c.Series is CorbitSeries);
                if (anyCorbitSeries is not null)
                {
                    var corbitSeries = (CorbitSeries)anyCorbitSeries.Series;
                    MachineReferenceDirection = CanDisplayMachineReferenceDirection()
                        ? corbitSeries.OrbitSeriesConfiguration.MachineReferenceDirection
                        : string.Empty;

                    RotationDirection = corbitSeries.OrbitSeriesConfiguration.RotationDirection;
                }
                else
                {
                    throw new NotSupportedException(@"Only CorbitSeries are supported in CorbitChart.");
                }
            }
            else
            {
                // With no curves left, the direction becomes null rather than the empty string
                // used for a mismatch, and the rotation direction returns to its default.
                MachineReferenceDirection = null;
                RotationDirection = default;
            }
        }

        /// <summary>
        /// Returns true when there are no Corbit series. The reference is the given series, or the
        /// first distinct Corbit series when none is given. The loop stops at the first series
        /// whose direction differs from the reference.
        /// </summary>
        private bool CanDisplayMachineReferenceDirection(CorbitSeries series = null)
        {
            bool result = true;
            CorbitSeries ms = null; //machine series
            foreach (var corbitSeries in AxisSystem.Curves.Select(c => c.Series).OfType<CorbitSeries>().Distinct())
            {
                // Initialize MS
                if (ms is null)
                {
                    ms = series ?? corbitSeries;
                }

                // Compare each corbit with the first
                if (!corbitSeries.OrbitSeriesConfiguration.IsMachineReferencedirectionSame(ms.OrbitSeriesConfiguration))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        private string m_machineReferenceDirection;
        private RotationDirection m_rotationDirection;
    }
}
