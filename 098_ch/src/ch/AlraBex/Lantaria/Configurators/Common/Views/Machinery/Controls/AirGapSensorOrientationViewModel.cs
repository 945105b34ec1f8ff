/*
 * Holds the selected orientation directions as a change-notifying property through the base
 * class's GetValue and SetValue. The control's SelectedDirections callback writes this property.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.Controls.SensorOrientationEditor;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Controls
{
    public class AirGapSensorOrientationViewModel : LantariaViewModel
    {
        public IEnumerable<OrientationEditorDirection> SelectedDirections
        {
            get => GetValue<IEnumerable<OrientationEditorDirection>>();
            set => SetValue(value);
        }
    }
}
