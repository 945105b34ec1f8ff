/*
 * Lets a user edit one demodulation spectrum's settings: its name, output enabled state, high pass
 * filter, spectrum size, and a min/max full display range that a checkbox turns on. Callers must
 * construct it, call Initialize with the binding paths and the allowed sizes, then call
 * RegisterControls, because RegisterControls reads the path fields that only Initialize sets;
 * before that they are null and would be passed on as null. Two binding listeners react to bound
 * values: one enables or disables the min and max boxes, and the other gives both boxes the bound
 * physical quantity.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Globalization;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public partial class DmsXtranDemodulationSpectrumDataEntitySetup : UserControl
    {
        /// <summary>
        /// Receives the bound physical quantity and passes it to both full display range boxes.
        /// </summary>
        private readonly BindingListener<PhysicalQuantity> _physicalQuantityListener;
        /// <summary>
        /// Receives the bound custom full display flag and uses it to enable or disable the min and
        /// max boxes.
        /// </summary>
        private readonly BindingListener<bool> _useCustomFullDisplayRangeListener;
        
        /// <summary>
        /// Binding property paths, all null until Initialize assigns them; RegisterControls hands
        /// them to the controls manager.
        /// </summary>
        private string _physicalValueMinFullDisplayValuePropertyPropertyName;
        private string _physicalValueMaxFullDisplayValuePropertyName;
        private string _demodulationSpectrumNamePropertyName;
        private string _isDisabledNamePropertyName;
        private string _highPassFilterPropertyName;
        private string _spectrumSizePropertyName;
        private string _useCustomFullDisplayValuePropertyName;
        private string _physicalQuantityName;

        public DmsXtranDemodulationSpectrumDataEntitySetup()
        {
            // The listeners are readonly, so they must be created in the constructor; they only
            // need the handler methods, not the designer controls.
            _useCustomFullDisplayRangeListener = new BindingListener<bool>(OnDemodulationSpectrumUseCustomFullDisplayRangeCheckedChanged);
            _physicalQuantityListener = new BindingListener<PhysicalQuantity>(OnDemodulationSpectrumPhysicalQuantityChanged);
            InitializeComponent();

            // The high pass filter always uses the frequency quantity, while the min and max boxes
            // get their quantity from the binding at run time.
            _physicalValueBoxHighPassFilter.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency;
            // Spectrum sizes are ints, shown as text in the invariant culture so the displayed
            // items do not depend on the user's regional settings.
            _cbxSpectrumSize.Initialize<int>(v => v.ToString(CultureInfo.InvariantCulture));
        }

        public void RegisterControls(IControlsManager controlsManager)
        {
            // The custom display path is also registered for the checkbox below, so the listener
            // and the checkbox both follow the same bound value.
            controlsManager.RegisterBindingConsumer(_useCustomFullDisplayRangeListener, _useCustomFullDisplayValuePropertyName);
            controlsManager.RegisterBindingConsumer(_physicalQuantityListener, _physicalQuantityName);
            // Each control is tied to its bound property and limited to the Admin and
            // SystemOperator roles.
            controlsManager.RegisterControl(_txtDemodulationSpectrumName, _demodulationSpectrumNamePropertyName, LantariaAccessRightsDefinitions.LantariaRole.Admin,
                LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            controlsManager.RegisterControl(_enabledDisabledBox, _isDisabledNamePropertyName, LantariaAccessRightsDefinitions.LantariaRole.Admin,
                LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            controlsManager.RegisterControl(_physicalValueBoxHighPassFilter, _highPassFilterPropertyName, LantariaAccessRightsDefinitions.LantariaRole.Admin,
                LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            controlsManager.RegisterControl(_physicalValueBoxMaxDisplayRange, _physicalValueMaxFullDisplayValuePropertyName, LantariaAccessRightsDefinitions.LantariaRole.Admin,
                LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            controlsManager.RegisterControl(_physicalValueBoxMinDisplayRange, _physicalValueMinFullDisplayValuePropertyPropertyName, LantariaAccessRightsDefinitions.LantariaRole.Admin,
                LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            controlsManager.RegisterControl(_cbxSpectrumSize, _spectrumSizePropertyName, LantariaAccessRightsDefinitions.LantariaRole.Admin,
                LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            controlsManager.RegisterControl(_checkBoxCustomDisplayRange, _useCustomFullDisplayValuePropertyName, LantariaAccessRightsDefinitions.LantariaRole.Admin,
                LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        }

        public void Initialize(int[] possibleSpectrumSizes, string spectrumSizePropertyName,
            string physicalValueMinFullDisplayValuePropertyPath, string physicalValueMaxFullDisplayValuePropertyPath,
            string demodulationSpectrumNamePropertyPath, string isDisabledNamePropertyPath,
            string highPassFilterPropertyPath, string useCustomFullDisplayValuePropertyPath, string physicalQuantityPath)
        {
            // The combo box was prepared for int items in the constructor, so the sizes can be set
            // here without another setup step.
            _cbxSpectrumSize.SetItems(possibleSpectrumSizes);
            _physicalValueMinFullDisplayValuePropertyPropertyName = physicalValueMinFullDisplayValuePropertyPath;
            _physicalValueMaxFullDisplayValuePropertyName = physicalValueMaxFullDisplayValuePropertyPath;
            _demodulationSpectrumNamePropertyName = demodulationSpectrumNamePropertyPath;
            _isDisabledNamePropertyName = isDisabledNamePropertyPath;
            _highPassFilterPropertyName = highPassFilterPropertyPath;
            _useCustomFullDisplayValuePropertyName = useCustomFullDisplayValuePropertyPath;
            _physicalQuantityName = physicalQuantityPath;
            _spectrumSizePropertyName = spectrumSizePropertyName;
        }

        /// <summary>
        /// The min and max boxes are editable only while a custom range is in use; both always
        /// follow the same flag.
        /// </summary>
        void UpdateSpectrumFullDisplayControlsEnabled(bool useCustomFullDisplayRange)
        {
            _physicalValueBoxMinDisplayRange.Enabled = useCustomFullDisplayRange;
            _physicalValueBoxMaxDisplayRange.Enabled = useCustomFullDisplayRange;
        }

        private void OnDemodulationSpectrumUseCustomFullDisplayRangeCheckedChanged(bool useCustomFullDisplayRange)
        {
            UpdateSpectrumFullDisplayControlsEnabled(useCustomFullDisplayRange);
        }

        private void OnDemodulationSpectrumPhysicalQuantityChanged(PhysicalQuantity physicalQuantity)
        {
            // Both boxes get the same quantity, so the min and max values are entered as the same
            // kind of physical value.
            _physicalValueBoxMinDisplayRange.Properties.PhysicalQuantity = physicalQuantity;
            _physicalValueBoxMaxDisplayRange.Properties.PhysicalQuantity = physicalQuantity;
        }
    }
}
