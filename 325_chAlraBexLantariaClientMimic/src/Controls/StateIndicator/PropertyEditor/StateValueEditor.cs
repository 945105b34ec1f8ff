/*
 * One row that edits a state value's color, name and Auto flag side by side. The Auto flag drives
 * the name: when on, the name box is locked and filled with the default name kept from
 * construction; when off, the box is editable and keeps its current text.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator.PropertyEditor
{
    public partial class StateValueEditor : UserControl
    {
        private readonly string _stateValueName;

        public Guid StateValueId { get; }

        public string MachineStateName
        {
            get => _stateNameTextEdit.Text;
            set => _stateNameTextEdit.Text = value;
        }

        public bool AutoMachineStateName
        {
            get => _autoCheckEdit.Checked;
            set
            {
                _autoCheckEdit.Checked = value;
                _stateNameTextEdit.Enabled = !value;
                // Unchecking does not bring back an earlier custom name; the box keeps the default
                // name until the user types over it.
                if (value)
                {
                    MachineStateName = _stateValueName;
                }
            }
        }

        public Color MachineStateColor
        {
            get => _stateColorPickEdit.Color;
            set => _stateColorPickEdit.Color = value;
        }

        public StateValueEditor(Guid stateValueId, string stateValueName, Color machineStateColor, bool useAutoName,
            string newStateValueName)
        {
            _stateValueName = stateValueName;
            InitializeComponent();
            StateValueId = stateValueId;
            MachineStateColor = machineStateColor;
            MachineStateName = newStateValueName;
            // This runs last, so when useAutoName is true the default name replaces the
            // newStateValueName set just above.
            AutoMachineStateName = useAutoName;
        }

        private void OnAutoCheckEditCheckStateChanged(object sender, EventArgs e)
        {
            AutoMachineStateName = _autoCheckEdit.Checked;
        }

        private void OnStateColorPickEditCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Blanking the text leaves only the color swatch visible in the picker.
            e.DisplayText = string.Empty;
        }
    }
}
