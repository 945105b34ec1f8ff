using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
    /// <summary>
    /// Derived from ToolStripStatusLabel. Can understand
    /// Tool tips the same way asw a normal control does.
    /// </summary>
    public class LantariaToolStripStatusLabel : ToolStripStatusLabel
    { 

        private ToolTip m_toolTip = new ToolTip();
        
        /// <summary>
        /// Gets of sets the tool tip usedto display the status's tool tip
        /// </summary>
        /// <exception cref="ArgumentException">new tool tip object is null</exception>
        public ToolTip ToolTip
        {
            get
            {
                return m_toolTip;
            }
            set
            {
                // Rejecting null keeps m_toolTip non-null, since the field starts with its own
                // instance.
                if (value == null)
                {
                    throw new ArgumentException("ToolTip");
                }
                // The old tool tip is hidden before it is replaced, because once the field points
                // elsewhere nothing can hide it.
                if (Parent != null)
                {
                    m_toolTip.Hide(Parent);     // hide the old tool tip
                }
                m_toolTip = value;
            }
        }
 
        //Mouse event handling...

        private const int TOOLTIP_MARGIN = 5;
        /// <summary>
        /// See the System.Windows.Forms.Control class
        /// </summary>
        protected override void OnMouseHover(EventArgs e)
        {
            if (m_toolTip != null)
            {
                float toolTipHeight;

                // Measure the height of the tool tip text
                using (Graphics g = Parent.CreateGraphics())
                {
                    // Height comes from the label's own Font. Example: pointer at screen Y 400,
                    // measured height 13.6, truncated to 13, plus margin 5, places the tooltip at
                    // Y 382 before conversion to Parent client coordinates.
                    toolTipHeight = g.MeasureString(ToolTipText, Font).Height;   
                }
                // Calculate the position for the tool tip near the mouse cursor.
                Point position = new Point(Cursor.Position.X, Cursor.Position.Y - (int)toolTipHeight - TOOLTIP_MARGIN);
                // convert the screen coordinates to client coordinates
                position = Parent.PointToClient(position);
                // Display the tool tip
                m_toolTip.Show(ToolTipText, Parent, position);
            }
        }

       
        /// <summary>
        /// See the System.Windows.Forms.Control class
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (m_toolTip != null)
            {
                // remove the tool tip
                m_toolTip.Hide(Parent);
                base.OnMouseLeave(e);
            }
        }

    }
}
