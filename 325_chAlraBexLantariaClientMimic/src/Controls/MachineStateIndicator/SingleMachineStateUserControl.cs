using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.MachineStateIndicator
{
    public class SingleMachineStateUserControl : UserControl
    {
        private readonly Panel _colorPanel;
        private readonly Label _nameLabel;

        public SingleMachineStateUserControl()
        {
            _colorPanel = new Panel
            {
                Dock = DockStyle.Left,
                Width = 16
            };
            _nameLabel = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                AutoEllipsis = true
            };
            Controls.Add(_nameLabel);
            Controls.Add(_colorPanel);
            Height = 20;
        }

        public string MachineStateName
        {
            get { return _nameLabel.Text; }
            set { _nameLabel.Text = value; }
        }

        public Color MachineStateColor
        {
            get { return _colorPanel.BackColor; }
            set { _colorPanel.BackColor = value; }
        }
    }
}
