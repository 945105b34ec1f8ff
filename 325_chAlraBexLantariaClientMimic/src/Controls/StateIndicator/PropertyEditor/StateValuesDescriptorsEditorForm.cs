/*
 * Lets the user edit a list of state value descriptors with one StateValueEditor row each, and on
 * OK writes each row's color, Auto flag and name back into its descriptor. The rows are built from
 * ResultValue when the form loads and are matched back by StateValueId, not by position. Cancel
 * runs no code, so nothing is written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator.PropertyEditor
{
    public partial class StateValuesDescriptorsEditorForm : Lantaria.Forms.LantariaForm
    {
        public List<MimicStateValueDescriptor> ResultValue { get; }

        public StateValuesDescriptorsEditorForm()
        {
            InitializeComponent();
        }

        public StateValuesDescriptorsEditorForm(List<MimicStateValueDescriptor> values)
            : this()
        {
            // ToList makes a new list that holds the same descriptor objects, so the writes in
            // HandleOkClick also change the caller's descriptors.
            ResultValue = values.ToList();
        }

        private void OnNavigationPropertyEditorFormLoad(object sender, EventArgs e)
        {
            InitializeEditor();
        }

        private void InitializeEditor()
        {
            foreach (var descriptor in ResultValue)
            {
                _stateValueDescriptorFlowLayoutPanel.Controls.Add(new StateValueEditor(
                    descriptor.StateValueId, descriptor.DefaultStateValueName,
                    descriptor.Color, descriptor.UseAutoName, descriptor.NewStateValueName));
            }
        }

        private void HandleOkClick(object sender, EventArgs e)
        {
            foreach (var stateValueEditor in _stateValueDescriptorFlowLayoutPanel.Controls.OfType<StateValueEditor>())
            {
                // If two descriptors share an id, both rows write into the first one, the later
                // row overwriting the earlier, and the second descriptor is left unchanged.
                var editedStateValueDescriptor =
                    ResultValue.FirstOrDefault(r => r.StateValueId.Equals(stateValueEditor.StateValueId));
                if (editedStateValueDescriptor != null)
                {
                    editedStateValueDescriptor.Color = stateValueEditor.MachineStateColor;
                    editedStateValueDescriptor.UseAutoName = stateValueEditor.AutoMachineStateName;
                    editedStateValueDescriptor.NewStateValueName = stateValueEditor.MachineStateName;
                }
            }
        }
    }
}
