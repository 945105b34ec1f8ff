using System;

namespace ch.AlraBex.Lantaria.Interfaces.Actions {
    /// <summary>
    /// Canceled and HasError both derive from the one stored exception, so a cancelled action also
    /// reports HasError as true.
    /// </summary>
    public class ActionCompleteEventArgs : EventArgs {
        private readonly Exception _exception;

        /// <summary>
        /// It instantiates the class in appropriate standard mode (either Succeeded, Failed, or Cancelled).
        /// </summary>
        public ActionCompleteEventArgs() {
            _exception = null;
        }

        /// <summary>
        /// It instantiates the class in Failed mode.
        /// </summary>
        /// <param name="exception">Exception that occurred during the action</param>
        public ActionCompleteEventArgs(Exception exception) {
            // Passing null here produces the same state as the parameterless constructor: neither
            // failed nor cancelled.
            _exception = exception;
        }

        /// <summary>
        /// Action execution Cancelled
        /// </summary>
        public bool Canceled => _exception is ActionCanceledException;

        /// <summary>
        /// In General, during the action execution an error may happen. This property acts as a flag for this situation.
        /// </summary>
        public bool HasError => _exception != null;

        /// <summary>
        /// Exception that occurred during the action execution, if Canceled or HasError properties are true, else null.
        /// </summary>
        public Exception Exception => _exception;
    }
}
