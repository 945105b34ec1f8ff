using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    /// <summary>
    /// Groups the four run up and run down states with the entity that supplies their limits.
    /// </summary>
    public interface ITransientMachineStatesGroup
    {
        /// <summary>
        ///     Gets or sets the run up state.
        /// </summary>
        /// <value>The run up state.</value>
        TransientMachineState RunUpState { get; set; }

        /// <summary>
        ///     Gets or sets the state of the run down.
        /// </summary>
        /// <value>The state of the run down.</value>
        TransientMachineState RunDownState { get; set; }

        /// <summary>
        ///     Gets or sets the state of the aborted run up.
        /// </summary>
        /// <value>The state of the aborted run up.</value>
        TransientMachineState AbortedRunUpState { get; set; }

        /// <summary>
        ///     Gets or sets the state of the aborted run down.
        /// </summary>
        /// <value>The state of the aborted run down.</value>
        TransientMachineState AbortedRunDownState { get; set; }


        /// <summary>
        ///     Gets or sets template condition which defines the limits and optionally the tacho location.
        /// </summary>
        /// <value>The template condition.</value>
        IStaticDataEntity LimitSource { get; set; }
    }
}
