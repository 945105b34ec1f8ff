/*
 * Modal editor around a fixed-limits alarm grid; the Alarm property hands the object to the grid
 * for editing.
 */
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;

#pragma warning disable 1591

namespace ch.AlraBex.Lantaria.Client.Configurator.Common;

public partial class FixedLimitsAlarmEditorDialog : Form
{
    public FixedLimitsAlarmEditorDialog()
    {
        InitializeComponent();
    }

    public ILimitRegionContainer Alarm
    {
        get { return m_alarm; }
        set
        {
            // Kept here as well, so the getter returns the same object without asking the grid.
            m_alarm = value;
            m_fixedLimitsAlarmGrid.Alarm = m_alarm;
        }
    }

    private void OnCancelClick(object sender, System.EventArgs e)
    {
        // These buttons get no DialogResult from the designer, so each handler sets it before
        // closing for ShowDialog to report.
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void OnOkClick(object sender, System.EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    ILimitRegionContainer m_alarm;
}
