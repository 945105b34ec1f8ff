/*
 * Grid view whose automatic scrolling can be switched off. While smart scroll is enabled, requests
 * to bring a row into view are ignored, and the focused row is not held on data updates.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls
{
    public class SmartScrollGridView : GridView
    {
        private bool m_smartCrollEnabled = false;
        public bool IsSmartScrollEnabled
        {
            get { return m_smartCrollEnabled; }
            set
            {
                if (m_smartCrollEnabled != value)
                {
                    m_smartCrollEnabled = value;
                    OptionsBehavior.KeepFocusedRowOnUpdate = !value;
                }
            }
        }

        protected override void MakeRowVisibleCore(int rowHandle, bool invalidate)
        {

            // Skipping the base call leaves the rows where the user scrolled them.
            if (!IsSmartScrollEnabled)
            {
                base.MakeRowVisibleCore(rowHandle, invalidate);
            }
        }
    }
}
