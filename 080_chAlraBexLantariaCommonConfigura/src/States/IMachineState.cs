using System.Drawing;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
    /// <summary>
    ///     Base for transient conditions of machine trains connected by some logic
    ///     The most common representation for such conditions will be run up and run down states.
    /// </summary>
    public interface IMachineState : ILantariaStateEntity
    {
        /// <summary>
        /// Color used to show this state.
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// The machine train this state belongs to.
        /// </summary>
        MachineTrain MachineTrain { get; }
    }
}
