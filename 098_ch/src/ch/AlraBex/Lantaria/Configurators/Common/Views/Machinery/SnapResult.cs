/*
 * Outcome of a snap attempt on the canvas: a flag, plus the moved component and the connection
 * point it snapped to.
 */
using System;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery
{
    public class SnapResult
    {
        public bool SnapSuccess { get; }
        public MachineComponentViewModel MovedComponent { get; }
        public ConnectionPoint TargetConnectionPoint { get; }

        public SnapResult(bool snapSuccess, MachineComponentViewModel movedComponent = null, ConnectionPoint targetConnectionPoint = null)
        {
            // A successful snap must name both the moved component and the target point, or an
            // ArgumentNullException is thrown. A failed snap accepts nulls and stores whatever
            // values were passed.
            if (snapSuccess)
            {
                if (movedComponent == null) throw new ArgumentNullException(nameof(movedComponent));
                if (targetConnectionPoint == null) throw new ArgumentNullException(nameof(targetConnectionPoint));
            }

            SnapSuccess = snapSuccess;
            MovedComponent = movedComponent;
            TargetConnectionPoint = targetConnectionPoint;
        }
    }
}
