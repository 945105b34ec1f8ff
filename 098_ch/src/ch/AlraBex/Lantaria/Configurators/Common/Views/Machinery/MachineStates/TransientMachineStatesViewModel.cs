/*
 * Editing view model for transient machine states. It also holds a selected node and a physical
 * quantity, and it exposes a predicate that limits which configuration nodes may be chosen as
 * targets.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.MachineStates
{
    public class TransientMachineStatesViewModel : LantariaViewModel
    {
        #region Properties

        public TransientMachineStates TransientMachineStates
        {
            get => GetValue<TransientMachineStates>();
            set => SetValue(value);
        }

        public IConfigurationNode SelectedNode
        {
            get => GetValue<IConfigurationNode>();
            set => SetValue(value);
        }

        public PhysicalQuantity PhysicalQuantity
        {
            get => GetValue<PhysicalQuantity>();
            set => SetValue(value);
        }

        #endregion

        #region Contructor

        public TransientMachineStatesViewModel(TransientMachineStates transientMachineStates)
        {
            TransientMachineStates = transientMachineStates;
        }

        #endregion

        /// <summary>
        /// Accepts only static data entities whose physical quantity equals RotationSpeed; any
        /// other node type yields false. A new delegate is returned on each read.
        /// </summary>
        public Func<IConfigurationNode, bool> TargetNodeSelector =>
            node =>
                node is IStaticDataEntity staticDataEntity &&
                Equals(staticDataEntity.PhysicalQuantity, SystemUnitsProvider.PhysicalQuantities.RotationSpeed);
    }
}
