/*
 * Shows a read-only caption naming what the attached PropertyGrid is displaying. Assigning
 * PropertyGrid moves the SelectedObjectsChanged subscription to the new grid. Each selection
 * change sets the caption to one of four things: empty, a multiple-selection text, a document
 * text, or the Text of the tool whose component type matches the selected descriptor's component.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public partial class PropertyGridEditBox : DevExpress.XtraEditors.XtraUserControl
    {
        public PropertyGrid PropertyGrid
        {
            get
            {
                return m_propertyGrid;
            }
            set
            {
                // Assigning the same grid again does nothing, so the handler is never attached
                // twice.
                if (m_propertyGrid != value)
                {
                    if (m_propertyGrid != null)
                    {
                        m_propertyGrid.SelectedObjectsChanged -= SelectedObjectsChanged;
                    }
                    m_propertyGrid = value;
                    if (m_propertyGrid != null)
                    {
                        m_propertyGrid.SelectedObjectsChanged += SelectedObjectsChanged;
                    }
                }
            }
        }

        public PropertyGridEditBox()
        {
            InitializeComponent();
        }

        private void SelectedObjectsChanged(object sender, EventArgs e)
        {
            if (PropertyGrid.SelectedObjects == null || !PropertyGrid.SelectedObjects.Any())
            {
                m_textBox.Text = string.Empty;
                return;
            }

            // Groups the selection by runtime type. Two descriptors of the same type give a count
            // of 1, so the caption then names only the first object.
            var types = PropertyGrid.SelectedObjects.Select(o => o.GetType()).Distinct();
            if (types.Count() > 1)
            {
                m_textBox.Text = Properties.Resources.PropertyGridEditBoxMultipleSelection;
            }
            else if (types.Count() == 1)
            {
                // The document descriptor is checked first because its component does not need a
                // registered tool.
                if (types.First() == typeof (MimicDocumentAreaTypeDescriptor))
                {
                    m_textBox.Text = Properties.Resources.PropertyGridEditBoxMimicDocument;
                    return;
                }
                // FirstOrDefault yields null when the first selected entry is itself null, which
                // leaves the caption empty.
                var obj = PropertyGrid.SelectedObjects.FirstOrDefault();
                if (obj != null)
                {
                    var mimic = obj as BaseMimicTypeDescriptor;
                    // First throws InvalidOperationException when no available tool's component
                    // type equals the selected component's type, so every selectable component
                    // type needs a registered tool.
                    m_textBox.Text = mimic == null ? string.Empty : MimicDocumentManager.Instance.AvailableTools
                        .First(
                            tool =>
                            tool.GetComponentType() ==
                            mimic.Component.GetType())
                        .Text;
                }
                else
                {
                    m_textBox.Text = string.Empty;
                }
            }
            else
            {
                m_textBox.Text = string.Empty;
            }
        }
   }
}
