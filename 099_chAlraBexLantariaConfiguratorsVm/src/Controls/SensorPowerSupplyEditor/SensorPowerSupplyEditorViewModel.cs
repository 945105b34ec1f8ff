/*
 * A view model holding the input channel that a sensor power supply editor works on. The editor
 * becomes read-only when that channel is a reference.
 */
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Controls.SensorPowerSupplyEditor
{
    public class SensorPowerSupplyEditorViewModel : LantariaViewModel
    {
        public IMpc4g2InputChannel InputChannel
        {
            get => GetValue<IMpc4g2InputChannel>();
            set => SetValue(value);
        }


        [DependsOnProperty(nameof(InputChannel))]
        public bool IsReadOnly => HasReferencedInputChannel();

        
        /// <summary>
        /// True only when the channel implements IMpc4g2InputChannelReference; a null channel gives
        /// false.
        /// </summary>
        private bool HasReferencedInputChannel()
        {
            return InputChannel is IMpc4g2InputChannelReference;
        }
    }
}
