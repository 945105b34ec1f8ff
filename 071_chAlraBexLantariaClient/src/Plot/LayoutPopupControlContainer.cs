/*
 * Offers a grid of twelve check buttons, each tied to one chart layout given as rows and columns,
 * and reports the user's pick through the LayoutChanged event. Each click handler logs its choice
 * under the "Appearance" category and then raises the event with its own pair. The handlers do not
 * update which button is checked. The owner shows the current layout by calling SetSelectedLayout,
 * which uses the m_buttons map filled in the constructor to check the matching button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Logging;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class LayoutPopupControlContainer : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Maps each offered rows-by-columns pair to its button. LayoutConfiguration does not
        /// override Equals, so keys compare by reference, and the map is only ever read by scanning
        /// its entries.
        /// </summary>
        private readonly Dictionary<LayoutConfiguration, DevExpress.XtraEditors.CheckButton> m_buttons =
            new Dictionary<LayoutConfiguration, DevExpress.XtraEditors.CheckButton>();


        public LayoutPopupControlContainer()
        {
            // Must run first, because it creates the button fields that the entries below store;
            // before this call those fields are null.
            InitializeComponent();

            // The first number is the rows and the second the columns, matching the pair the
            // button's click handler sends; for example, m_simpleButton1x2 is stored under (1, 2),
            // and its handler calls NotifyLayoutChanged(1, 2).
            m_buttons.Add(new LayoutConfiguration(1, 1), m_simpleButton1x1);
            m_buttons.Add(new LayoutConfiguration(1, 2), m_simpleButton1x2);
            m_buttons.Add(new LayoutConfiguration(1, 3), m_simpleButton1x3);
            m_buttons.Add(new LayoutConfiguration(1, 4), m_simpleButton1x4);
            m_buttons.Add(new LayoutConfiguration(2, 1), m_simpleButton2x1);
            m_buttons.Add(new LayoutConfiguration(2, 2), m_simpleButton2x2);
            m_buttons.Add(new LayoutConfiguration(2, 3), m_simpleButton2x3);
            m_buttons.Add(new LayoutConfiguration(3, 1), m_simpleButton3x1);
            m_buttons.Add(new LayoutConfiguration(3, 2), m_simpleButton3x2);
            m_buttons.Add(new LayoutConfiguration(3, 3), m_simpleButton3x3);
            m_buttons.Add(new LayoutConfiguration(4, 1), m_simpleButton4x1);
            m_buttons.Add(new LayoutConfiguration(4, 4), m_simpleButton4x4);
        }


        public event EventHandler<LayoutChangedEventArgs> LayoutChanged;


        private void NotifyLayoutChanged(int rows, int columns)
        {
            // With no subscribers the null-conditional call does nothing, so a click then only
            // writes the log entry.
            LayoutChanged?.Invoke(this, new LayoutChangedEventArgs(rows, columns));
        }
        

        private void OnSimpleButton1X1Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display single");
            NotifyLayoutChanged(1, 1);
        }


        private void OnSimpleButton2X2Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 2x2");
            NotifyLayoutChanged(2, 2);
        }


        private void OnSimpleButton3X3Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 3x3");
            NotifyLayoutChanged(3, 3);
        }


        private void OnSimpleButton4X4Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 4x4");
            NotifyLayoutChanged(4, 4);
        }


        private void OnSimpleButton1X2Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 2 vertical");
            NotifyLayoutChanged(1, 2);
        }


        private void OnSimpleButton1X3Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 3 vertical");
            NotifyLayoutChanged(1, 3);
        }


        private void OnSimpleButton1X4Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 4 vertical");
            NotifyLayoutChanged(1, 4);
        }
        

        private void OnSimpleButton2X3Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 2x3");
            NotifyLayoutChanged(2, 3);
        }


        private void OnSimpleButton2X1Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 2 horizontal");
            NotifyLayoutChanged(2, 1);
        }


        private void OnSimpleButton3X1Click(object sender, EventArgs e)
        {
           UserActionLogger.Log("Appearance", "Chart display 3 horizontal");
            NotifyLayoutChanged(3, 1);
        }


        private void OnSimpleButton4X1Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 4 horizontal");
            NotifyLayoutChanged(4, 1);
        }


        private void OnSimpleButton3X2Click(object sender, EventArgs e)
        {
            UserActionLogger.Log("Appearance", "Chart display 3x2");
            NotifyLayoutChanged(3, 2);
        }


        /// <summary>
        /// Sets Checked on every button: true only where both Rows and Columns equal the arguments,
        /// and false elsewhere. For example, (2, 3) checks m_simpleButton2x3 alone, while a pair
        /// with no button, such as (4, 2), leaves all buttons unchecked.
        /// </summary>
        public void SetSelectedLayout(int rows, int columns)
        {
            foreach (LayoutConfiguration configuration in m_buttons.Keys)
            {
                m_buttons[configuration].Checked = (configuration.Rows == rows) && (configuration.Columns == columns);
            }
        }


        #region LayoutConfiguration

        /// <summary>
        /// Holds one rows-by-columns pair; its setters are private, so the values are fixed when
        /// the object is constructed.
        /// </summary>
        private class LayoutConfiguration
        {
            public LayoutConfiguration(int rows, int columns)
            {
                Rows = rows;
                Columns = columns;
            }


            public int Rows { get; private set; }


            public int Columns { get; private set; }
        }

        #endregion
    }
}
