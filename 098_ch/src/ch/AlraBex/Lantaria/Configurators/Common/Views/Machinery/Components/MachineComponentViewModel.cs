/*
 * Canvas view model for one machine component. It carries the described machine component, the
 * selection and display flags, and the factory that made it. Its two HandleConnectionsOn… methods
 * rewire the linked chain of connection points when a component is dropped next to another one.
 * Each method first joins the moving component's former neighbours to close the gap it leaves. It
 * then inserts the moving component between the connected component and that component's former
 * neighbour.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Factory;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components
{
    public class MachineComponentViewModel : ComponentViewModel
    {
        #region Constants: define the ComponentViewModel controls' properties

        /// <summary>
        /// ComponentViewModel fill opacity
        /// </summary>
        public const double BRUSH_OPACITY = 0.33;

        /// <summary>
        /// ComponentViewModel pen thickness (border thickness)
        /// </summary>
        public const double PEN_THICKNESS = 0;

        /// <summary>
        /// ComponentViewModel pen "selected" thickness (border thickness)
        /// </summary>
        public const double PEN_SELECTED_THICKNESS = 2.0;

        #endregion

        #region Properties

        /// <summary>
        /// Machine component backing model
        /// </summary>
        public DescribedMachineComponent MachineComponent { get; }

        /// <summary>
        /// Boolean state indicating whether the item on the canvas is selected
        /// </summary>
        public bool IsSelected
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// Factory that created and initialized this object
        /// </summary>
        public IMachineComponentViewModelFactory SourceFactory
        {
            get => GetValue<IMachineComponentViewModelFactory>();
            set => SetValue(value);
        }

        /// <summary>
        /// Hold the state of the flag DisplayExistingProcessing of the element so it could be retrieved when used as a source
        /// </summary>
        public bool DisplayExistingProcessing
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        #endregion

        public MachineComponentViewModel(
            DescribedMachineComponent machineComponent,
            double width,
            double height,
            ConnectionDescriptorMappings connectionDescriptorMappings) :
            base(width, height, connectionDescriptorMappings)
        {
            MachineComponent = machineComponent;
        }

        /// <summary>
        /// Called when the moving component's backward point snaps onto another component's forward
        /// point. It works on the points' own components, not on this instance. Example: for the
        /// chain A→B→C→D with C dropped after A, B and D are joined first, then A links to C and C
        /// links to B, giving A→C→B→D.
        /// </summary>
        public void HandleConnectionsOnBackwardMove(
            ConnectionPoint connectedComponentForwardConnectionPoint,
            ConnectionPoint movingComponentBackwardConnectionPoint)
        {
            // The forward point with the lowest descriptor Order carries the link to the next
            // component. First throws if the moving component has no forward points.
            var movingComponentForwardConnectionPoint =
                movingComponentBackwardConnectionPoint.ComponentViewModel.ForwardConnectionPoints
                    .OrderBy(cp => cp.ConnectionDescriptor.Order).First();

            // All neighbour references are read before any Connect call, so they describe the
            // links as they were before the move.
            var connectedComponentBackwardConnectionPoint =
                connectedComponentForwardConnectionPoint.ConnectedConnectionPoint;

            var movingComponentBackwardConnectionReference =
                movingComponentBackwardConnectionPoint.ConnectedConnectionPoint;

            var connectedComponentForwardConnectionReference =
                movingComponentForwardConnectionPoint.ConnectedConnectionPoint;

            // Joins the moving component's former upstream and downstream neighbours, closing the
            // gap it leaves in the chain.
            ConnectionPoint.Connect(
                movingComponentBackwardConnectionReference,
                connectedComponentForwardConnectionReference);

            ConnectionPoint.Connect(connectedComponentForwardConnectionPoint, movingComponentBackwardConnectionPoint);

            // Attaches the moving component's forward side to the point the connected component
            // was linked to before.
            ConnectionPoint.Connect(movingComponentForwardConnectionPoint, connectedComponentBackwardConnectionPoint);
        }

        /// <summary>
        /// Mirror of the backward case, for when the moving forward point lands on another
        /// component's backward point. Example: for A→B→C→D with B dropped before D, A and C are
        /// joined first, then B links to D and C links to B, giving A→C→B→D.
        /// </summary>
        public void HandleConnectionsOnForwardMove(
            ConnectionPoint connectedComponentBackwardConnectionPoint,
            ConnectionPoint movingComponentForwardConnectionPoint)
        {
            // The lowest-Order backward point takes the upstream link. First throws when the
            // moving component has none.
            var movingComponentBackwardConnectionPoint =
                movingComponentForwardConnectionPoint.ComponentViewModel.BackwardConnectionPoints
                    .OrderBy(cp => cp.ConnectionDescriptor.Order).First();

            var connectedComponentForwardConnectionPoint =
                connectedComponentBackwardConnectionPoint.ConnectedConnectionPoint;

            var movingComponentForwardConnectionReference = movingComponentForwardConnectionPoint.ConnectedConnectionPoint;

            var connectedComponentBackwardConnectionReference =
                movingComponentBackwardConnectionPoint.ConnectedConnectionPoint;

            // Closes the gap at the moving component's old position by joining its former
            // neighbours.
            ConnectionPoint.Connect(
                connectedComponentBackwardConnectionReference,
                movingComponentForwardConnectionReference);

            ConnectionPoint.Connect(connectedComponentBackwardConnectionPoint, movingComponentForwardConnectionPoint);

            ConnectionPoint.Connect(movingComponentBackwardConnectionPoint, connectedComponentForwardConnectionPoint);
        }

        public override string ToString()
        {
            return "ComponentViewModel for " + MachineComponent.Name;
        }
    }
}
