#region using directives

using System;

#endregion using directives

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// The event arguments of the <see cref="PlotClient.ToolActionBegin"/> event.
    /// </summary>
    public class ToolActionBeginEventArgs : System.EventArgs
    {
        #region private fields
        /// <summary>
        /// The tool that will be activated.
        /// </summary>
        private readonly object m_tool;
        #endregion private fields

        #region public properties
        /// <summary>
        /// Gets the tool that will be activated.
        /// </summary>
        public object Tool
        {
            get
            {
                return m_tool;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to cancel the event.
        /// </summary>
        public bool Cancel { get; set; }
        #endregion public properties

        #region public operators
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolActionBeginEventArgs"/> class.
        /// </summary>
        /// <param name="tool">The tool that will be activated.</param>
        /// <exception cref="ArgumentNullException">The <paramref name="tool"/> is <c>null</c>.</exception>
        public ToolActionBeginEventArgs(object tool)
        {
            // A null tool is rejected here, so handlers can always read Tool without a null check.
            if (tool == null)
                throw new ArgumentNullException("tool");

            // Cancel starts as false; a handler sets it to true to stop the tool from being
            // activated.
            m_tool = tool;
        }
        #endregion public operators
    }
}
