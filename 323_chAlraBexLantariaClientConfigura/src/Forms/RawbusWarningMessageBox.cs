using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc
{
    public class RawbusWarningMessageBox : Form
    {
        private readonly CheckBox m_ckbDoNotShowAgain;

        public static bool ShowWarning { get; set; } = true;

        public RawbusWarningMessageBox()
        {
            Label label = new Label();
            label.Text = Properties.Resources.RawbusWarningMessageBox_Message;
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(10);
            m_ckbDoNotShowAgain = new CheckBox();
            m_ckbDoNotShowAgain.Text = Properties.Resources.RawbusWarningMessageBox_DoNotShowAgain;
            m_ckbDoNotShowAgain.Dock = DockStyle.Bottom;
            m_ckbDoNotShowAgain.Padding = new Padding(10, 0, 0, 0);
            Button btnOk = new Button();
            btnOk.Text = Properties.Resources.RawbusWarningMessageBox_Ok;
            btnOk.DialogResult = DialogResult.OK;
            Button btnCancel = new Button();
            btnCancel.Text = Properties.Resources.RawbusWarningMessageBox_Cancel;
            btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(label);
            Controls.Add(m_ckbDoNotShowAgain);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = Properties.Resources.RawbusWarningMessageBox_Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 170);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK && m_ckbDoNotShowAgain.Checked)
            {
                ShowWarning = false;
            }
            base.OnFormClosed(e);
        }
    }
}
