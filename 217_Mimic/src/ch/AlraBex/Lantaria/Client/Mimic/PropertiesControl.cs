/*
 * Wraps a PropertyGrid and keeps it current. When the selection changes, the PropertyChanged
 * subscription moves from the old descriptors' components to the new ones. Any later change on a
 * selected component then redraws the grid.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public partial class PropertiesControl : DevExpress.XtraEditors.XtraUserControl
    {
        public PropertiesControl()
        {
            InitializeComponent();
        }

        public object SelectedObject
        {
            get
            {
                return m_propertyGrid.SelectedObject;
            }
            set
            {
                // The cast requires the current selection to be a BaseMimicTypeDescriptor or null;
                // any other object throws InvalidCastException.
                BaseMimicTypeDescriptor oldDescriptor = (BaseMimicTypeDescriptor)SelectedObject;
                if (oldDescriptor != null)
                {
                    oldDescriptor.Component.PropertyChanged -= OnSelectedObjectPropertyChanged;
                }
                
                // The old object is detached before this assignment, because SelectedObject reads
                // its value back from the grid.
                m_propertyGrid.SelectedObject = value;

                BaseMimicTypeDescriptor newDescriptor = (BaseMimicTypeDescriptor)value;
                if (newDescriptor != null)
                {
                    newDescriptor.Component.PropertyChanged += OnSelectedObjectPropertyChanged;
                }
            }
        }

        public object[] SelectedObjects
        {
            get
            {
                return m_propertyGrid.SelectedObjects;
            }
            set
            {
                if (SelectedObjects != null)
                {
                    // OfType skips entries that are not descriptors, so a mixed array does not
                    // throw here, unlike the single-object setter.
                    foreach (BaseMimicTypeDescriptor oldDescriptor in SelectedObjects.OfType<BaseMimicTypeDescriptor>())
                    {
                        oldDescriptor.Component.PropertyChanged -= OnSelectedObjectPropertyChanged;
                    }
                }

                m_propertyGrid.SelectedObjects = value;

                if (value != null)
                {
                    foreach (BaseMimicTypeDescriptor newDescriptor in value.OfType<BaseMimicTypeDescriptor>())
                    {
                        newDescriptor.Component.PropertyChanged += OnSelectedObjectPropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Refresh makes the grid read every shown value again, so edits made outside the grid
        /// appear at once.
        /// </summary>
        private void OnSelectedObjectPropertyChanged(object sender, System.EventArgs e)
        {
            m_propertyGrid.Refresh();
        }
    }
}
