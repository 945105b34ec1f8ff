/*
 * Code-behind for the machine properties control: besides loading its XAML, it supplies the
 * display text of the tacho reference editor, turning a selected scalar data entity into a
 * hierarchy string built for the hardware configuration view.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using DevExpress.Xpf.Editors;
using System.Linq;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.PropertiesView
{
    public partial class MachinePropertiesView : UserControl
    {
        #region Constructors

        public MachinePropertiesView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event handling methods

        /// <summary>
        /// An edit value that is not an IScalarDataEntity, null included, keeps the editor's
        /// default text. The last argument is a node predicate that is true only for nodes whose
        /// type matches none of the MeasurementPathNode types.
        /// </summary>
        private void OnTachoReferenceCustomText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.EditValue is IScalarDataEntity dataEntity)
            {
                e.DisplayText = dataEntity.GetStringHierarchy
                (
                    ConfigurationView.Hardware,
                    true,
                    false,
                    false,
                    out _,
                    false,
                    null,
                    node =>
                        ConfigurationNodeHierarchicalFilters.MeasurementPathNode.Any(t => node.Type.Is(t))
                        is false
                );
                // Handled makes the editor show DisplayText instead of its own formatting.
                e.Handled = true;
            }
        }

        #endregion
    }
}
