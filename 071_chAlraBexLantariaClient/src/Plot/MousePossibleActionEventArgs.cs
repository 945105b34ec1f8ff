#region using directives

using System;


#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// The event arguments of the <see cref="Plot.MousePossibleActionChanged"/> event.
    /// </summary>
    public class MousePossibleActionEventArgs : System.EventArgs
    {
        #region public properties

        /// <summary>
        /// Gets the possible action when clicking the mouse.
        /// </summary>
        public MousePossibleAction ActionOnClick { get; private set; }

        /// <summary>
        /// Gets the possible action when the left mouse button and the Control key are pressed.
        /// </summary>
        public MousePossibleAction ActionOnClickAndCtrlPressed { get; private set; }

        #endregion public properties

        #region internal constructor/destructor/explicits

        /// <summary>
        /// Initializes a new instance of the <see cref="MousePossibleActionEventArgs"/> class.
        /// </summary>
        /// <param name="actionOnClick">The action on click.</param>
        /// <param name="actionOnClickAndCtrlPressed">The action on click and ctrl pressed</param>
        internal MousePossibleActionEventArgs(MousePossibleAction actionOnClick, MousePossibleAction actionOnClickAndCtrlPressed)
        {
            // The constructor is internal, so only this assembly can raise the event; both actions
            // are fixed once it is created.
            this.ActionOnClick = actionOnClick;
            // The Ctrl-click action is kept apart from the plain click action so that handlers can
            // show both possibilities.
            this.ActionOnClickAndCtrlPressed = actionOnClickAndCtrlPressed;
        }

        #endregion internal constructor/destructor/explicits
    }
}
