/*
 * Sorts a machine component's local points into a top part, a bottom part or a dual top-and-bottom
 * processing, and exposes them as bindable lists with visibility flags. The constructor stores
 * three type sets and hooks a handler onto the Points collection of each point location present at
 * construction. It then computes the state once, and each later change in those collections
 * recomputes all five properties from scratch. Dual-processing points take precedence over the
 * single top and bottom sets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components
{
    public class MachineComponentWithSingleOrDualProcessingViewModel : MachineComponentViewModel
    {
        /// <summary>
        /// Types that place a point in the top list when no dual-processing point exists; a point
        /// matches when its type Is any entry.
        /// </summary>
        private readonly IEnumerable<ConfigurationNodeType> _topSingleProcessingTypes;
        private readonly IEnumerable<ConfigurationNodeType> _bottomSingleProcessingTypes;
        /// <summary>
        /// Types whose presence switches the component into dual mode, where only these points fill
        /// both lists.
        /// </summary>
        private readonly IEnumerable<ConfigurationNodeType> _topBottomDualProcessingTypes;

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

        public bool IsDualProcessing
        {
            get => GetValue<bool>("IsDualProcessing");
            set => SetValue(value, "IsDualProcessing");
        }

        public List<IPoint> BottomPoints
        {
            get => GetValue<List<IPoint>>("BottomPoints");
            set => SetValue(value, "BottomPoints");
        }

        public List<IPoint> TopPoints
        {
            get => GetValue<List<IPoint>>("TopPoints");
            set => SetValue(value, "TopPoints");
        }

        protected MachineComponentWithSingleOrDualProcessingViewModel(DescribedMachineComponent machineComponent, double width, double height, ConnectionDescriptorMappings connectionDescriptorMappings, IEnumerable<ConfigurationNodeType> topSingleProcessingTypes, IEnumerable<ConfigurationNodeType> bottomSingleProcessingTypes, IEnumerable<ConfigurationNodeType> topBottomDualProcessingTypes) : base(machineComponent, width, height, connectionDescriptorMappings)
        {
            _topSingleProcessingTypes = topSingleProcessingTypes;
            _bottomSingleProcessingTypes = bottomSingleProcessingTypes;
            _topBottomDualProcessingTypes = topBottomDualProcessingTypes;
            // Subscribes to the points of each location present at construction, so adding or
            // removing a point in any of them recomputes the parts.
            foreach (MachineComponentPointLocation pointLocation in (Collection<MachineComponentPointLocation>)machineComponent.PointLocations)
                pointLocation.Points.CollectionChanged += new NotifyCollectionChangedEventHandler(OnMachinePointsChanged);
            // Runs last so the three type sets are assigned before the filters read them.
            UpdatePartVisibility();
        }

        private void OnMachinePointsChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdatePartVisibility();

        private void UpdatePartVisibility()
        {
            // Only points returned with the Local filter are considered, so no other point can
            // show in either part.
            List<IPoint> list = MachineComponent.GetAssociatedPoints(FacilityPointFilter.Local).Values.ToList<IPoint>();
            List<IPoint> allDualPoints = list.Where<IPoint>(p => _topBottomDualProcessingTypes.Any<ConfigurationNodeType>(pt => p.Type.Is(pt))).ToList<IPoint>();
            // One matching point is enough. Example: a top-type point plus a dual-type point gives
            // dual mode, both flags true and both lists holding only the dual point, so the
            // top-type point is not shown.
            IsDualProcessing = allDualPoints.Any<IPoint>();
            if (IsDualProcessing)
            {
                IsTopPartVisible = true;
                IsBottomPartVisible = true;
                TopPoints = allDualPoints;
                BottomPoints = allDualPoints;
            }
            else
            {
                // A point whose type matches both a top and a bottom entry lands in both lists;
                // with no matches both lists are empty and both parts hidden.
                TopPoints = list.Where<IPoint>(point => _topSingleProcessingTypes.Any<ConfigurationNodeType>(pt => point.Type.Is(pt))).ToList<IPoint>();
                BottomPoints = list.Where<IPoint>(point => _bottomSingleProcessingTypes.Any<ConfigurationNodeType>(pt => point.Type.Is(pt))).ToList<IPoint>();
                // The flags are read from the lists just assigned, so the lists must be set first.
                IsTopPartVisible = TopPoints.Any<IPoint>();
                IsBottomPartVisible = BottomPoints.Any<IPoint>();
            }
        }
    }
}
