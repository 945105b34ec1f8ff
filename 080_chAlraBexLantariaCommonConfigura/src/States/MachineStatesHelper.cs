namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

    /// <summary>
    /// The machine states helper.
    /// </summary>
    public static class MachineStatesHelper
    {
        /// <summary>
        /// Gets the state entities of the specified machine train and machine.
        /// </summary>
        /// <param name="machineTrain">
        /// The machine train.
        /// </param>
        /// <param name="machine">
        /// The machine.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{T}"/> list of state entities.
        /// </returns>
        public static IEnumerable<ILantariaStateEntity> GetStateEntities(this MachineTrain machineTrain, Machine machine)
        {
            // Union removes states found in both the train and the machine, so each active state
            // appears only once, with the train's states first.
            return machine != null
                       ? GetMachineStates(machineTrain).Union(GetMachineStates(machine))
                       : GetMachineStates(machineTrain);
        }

        /// <summary>
        /// Gets the list of machine state.
        /// </summary>
        /// <param name="machineTrain">
        /// The machine train.
        /// </param>
        /// <returns>
        /// The <see cref="IEnumerable{T}"/> list of <see cref="ILantariaStateEntity"/>.
        /// </returns>
        public static IEnumerable<ILantariaStateEntity> GetAllSubStateEntities(this MachineTrain machineTrain)
        {
            // ToList takes a snapshot, so later changes to IsActive do not affect the returned
            // list.
            return
                machineTrain.GetStateEntities()
                            .OfType<MachineState>()
                            .Where(e => e.IsActive)
                            .ToList();
        }

        /// <summary>
        /// The get machine state list.
        /// </summary>
        /// <param name="stateGroupOwner">
        /// The state group owner.
        /// </param>
        /// <returns>
        /// The list of <see cref="MachineState"/>.
        /// </returns>
        private static IEnumerable<MachineState> GetMachineStates(IStateGroupOwner stateGroupOwner)
        {
            // Only active states of type MachineState are returned; this query is lazy and is read
            // again on each enumeration.
            return
                stateGroupOwner.GetStatesGroup().GetStateEntities().OfType<MachineState>().Where(s => s.IsActive);
        }
    }
}
