/*
 * A modal property editor for lists of state value descriptors. When the host supplies an editor
 * service and the value is a List<MimicStateValueDescriptor>, it opens an editing form over that
 * list and returns the form's result. In any other case the original value is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator.PropertyEditor;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StateIndicator.PropertyEditor
{
    public class StateValuesDescriptorsEditor : UITypeEditor
    {
        private IWindowsFormsEditorService _editorService;
        private object _value;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            _value = value;

            if (provider != null)
            {
                // When provider is null, the service kept from an earlier call is used again.
                _editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            }

            if (_editorService != null && value is List<MimicStateValueDescriptor> values)
                {
                    var stateValuesDescriptorsEditorForm = new StateValuesDescriptorsEditorForm(values);
                    _editorService.ShowDialog(stateValuesDescriptorsEditorForm);


                    // A null ResultValue sets the property to an empty list instead of restoring
                    // the original one.
                    _value = stateValuesDescriptorsEditorForm.ResultValue ?? new List<MimicStateValueDescriptor>();
                }

            return _value;
        }
    }
}
