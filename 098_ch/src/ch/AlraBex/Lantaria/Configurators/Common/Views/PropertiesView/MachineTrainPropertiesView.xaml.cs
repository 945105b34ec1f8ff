/*
 * Code-behind for a WPF user control that shows machine train properties; its one handler replaces
 * a DevExpress editor's display text for a tacho reference value with a hierarchy path.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.PropertiesView
{
	/// <summary>
	/// Interaction logic for MachineTrainPropertiesView.xaml
	/// </summary>
	public partial class MachineTrainPropertiesView : UserControl
    {
		/// <summary>
		/// initializes a new instance of <see cref="MachineTrainPropertiesView"/>
		/// </summary>
		public MachineTrainPropertiesView()
        {
            InitializeComponent();
        }

        private void OnTachoReferenceCustomText(object sender, CustomDisplayTextEventArgs e)
        {
            // Other edit values, including null, are left unhandled, so the editor keeps its
            // default text.
            if (e.EditValue is IScalarDataEntity scalarDataEntity)
            {
                // The path is built from the hardware view, skipping nodes whose type matches any
                // measurement-path filter type.
                e.DisplayText = scalarDataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null,
                    node => !ConfigurationNodeHierarchicalFilters.MeasurementPathNode.Any(t => node.Type.Is(t)));
                // Marking the event handled makes the editor use DisplayText.
                e.Handled = true;
            }
        }
    }
}
