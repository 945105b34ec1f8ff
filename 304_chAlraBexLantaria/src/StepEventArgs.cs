using System.ComponentModel;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Cancelable event arguments carrying a step.
    /// </summary>
    public class StepEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Gets the step.
        /// </summary>
        public IStep Step { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StepEventArgs"/> class.
        /// </summary>
        /// <param name="step">The step.</param>
        public StepEventArgs(IStep step)
        {
            // Cancel, inherited from CancelEventArgs, starts false. A handler sets it to ask that
            // the step be cancelled.
            this.Step = step;
        }
    }
}
