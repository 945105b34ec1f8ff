using System;

namespace ch.AlraBex.Lantaria.Interfaces.Actions {
    /// <summary>
    /// This is a special exception specifically for actions. It is used to inform the Action Controller
    /// that the Action was canceled. By using an exception, any running APIs from within the action
    /// will quick exit.
    /// </summary>
    public class ActionCanceledException : Exception {
        /// <summary>
        /// Thrown inside an action so running calls unwind at once; ActionCompleteEventArgs then
        /// reports Canceled for it.
        /// </summary>
        public ActionCanceledException() {
        }
    }
}
